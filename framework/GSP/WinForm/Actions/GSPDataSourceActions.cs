using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions.Operators;

namespace Braletor.GSP.WinForm.Actions
{
    /// <summary>Where an insert action puts the new record; every spelling src uses.</summary>
    public enum GSPInsertKind
    {
        /// <summary>After the last record (in a tree, the last sibling of the current record).</summary>
        Append, ikAppend, Last, NewItem, InsertNew, Tab, ikRecord, AppendSibling, Brother,
        /// <summary>Before the current record.</summary>
        Before, ikInsert,
        /// <summary>After the current record, as its sibling.</summary>
        After, ikInsertAfterCurrent,
        /// <summary>As the last child of the current record (tree views).</summary>
        Child, AppendChild, InsertChild, CurrentChild, ikRecordChild
    }

    /// <summary>What a grid expand action opens; every spelling src uses.</summary>
    public enum GSPExpandType
    {
        All, etAll, InCurDT, Level
    }

    /// <summary>What a grid collapse action closes; every spelling src uses.</summary>
    public enum GSPCollapseType
    {
        All, etAll, InCurDT, Level
    }

    /// <summary>A field value an insert action gives the new record: FieldVal is an expression (@variables allowed).</summary>
    public class GSPFieldValueItem
    {
        public string FieldName { get; set; }
        public string FieldVal { get; set; }
    }

    /// <summary>Base of the actions that work on a data source's current record.</summary>
    public class GSPDataSourceAction : GSPAction
    {
        public GSPDataSourceAction()
        {
        }

        public GSPDataSourceAction(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPDBDataSource DataSource { get; set; }
        /// <summary>Field that orders the records (usually _SeqNo).</summary>
        public string OrderFieldName { get; set; }

        protected IGSPRecord Current
        {
            get { return DataSource == null ? null : DataSource.CurrentRecord; }
        }

        protected override IGSPRecord ExprRecord
        {
            get { return Current; }
        }

        protected override bool CanExecuteTarget()
        {
            return Current != null;
        }

        protected string OrderField
        {
            get { return string.IsNullOrEmpty(OrderFieldName) ? "_SeqNo" : OrderFieldName; }
        }

        /// <summary>The records that share the current record's place: its tree siblings (or all rows of its item; under a
        /// master item, those of the same master), by order.</summary>
        protected List<IGSPRecord> Siblings(IGSPRecord ARecord)
        {
            GSPViewProviderItem LItem = DataSource.ItemOf(ARecord);
            List<IGSPRecord> LResult = new List<IGSPRecord>();
            IGSPView LView = LItem == null ? null : LItem.View;
            for (int i = 0; LView != null && i < LView.RecordCount; i++)
            {
                IGSPRecord LRecord = LView.GetRecords(i);
                if ((!LItem.IsTree || Equals(LRecord.GetValue(LItem.ParentKeyFieldName), ARecord.GetValue(LItem.ParentKeyFieldName)))
                    && (!LItem.HasMaster || Equals(LRecord.GetValue(LItem.ForeignKeyFieldName), ARecord.GetValue(LItem.ForeignKeyFieldName))))
                    LResult.Add(LRecord);
            }
            if (LResult.Count > 0 && LResult[0].FindField(OrderField) != null)
                LResult = LResult.OrderBy(r => r.GetAsFloat(OrderField)).ToList(); // ties keep the order shown
            return LResult;
        }

        /// <summary>Closes the change as one undo step and shows it.</summary>
        protected void Done()
        {
            GSPModelProvider LModel = DataSource.ModelProvider;
            if (LModel != null)
                LModel.LogCommand();
            DataSource.Rebuild();
        }
    }

    /// <summary>Inserts a record into the view provider (or the data source's view) at the place Kind says, gives it
    /// the FieldValues, and makes it current.</summary>
    public class GSPInsertAction : GSPDataSourceAction
    {
        public GSPInsertAction()
        {
        }

