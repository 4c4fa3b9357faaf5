using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>One view of a data source: the records of ViewProvider for which Filter holds (@variables followed),
    /// as a tree when PrimaryKeyFieldName/ParentKeyFieldName are set, or under the rows of item MasterIndex when
    /// ForeignKeyFieldName = master's MasterPrimaryKeyFieldName.</summary>
    public class GSPViewProviderItem : GSPComponent, IGSPDataListener
    {
        private IGSPView FView;
        private IGSPView FBase;
        private string FFilter;
        private string FBoundFilter;
        private Dictionary<string, Dictionary<string, List<IGSPRecord>>> FGroups;
        private int FGroupsVersion;

        public GSPViewProviderItem()
        {
            MasterIndex = -1;
            IsDefault = true;
            GSPDataEvents.Listen(this);
        }

        public GSPViewProviderItem(IContainer AContainer) : this()
        {
            if (AContainer != null)
                AContainer.Add(this);
        }

        public GSPViewProvider ViewProvider { get; set; }
        public GSPDataSource DataSource { get; internal set; }

        public string TableName
        {
            get { return ViewProvider == null ? null : ViewProvider.TableName; }
        }
        /// <summary>Field of the detail records holding the master's key (default: the field of the provider's table that
        /// refers to the master item's table).</summary>
        public string ForeignKeyFieldName
        {
            get
            {
                IGSPForeignKeyFieldSchema LKey = string.IsNullOrEmpty(FForeignKey) && MasterSchema != null && ViewProvider.TableSchema != null
                    ? ViewProvider.TableSchema.FindForeignKey(MasterSchema.Name) : null;
                return LKey != null ? LKey.FieldName : FForeignKey;
            }
            set { FForeignKey = value; }
        }

        /// <summary>The master's field the detail records refer to (default: the key of the master item's table).</summary>
        public string MasterPrimaryKeyFieldName
        {
            get { return string.IsNullOrEmpty(FMasterKey) && MasterSchema != null ? MasterSchema.PrimaryKey : FMasterKey; }
            set { FMasterKey = value; }
        }

        private string FForeignKey, FMasterKey;

        /// <summary>Schema of the master item's table (this item under another of its data source).</summary>
        private IGSPTableSchema MasterSchema
        {
            get
            {
                GSPViewProviderItem LMaster = DataSource == null || MasterIndex < 0 || MasterIndex >= DataSource.ViewProviders.Count ? null : DataSource.ViewProviders[MasterIndex];
                return LMaster == null || LMaster == this || LMaster.ViewProvider == null || ViewProvider == null ? null : LMaster.ViewProvider.TableSchema;
            }
        }

        /// <summary>Whether MasterIndex names another item of the data source (an item naming itself is a top item).</summary>
        public bool HasMaster
        {
            get { return MasterIndex >= 0 && (DataSource == null || DataSource.ViewProviders.IndexOf(this) != MasterIndex); }
        }
        /// <summary>Key of the tree's records (default, for a top item: the key of the provider's table when it has a parent field).</summary>
        public string PrimaryKeyFieldName
        {
            get { return string.IsNullOrEmpty(FPrimaryKey) && TableTree != null ? TableTree.PrimaryKey : FPrimaryKey; }
            set { FPrimaryKey = value; }
        }

        /// <summary>Tree parent field (default, for a top item: the parent field of the provider's table).</summary>
        public string ParentKeyFieldName
        {
            get { return string.IsNullOrEmpty(FParentKey) && TableTree != null ? TableTree.ParentKey : FParentKey; }
            set { FParentKey = value; }
        }

        private string FPrimaryKey, FParentKey;

        /// <summary>Schema of the provider's table when this top item takes its tree from it (neither key set, table has a parent field).</summary>
        private IGSPTableSchema TableTree
        {
            get
            {
                IGSPTableSchema LSchema = ViewProvider == null || HasMaster || !string.IsNullOrEmpty(FPrimaryKey) || !string.IsNullOrEmpty(FParentKey) ? null : ViewProvider.TableSchema;
                return LSchema != null && !string.IsNullOrEmpty(LSchema.ParentKey) ? LSchema : null;
            }
        }
        public int MasterIndex { get; set; }
        public bool IsDefault { get; set; }
        public bool IsTreeWithMasterView { get; set; }
        public object Tag { get; set; }

        public string Filter
        {
            get { return FFilter; }
            set
            {
                FFilter = value;
                Reset();
            }
        }

        /// <summary>The records of this item: the provider's view, or (with a Filter) a view of the provider's table
        /// for the provider's filter and this one.</summary>
        public IGSPView View
        {
            get
            {
                if (ViewProvider == null)
                    return FView;
                IGSPView LBase = ViewProvider.ViewIntf;
                if (LBase != FBase || (FView == null && LBase != null))
                {
                    FBase = LBase;
                    FBoundFilter = GSPScopeContext.BindVariables(OwnFilter, Scope);
                    FView = LBase == null || string.IsNullOrWhiteSpace(FFilter) ? LBase : ViewProvider.TableIntf.CreateView(FBoundFilter);
                }
                return FView;
            }
            set { FView = value; }
        }

        /// <summary>The provider's filter and this item's, joined by and.</summary>
        private string OwnFilter
        {
            get
            {
                string LBase = ViewProvider is GSPView ? ((GSPView)ViewProvider).Filter : null;
                return string.IsNullOrWhiteSpace(LBase) ? FFilter : string.Format("({0}) and ({1})", LBase, FFilter);
            }
        }

        private object Scope
        {
            get { return DataSource != null ? DataSource.Owner : null; }
        }

        public bool IsTree
        {
            get { return !string.IsNullOrEmpty(PrimaryKeyFieldName) && !string.IsNullOrEmpty(ParentKeyFieldName); }
        }

        /// <summary>Forgets the view so that it is made again from the provider and filter.</summary>
        public void Reset()
        {
            if (ViewProvider != null)
                FView = null;
            FGroups = null;
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            FGroups = null;
            GSPComponent LSender = ASender as GSPComponent;
            if (FView == null || FView == FBase || LSender == null || !GSPScopeContext.Mentions(OwnFilter, LSender.Name))
                return;
            string LFilter = GSPScopeContext.BindVariables(OwnFilter, Scope);
            if (LFilter != FBoundFilter)
            {
                FBoundFilter = LFilter;
                FView.Filter = LFilter;
            }
            GSPDataEvents.Notify(this);
        }

        /// <summary>The tree parent of ARecord in this item's records, null for a root.</summary>
        public IGSPRecord ParentOf(IGSPRecord ARecord)
        {
            if (ARecord.GetIsNull(ParentKeyFieldName))
                return null;
            IGSPView LView = View;
            return LView.Locate(PrimaryKeyFieldName, ARecord.GetValue(ParentKeyFieldName));
        }

        /// <summary>The tree children of ARecord, in view order (none in a list that is no tree).</summary>
        public List<IGSPRecord> ChildrenOf(IGSPRecord ARecord)
        {
            if (string.IsNullOrEmpty(ParentKeyFieldName))
                return new List<IGSPRecord>();
            return Group(ParentKeyFieldName, ARecord.GetIsNull(PrimaryKeyFieldName) ? null : ARecord.GetValue(PrimaryKeyFieldName));
        }

        /// <summary>The records of this (detail) item that belong to the master record.</summary>
        public List<IGSPRecord> DetailsOf(IGSPRecord AMaster)
        {
            return Group(ForeignKeyFieldName, AMaster.GetIsNull(MasterPrimaryKeyFieldName) ? null : AMaster.GetValue(MasterPrimaryKeyFieldName));
        }

        private List<IGSPRecord> Group(string AFieldName, object AValue)
        {
            if (FGroups == null || FGroupsVersion != GSPDataEvents.Version)
            {
                FGroups = new Dictionary<string, Dictionary<string, List<IGSPRecord>>>(StringComparer.OrdinalIgnoreCase);
                FGroupsVersion = GSPDataEvents.Version;
            }
            Dictionary<string, List<IGSPRecord>> LGroups;
            if (!FGroups.TryGetValue(AFieldName, out LGroups))
            {
                FGroups[AFieldName] = LGroups = new Dictionary<string, List<IGSPRecord>>();
                IGSPView LView = View;
                for (int i = 0; LView != null && i < LView.RecordCount; i++)
                {
                    IGSPRecord LRecord = LView.GetRecords(i);
                    string LKey = Key(LRecord.GetIsNull(AFieldName) ? null : LRecord.GetValue(AFieldName));
                    List<IGSPRecord> LList;
                    if (!LGroups.TryGetValue(LKey, out LList))
                        LGroups[LKey] = LList = new List<IGSPRecord>();
                    LList.Add(LRecord);
                }
            }
            List<IGSPRecord> LResult;
            return AValue != null && LGroups.TryGetValue(Key(AValue), out LResult) ? LResult : new List<IGSPRecord>();
        }

        private static string Key(object AValue)
        {
            return AValue == null ? "" : Convert.ToString(AValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
