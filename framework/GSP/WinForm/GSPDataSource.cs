using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>Arguments of RecordChanged: the new current record.</summary>
    public class RecordChangeEventArgs : EventArgs
    {
        public RecordChangeEventArgs(IGSPRecord ARecord)
        {
            Record = ARecord;
        }

        public IGSPRecord Record { get; private set; }
    }

    /// <summary>Arguments of RecordChanging: the change from OldRecord to NewRecord may be refused (AllowChange).</summary>
    public class RecordChangingEventArgs : EventArgs
    {
        public RecordChangingEventArgs(IGSPRecord AOldRecord, IGSPRecord ANewRecord)
        {
            OldRecord = AOldRecord;
            NewRecord = ANewRecord;
            AllowChange = true;
        }

        public IGSPRecord OldRecord { get; private set; }
        public IGSPRecord NewRecord { get; private set; }
        public bool AllowChange { get; set; }
    }

    public delegate void RecordChangeEventHandler(object sender, RecordChangeEventArgs e);
    public delegate void RecordChangingEventHandler(object sender, RecordChangingEventArgs e);

    /// <summary>One row of a data source: a record at a tree level under the row ParentRowIndex (-1: none).</summary>
    public class GSPRowNode
    {
        public IGSPRecord RecordIntf { get; set; }
        public GSPViewProviderItem ViewProviderItem { get; set; }
        public int Level { get; set; }
        public int ParentRowIndex { get; set; }

        public int DisplayLevel
        {
            get { return Level; }
        }
    }

    /// <summary>The view provider items of a data source.</summary>
    public class GSPViewProviderItems : CollectionBase<GSPViewProviderItem>
    {
        public GSPViewProviderItems(GSPDataSource ADataSource)
        {
            DataSource = ADataSource;
        }

        public GSPDataSource DataSource { get; private set; }

        protected override void InsertItem(int AIndex, GSPViewProviderItem AItem)
        {
            base.InsertItem(AIndex, AItem);
            AItem.DataSource = DataSource;
        }
    }

    /// <summary>Records of one or more views in a row order with a current record: a plain list, a tree (items with
    /// PrimaryKeyFieldName/ParentKeyFieldName) or masters with their details under them (items with MasterIndex).</summary>
    public class GSPDataSource : GSPComponent, IGSPDataListener
    {
        private GSPViewProviderItems FViewProviders;
        private List<GSPRowNode> FRows;
        private int FRowsVersion;
        private IGSPRecord FCurrent;
        private bool FActived;
        private bool FDeactivated;
        private bool FActivating;
        private bool FAsking;

        public GSPDataSource()
        {
            GSPDataEvents.Listen(this);
        }

        public GSPDataSource(IContainer AContainer) : base(AContainer)
        {
            GSPDataEvents.Listen(this);
        }

        public event RecordChangeEventHandler RecordChanged;
        public event RecordChangingEventHandler RecordChanging;

        public GSPViewProviderItems ViewProviders
        {
            get { return FViewProviders ?? (FViewProviders = new GSPViewProviderItems(this)); }
        }

        /// <summary>Views shown by this source (code-built sources): each becomes a view provider item.</summary>
        public IList<IGSPView> ViewNodes { get; } = new List<IGSPView>();

        /// <summary>Takes the views of ViewNodes as view provider items.</summary>
        public void Bind()
        {
            foreach (IGSPView LView in ViewNodes)
                ViewProviders.Add(new GSPViewProviderItem { View = LView });
            ViewNodes.Clear();
            Active();
        }

        /// <summary>The data source itself (frames reach a source through its DataSource).</summary>
        public GSPDataSource DataSource
        {
            get { return this; }
        }

        /// <summary>The rows in display order.</summary>
        public List<GSPRowNode> RowNodes
        {
            get
            {
                AutoActive();
                if (FRows == null || FRowsVersion != GSPDataEvents.Version)
                {
                    FRowsVersion = GSPDataEvents.Version;
                    FRows = BuildRows();
                }
                return FRows;
            }
        }

        public override bool Actived
        {
            get { return FActived; }
        }

        /// <summary>Loads what the views need and makes the first row current when there is none.</summary>
        /// <summary>Activates a source that was never activated once its views have data (a loaded model).</summary>
        private void AutoActive()
        {
            if (FActived || FDeactivated || FActivating)
                return;
            foreach (GSPViewProviderItem LItem in ViewProviders)
                if (LItem.ViewProvider != null ? LItem.ViewProvider.Model != null && LItem.ViewProvider.Model.Actived : LItem.View != null)
                {
                    Active();
                    return;
                }
        }

        public override void Active()
        {
            if (FActivating)
                return;
            FDeactivated = false;
            FActivating = true;
            try
            {
                ActiveViews();
            }
            finally
            {
                FActivating = false;
            }
        }

        private void ActiveViews()
        {
            foreach (GSPViewProviderItem LItem in ViewProviders)
                if (LItem.ViewProvider != null)
                    LItem.ViewProvider.Active();
            FActived = true;
            Refresh();
            if (FCurrent == null && RowNodes.Count > 0)
                CurrentRecord = RowNodes[0].RecordIntf;
        }

        public void Deactive()
        {
            FDeactivated = true;
            FActived = false;
            FRows = null;
            CurrentRecord = null;
        }

        /// <summary>Builds the rows again and keeps the current record valid.</summary>
        public void Rebuild()
        {
            foreach (GSPViewProviderItem LItem in ViewProviders)
                LItem.Reset();
            Refresh();
        }

        private void Refresh()
        {
            FRows = null;
            GSPRowNode LReloaded = FCurrent == null || IndexOf(FCurrent) >= 0 ? null
                : RowNodes.Find(n => n.RecordIntf.ID == FCurrent.ID && n.RecordIntf.Table.Name == FCurrent.Table.Name);
            if (LReloaded != null)
                FCurrent = LReloaded.RecordIntf; // the current row loaded again: it stays current
            else if (FCurrent != null && IndexOf(FCurrent) < 0)
                CurrentRecord = RowNodes.Count > 0 ? RowNodes[0].RecordIntf : null;
            else if (FCurrent == null && RowNodes.Count > 0)
                MoveTo(RowNodes[0].RecordIntf); // rows came (an import, a load): the first is current, no record is left
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            if (ASender == this)
                return;
            if (FActived)
                Refresh();
            else if (ASender is GSPModelProvider && ((GSPModelProvider)ASender).Actived)
                foreach (GSPViewProviderItem LItem in ViewProviders)
                    if (LItem.ViewProvider != null && LItem.ViewProvider.Model == ASender)
                    {
                        Active();
                        break;
                    }
        }

        /// <summary>The record the controls and actions work on; setting it raises RecordChanging/RecordChanged.</summary>
        public IGSPRecord CurrentRecord
        {
            get
            {
                AutoActive();
                return FCurrent;
            }
            set
            {
                if (value != FCurrent && AllowChange(value))
                    MoveTo(value);
            }
        }

        /// <summary>Raises RecordChanging for a move from the current record to ARecord; true when it is allowed. A move
        /// while one is being asked (a save in RecordChanging refreshing the rows) is not asked again.</summary>
        internal bool AllowChange(IGSPRecord ARecord)
        {
            if (FAsking)
                return true;
            RecordChangingEventArgs LArgs = new RecordChangingEventArgs(FCurrent, ARecord);
            FAsking = true;
            try
            {
                RecordChanging?.Invoke(this, LArgs);
            }
            finally
            {
                FAsking = false;
            }
            return LArgs.AllowChange;
        }

        /// <summary>Makes ARecord current (the move was allowed) and raises RecordChanged.</summary>
        internal void MoveTo(IGSPRecord ARecord)
        {
            FRows = null;
            FCurrent = ARecord;
            RecordChanged?.Invoke(this, new RecordChangeEventArgs(ARecord));
            GSPDataEvents.Notify(this);
        }

        /// <summary>Row index of the record, -1 when not shown.</summary>
        public int IndexOf(IGSPRecord ARecord)
        {
            List<GSPRowNode> LRows = RowNodes;
            for (int i = 0; i < LRows.Count; i++)
                if (LRows[i].RecordIntf == ARecord)
                    return i;
            return -1;
        }

        /// <summary>The view provider item whose records ARecord belongs to (the current record's by default).</summary>
        public GSPViewProviderItem ItemOf(IGSPRecord ARecord)
        {
            int LIndex = IndexOf(ARecord);
            if (LIndex >= 0)
                return RowNodes[LIndex].ViewProviderItem;
            foreach (GSPViewProviderItem LItem in ViewProviders)
                if (ARecord != null && string.Equals(LItem.TableName, ARecord.Table.Name, StringComparison.OrdinalIgnoreCase))
                    return LItem; // a record not shown (a detail without its master) belongs to the item of its table
            foreach (GSPViewProviderItem LItem in ViewProviders)
                if (LItem.IsDefault || ViewProviders.Count == 1)
                    return LItem;
            return ViewProviders.Count > 0 ? ViewProviders[0] : null;
        }

        public void First() { MoveTo(0); }
        public void Last() { MoveTo(RowNodes.Count - 1); }
        public void Prior() { MoveTo(Math.Max(IndexOf(FCurrent) - 1, 0)); }
        public void Next() { MoveTo(Math.Min(IndexOf(FCurrent) + 1, RowNodes.Count - 1)); }

        public bool IsFirst
        {
            get { return RowNodes.Count == 0 || IndexOf(FCurrent) <= 0; }
        }

        public bool IsLast
        {
            get { return RowNodes.Count == 0 || IndexOf(FCurrent) == RowNodes.Count - 1; }
        }

        private void MoveTo(int AIndex)
        {
            if (AIndex >= 0 && AIndex < RowNodes.Count)
                CurrentRecord = RowNodes[AIndex].RecordIntf;
        }

        /// <summary>Value of APath ("F", "~FK.F", "" for the record itself) on the current record; null without one.
        /// "F[]" or "T.F[]": the values of F on the records shown (of table T), nulls left out; "T.F[C]": of those for which C holds.</summary>
        public object ReadValue(string APath)
        {
            if (APath != null && APath.EndsWith("]") && APath.IndexOf('[') > 0)
            {
                string LPath = APath.Substring(0, APath.IndexOf('['));
                string LCondition = APath.Substring(LPath.Length + 1, APath.Length - LPath.Length - 2).Trim();
                int LDot = LPath.LastIndexOf('.');
                string LField = LPath.Substring(LDot + 1);
                List<object> LValues = new List<object>();
                foreach (GSPRowNode LRow in RowNodes)
                    if ((LDot < 0 || string.Equals(LRow.RecordIntf.Table.Name, LPath.Substring(0, LDot), StringComparison.OrdinalIgnoreCase))
                        && !LRow.RecordIntf.GetIsNull(LField)
                        && (LCondition.Length == 0 || GSPExprEngine.EvaluateBool(LCondition, new GSPScopeContext(Owner, LRow.RecordIntf, null))))
                        LValues.Add(LRow.RecordIntf.GetValue(LField));
                return LValues;
            }
            IGSPRecord LRecord = CurrentRecord;
            if (string.IsNullOrEmpty(APath) || LRecord == null)
                return LRecord;
            if (APath.IndexOf('.') < 0 && APath[0] != '~')
            {
                if (LRecord.FindField(APath) != null)
                    return LRecord.GetIsNull(APath) ? null : LRecord.GetValue(APath);
                if (string.Equals(APath, "ID", StringComparison.OrdinalIgnoreCase))
                    return LRecord.ID;
            }
            return GSPExprEngine.Evaluate(APath, new GSPScopeContext(Owner, LRecord, null));
        }

        private List<GSPRowNode> BuildRows()
        {
            List<GSPRowNode> LRows = new List<GSPRowNode>();
            if (!FActived)
                return LRows;
            for (int i = 0; i < ViewProviders.Count; i++)
            {
                GSPViewProviderItem LItem = ViewProviders[i];
                IGSPView LView = LItem.View;
                if (LItem.MasterIndex >= 0 && LItem.MasterIndex < ViewProviders.Count && LItem.MasterIndex != i)
                {
                    // a detail record that belongs to no master (e.g. a form added before any category) is a top row
                    string LKey = LItem.ForeignKeyFieldName;
                    if (LView != null && !string.IsNullOrEmpty(LKey) && LView.Table.TableSchema.FindFieldSchema(LKey) != null)
                        AddRows(LRows, i, GSPHelper.ToList(LView).FindAll(r => r.GetIsNull(LKey)), 0, -1);
                    continue;
                }
                if (LView == null)
                    continue;
                List<IGSPRecord> LRoots = new List<IGSPRecord>();
                for (int r = 0; r < LView.RecordCount; r++)
                    if (!LItem.IsTree || LItem.ParentOf(LView.GetRecords(r)) == null)
                        LRoots.Add(LView.GetRecords(r));
                AddRows(LRows, i, LRoots, 0, -1);
            }
            return LRows;
        }

        private void AddRows(List<GSPRowNode> ARows, int AItem, List<IGSPRecord> ARecords, int ALevel, int AParentRow)
        {
            GSPViewProviderItem LItem = ViewProviders[AItem];
            foreach (IGSPRecord LRecord in ARecords)
            {
                int LRow = ARows.Count;
                ARows.Add(new GSPRowNode { RecordIntf = LRecord, ViewProviderItem = LItem, Level = ALevel, ParentRowIndex = AParentRow });
                if (LItem.IsTree)
                    AddRows(ARows, AItem, LItem.ChildrenOf(LRecord), ALevel + 1, LRow);
                for (int d = 0; d < ViewProviders.Count; d++)
                    if (d != AItem && ViewProviders[d].MasterIndex == AItem && ViewProviders[d].View != null)
                        AddRows(ARows, d, ViewProviders[d].DetailsOf(LRecord), ALevel + 1, LRow);
            }
        }

        public int ID
        {
            get { return CurrentRecord == null ? 0 : CurrentRecord.ID; }
        }

        private IGSPRecord Current
        {
            get
            {
                if (CurrentRecord == null)
                    throw new GSPException(string.Format("{0} has no current record", Name));
                return CurrentRecord;
            }
        }

        public bool GetIsNull(string AFieldName) { return Current.GetIsNull(AFieldName); }
        public bool GetDataIsNull(string AFieldName) { return Current.GetDataIsNull(AFieldName); }
        public int GetAsInteger(string AFieldName) { return Current.GetAsInteger(AFieldName); }
        public double GetAsFloat(string AFieldName) { return Current.GetAsFloat(AFieldName); }
        public string GetAsString(string AFieldName) { return Current.GetAsString(AFieldName); }
        public bool GetAsBoolean(string AFieldName) { return Current.GetAsBoolean(AFieldName); }
        public object GetValue(string AFieldName) { return Current.GetValue(AFieldName); }
        public void SetAsInteger(string AFieldName, int AValue) { Current.SetAsInteger(AFieldName, AValue); GSPDataEvents.Notify(this); }
        public void SetAsFloat(string AFieldName, double AValue) { Current.SetAsFloat(AFieldName, AValue); GSPDataEvents.Notify(this); }
        public void SetAsString(string AFieldName, string AValue) { Current.SetAsString(AFieldName, AValue); GSPDataEvents.Notify(this); }
        public void SetAsBoolean(string AFieldName, bool AValue) { Current.SetAsBoolean(AFieldName, AValue); GSPDataEvents.Notify(this); }
        public void SetValue(string AFieldName, object AValue) { Current.SetValue(AFieldName, AValue); GSPDataEvents.Notify(this); }
        public void SetIsNull(string AFieldName, bool AValue) { Current.SetIsNull(AFieldName, AValue); GSPDataEvents.Notify(this); }
        public void SetDataIsNull(string AFieldName, bool AValue) { Current.SetDataIsNull(AFieldName, AValue); GSPDataEvents.Notify(this); }
    }

    /// <summary>Data source of the designers (GEPSDataSource derives from it).</summary>
    public class GSPDBDataSource : GSPDataSource
    {
        public GSPDBDataSource()
        {
        }

        public GSPDBDataSource(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>Model provider of the default view provider.</summary>
        public GSPModelProvider ModelProvider
        {
            get
            {
                GSPViewProviderItem LItem = ItemOf(null);
                return LItem == null || LItem.ViewProvider == null ? null : LItem.ViewProvider.Model;
            }
        }

        public IGSPModel ModelIntf
        {
            get { return ModelProvider == null ? null : ModelProvider.ModelIntf; }
        }
    }
}