        public GSPInsertAction(IContainer AContainer) : base(AContainer)
        {
        }

        public event TGSPDataSourceBeforeInsertEventHandler BeforeInsert;
        public event TGSPDataSourceAfterInsertEventHandler AfterInsert;

        public GSPInsertKind Kind { get; set; }
        /// <summary>Insert before the current record (Kind Before/After only).</summary>
        public bool Before { get; set; }
        public GSPViewProvider ViewProvider { get; set; }
        public CollectionBase<GSPFieldValueItem> FieldValues { get; } = new CollectionBase<GSPFieldValueItem>();

        private bool IsChild
        {
            get { return Kind >= GSPInsertKind.Child; }
        }

        /// <summary>A child insert needs a current record, but into a top view provider of an empty data source (the
        /// first record).</summary>
        protected override bool CanExecuteTarget()
        {
            return DataSource != null && (!IsChild || Current != null || ViewProvider != null
                && new List<GSPViewProviderItem>(DataSource.ViewProviders).Exists(i => i.ViewProvider == ViewProvider && !i.HasMaster));
        }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPRecord LCurrent = Current;
            GSPViewProviderItem LCurItem = DataSource.ItemOf(LCurrent);
            GSPViewProviderItem LItem = ViewProvider == null ? LCurItem : null;
            foreach (GSPViewProviderItem LEach in DataSource.ViewProviders)
                if (LItem == null && LEach.ViewProvider == ViewProvider)
                    LItem = LEach;
            IGSPRecordSet LView = ViewProvider != null ? (IGSPRecordSet)ViewProvider.ViewIntf ?? ViewProvider.TableIntf : LItem == null ? null : LItem.View;
            if (LView == null)
                throw new GSPException(Name + ": nothing to insert into");
            IGSPRecord LRecord = LView.NewRecord();
            List<IGSPRecord> LPeers = GSPHelper.ToList(LView);
            int LIndex = -1;
            if (LItem != null && LCurrent != null)
            {
                bool LUnderCurrent = LItem != LCurItem && LItem.MasterIndex >= 0 && LItem.MasterIndex == DataSource.ViewProviders.IndexOf(LCurItem);
                if (LUnderCurrent)
                {
                    LRecord.SetValue(LItem.ForeignKeyFieldName, LCurrent.GetValue(LItem.MasterPrimaryKeyFieldName));
                    // and what its master row names (an AQZXZJTRTJ amount under a measure item: the item's measure)
                    foreach (IGSPFieldSchema LField in LRecord.Table.TableSchema.FieldSchemas)
                    {
                        IGSPForeignKeyFieldSchema LMasters = LCurrent.Table.TableSchema.FindFieldSchema(LField.FieldName) as IGSPForeignKeyFieldSchema;
                        if (LField is IGSPForeignKeyFieldSchema && LMasters != null && !string.IsNullOrEmpty(LMasters.MasterTableName) && LMasters.MasterTableName == ((IGSPForeignKeyFieldSchema)LField).MasterTableName
                            && LRecord.GetIsNull(LField.FieldName))
                            LRecord.SetValue(LField.FieldName, LCurrent.GetValue(LField.FieldName));
                    }
                    LPeers = LItem.DetailsOf(LCurrent);
                }
                else if (LItem == LCurItem)
                {
                    if (LItem.MasterIndex >= 0 && !string.IsNullOrEmpty(LItem.ForeignKeyFieldName))
                        LRecord.SetValue(LItem.ForeignKeyFieldName, LCurrent.GetValue(LItem.ForeignKeyFieldName));
                    // beside a row that points to another item's row (as below, CLWXD's repair items): it points there too
                    foreach (GSPViewProviderItem LOther in DataSource.ViewProviders)
                    {
                        IGSPForeignKeyFieldSchema LKey = LItem.HasMaster || LOther == LItem || LOther.TableName == null ? null : LRecord.Table.TableSchema.FindForeignKey(LOther.TableName);
                        if (LKey != null && LRecord.GetIsNull(LKey.FieldName))
                            LRecord.SetValue(LKey.FieldName, LCurrent.GetValue(LKey.FieldName));
                    }
                    if (LItem.IsTree && IsChild)
                    {
                        LRecord.SetValue(LItem.ParentKeyFieldName, LCurrent.GetValue(LItem.PrimaryKeyFieldName));
                        // a child belongs where its parent does (AQJCGF's sub-entries: the standard its list filters on)
                        foreach (IGSPFieldSchema LField in LRecord.Table.TableSchema.FieldSchemas)
                            if (LField is IGSPForeignKeyFieldSchema && !string.IsNullOrEmpty(((IGSPForeignKeyFieldSchema)LField).MasterTableName) && LRecord.GetIsNull(LField.FieldName))
                                LRecord.SetValue(LField.FieldName, LCurrent.GetValue(LField.FieldName));
                        LPeers = LItem.ChildrenOf(LCurrent);
                    }
                    else
                    {
                        if (LItem.IsTree)
                            LRecord.SetValue(LItem.ParentKeyFieldName, LCurrent.GetValue(LItem.ParentKeyFieldName));
                        LPeers = Siblings(LCurrent);
                        if (Kind >= GSPInsertKind.Before && !IsChild)
                            LIndex = LPeers.IndexOf(LCurrent) + (Kind >= GSPInsertKind.After && !Before ? 1 : 0);
                    }
                }
                else if (!LItem.HasMaster && LCurrent.Table != LRecord.Table)
                {
                    // the current record is of another item whose table the new record's table points to: its detail
                    IGSPForeignKeyFieldSchema LKey = LRecord.Table.TableSchema.FindForeignKey(LCurrent.Table.Name);
                    if (LKey != null && LRecord.GetIsNull(LKey.FieldName))
                        LRecord.SetAsInteger(LKey.FieldName, LCurrent.ID);
                }
            }
            GSPScopeContext LContext = new GSPScopeContext(Owner, LCurrent, null);
            foreach (GSPFieldValueItem LValue in FieldValues)
                LRecord.SetValue(LValue.FieldName, GSPExprEngine.Evaluate(LValue.FieldVal, LContext));
            DoBeforeInsert(LRecord);
            // The move to the new record is asked for before the insert, while nothing has changed yet.
            if (!DataSource.AllowChange(LRecord))
                return;
            if (LRecord.FindField(OrderField) != null && LIndex >= 0)
                GSPHelper.SetOrderNo(LPeers, LRecord, LIndex, OrderField);
            LView.Append(LRecord);
            if (LRecord.FindField(OrderField) != null && LIndex >= 0 && DataSource.ItemOf(LRecord) != null)
                DataSource.ItemOf(LRecord).View.Sort(OrderField); // shown where its number puts it, as 上移/下移 show theirs
            // at the end: numbered after the table's insert triggers, which may number it themselves (AQTR's lines)
            if (LRecord.FindField(OrderField) != null && LIndex < 0 && LRecord.GetIsNull(OrderField))
                GSPHelper.SetOrderNo(LPeers, LRecord, LIndex, OrderField);
            if (LRecord.FindField("_LevelCode") != null && LRecord.GetIsNull("_LevelCode"))
                GSPHelper.SetLevelCode(LRecord);
            if (DataSource.CurrentRecord != LRecord)
                DataSource.MoveTo(LRecord);
            Done();
            DoAfterInsert(LRecord);
        }

        /// <summary>Raises BeforeInsert for a new record not yet in its view.</summary>
        internal void DoBeforeInsert(IGSPRecord ARecord)
        {
            BeforeInsert?.Invoke(this, new TGSPDataSourceBeforeOperateEventArgs(ARecord));
        }

        /// <summary>Raises AfterInsert for a record just inserted.</summary>
        internal void DoAfterInsert(IGSPRecord ARecord)
        {
            AfterInsert?.Invoke(this, new TGSPDataSourceAfterOperateEventArgs(ARecord));
        }
    }

    /// <summary>Deletes the data source's current record (with its tree children) and moves to the next one.</summary>
    public class GSPDeleteAction : GSPDataSourceAction
    {
        public GSPDeleteAction()
        {
        }

        public GSPDeleteAction(IContainer AContainer) : base(AContainer)
        {
        }

        public event TGSPDataSourceBeforeDeleteEventHandler BeforeDelete;
        public event TGSPDataSourceAfterDeleteEventHandler AfterDelete;

        /// <summary>Expression on the current record that must hold for it to be deleted (empty: any record).</summary>
        public string CheckExpr { get; set; }

        protected override bool CanExecuteTarget()
        {
            return Current != null && Evaluate(CheckExpr);
        }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPRecord LRecord = Current;
            if (LRecord == null || !Evaluate(CheckExpr))
                return;
            BeforeDelete?.Invoke(this, new TGSPDataSourceBeforeOperateEventArgs(LRecord));
            int LIndex = DataSource.IndexOf(LRecord);
            GSPViewProviderItem LItem = DataSource.ItemOf(LRecord);
            if (LItem != null && LItem.IsTree)
                DeleteChildren(LItem, LRecord);
            LRecord.Delete();
            Done();
            List<GSPRowNode> LRows = DataSource.RowNodes;
            DataSource.CurrentRecord = LRows.Count == 0 ? null : LRows[Math.Min(Math.Max(LIndex, 0), LRows.Count - 1)].RecordIntf;
            AfterDelete?.Invoke(this, new TGSPDataSourceAfterOperateEventArgs(LRecord));
        }

        private static void DeleteChildren(GSPViewProviderItem AItem, IGSPRecord ARecord)
        {
            foreach (IGSPRecord LChild in AItem.ChildrenOf(ARecord).ToArray())
            {
                DeleteChildren(AItem, LChild);
                LChild.Delete();
            }
        }
    }

    /// <summary>Swaps the order number of the current record with the previous one among its siblings.</summary>
    public class GSPMoveUpAction : GSPDataSourceAction
    {
        public GSPMoveUpAction()
        {
        }

        public GSPMoveUpAction(IContainer AContainer) : base(AContainer)
        {
        }

        protected virtual int Step
        {
            get { return -1; }
        }

        protected override bool CanExecuteTarget()
        {
            if (Current == null)
                return false;
            List<IGSPRecord> LSiblings = Siblings(Current);
            int LIndex = LSiblings.IndexOf(Current) + Step;
            return LIndex >= 0 && LIndex < LSiblings.Count;
        }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPRecord LRecord = Current;
            List<IGSPRecord> LSiblings = Siblings(LRecord);
            int LIndex = LSiblings.IndexOf(LRecord) + Step;
            if (LIndex < 0 || LIndex >= LSiblings.Count)
                return;
            IGSPRecord LOther = LSiblings[LIndex];
            if (Equals(LRecord.GetValue(OrderField), LOther.GetValue(OrderField))) // rows not yet numbered: numbered as shown first
                for (int i = 0; i < LSiblings.Count; i++)
                    LSiblings[i].SetAsInteger(OrderField, i + 1);
            object LOrder = LRecord.GetValue(OrderField);
            LRecord.SetValue(OrderField, LOther.GetValue(OrderField));
            LOther.SetValue(OrderField, LOrder);
            IGSPView LView = DataSource.ItemOf(LRecord).View;
            LView.Sort(OrderField);
            Done();
        }
    }

    /// <summary>Swaps the order number of the current record with the next one among its siblings.</summary>
    public class GSPMoveDownAction : GSPMoveUpAction
    {
        public GSPMoveDownAction()
        {
        }

        public GSPMoveDownAction(IContainer AContainer) : base(AContainer)
        {
        }

        protected override int Step
        {
            get { return 1; }
        }
    }

    /// <summary>Moves the current tree record one level up: it becomes the next sibling of its parent.</summary>
    public class GSPLevelUpAction : GSPDataSourceAction
    {
        public GSPLevelUpAction()
        {
        }

        public GSPLevelUpAction(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>Keep the order number instead of placing the record after its old parent.</summary>
        public bool FixedPos { get; set; }

        protected override bool CanExecuteTarget()
        {
            GSPViewProviderItem LItem = Current == null ? null : DataSource.ItemOf(Current);
            return LItem != null && LItem.IsTree && LItem.ParentOf(Current) != null;
        }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPRecord LRecord = Current;
            GSPViewProviderItem LItem = DataSource.ItemOf(LRecord);
            IGSPRecord LParent = LItem.ParentOf(LRecord);
            if (LParent == null)
                return;
            LRecord.SetValue(LItem.ParentKeyFieldName, LParent.GetValue(LItem.ParentKeyFieldName));
            if (!FixedPos && LRecord.FindField(OrderField) != null)
            {
                List<IGSPRecord> LSiblings = Siblings(LParent);
                GSPHelper.SetOrderNo(LSiblings, LRecord, LSiblings.IndexOf(LParent) + 1, OrderField);
            }
            GSPHelper.SetLevelCode(LRecord);
            Done();
        }
    }

    /// <summary>Moves the current tree record one level down: it becomes the last child of its previous sibling.</summary>
    public class GSPLevelDownAction : GSPDataSourceAction
    {
        public GSPLevelDownAction()
        {
        }

        public GSPLevelDownAction(IContainer AContainer) : base(AContainer)
        {
        }

        private IGSPRecord NewParent()
        {
            GSPViewProviderItem LItem = Current == null ? null : DataSource.ItemOf(Current);
            if (LItem == null || !LItem.IsTree)
                return null;
            List<IGSPRecord> LSiblings = Siblings(Current);
            int LIndex = LSiblings.IndexOf(Current);
            return LIndex > 0 ? LSiblings[LIndex - 1] : null;
        }

        protected override bool CanExecuteTarget()
        {
            return NewParent() != null;
        }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPRecord LRecord = Current;
            IGSPRecord LParent = NewParent();
            if (LParent == null)
                return;
            GSPViewProviderItem LItem = DataSource.ItemOf(LRecord);
            List<IGSPRecord> LChildren = LItem.ChildrenOf(LParent);
            LRecord.SetValue(LItem.ParentKeyFieldName, LParent.GetValue(LItem.PrimaryKeyFieldName));
            if (LRecord.FindField(OrderField) != null)
                GSPHelper.SetOrderNo(LChildren, LRecord, -1, OrderField);
            GSPHelper.SetLevelCode(LRecord);
            Done();
        }
    }

    /// <summary>Makes the first row of the data source current.</summary>
    public class GSPFirstAction : GSPDataSourceAction
    {
        protected override bool CanExecuteTarget() { return DataSource != null && !DataSource.IsFirst; }
        public override void ExecuteTarget(object ATarget) { DataSource.First(); }
    }

    /// <summary>Makes the previous row of the data source current.</summary>
    public class GSPPriorAction : GSPDataSourceAction
    {
        protected override bool CanExecuteTarget() { return DataSource != null && !DataSource.IsFirst; }
        public override void ExecuteTarget(object ATarget) { DataSource.Prior(); }
    }

    /// <summary>Makes the next row of the data source current.</summary>
    public class GSPNextAction : GSPDataSourceAction
    {
        protected override bool CanExecuteTarget() { return DataSource != null && !DataSource.IsLast; }
        public override void ExecuteTarget(object ATarget) { DataSource.Next(); }
    }

    /// <summary>Makes the last row of the data source current.</summary>
    public class GSPLastAction : GSPDataSourceAction
    {
        protected override bool CanExecuteTarget() { return DataSource != null && !DataSource.IsLast; }
        public override void ExecuteTarget(object ATarget) { DataSource.Last(); }
    }
}
