/*
 * Shows one table of the module's data in a grid, with insert, delete and Excel import and export
 * commands on the module toolbar and the grid's context menu. OnInit fills in the table name
 * before the base class initializes, and OnLoadData activates the data source and then the grid
 * after the base class loads. New records pass through acInsert_BeforeInsert to the virtual
 * OnBeforeInsert, where subclasses can preset their fields. A change to the FilterIncludeChild
 * module state field is passed on to DoAfterFilterIncludeChild.
 */
using System;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions.Operators;
using C1.Win.C1Command;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>A module frame that edits one table (tblData, named by the module's main table unless the subclass
    /// names it) in a grid (ggData) with insert, delete, Excel import and export.</summary>
    public partial class GEPSModuleGridFrame : GEPSModuleFrame, IGEPSModuleGridFrame
    {
        public GEPSModuleGridFrame()
        {
            InitializeComponent();
        }

        public GEPSToolBar OrgFilterToolbar
        {
            get { return tbOrgFilter; }
        }

        public override GEPSGrid Grid
        {
            get { return ggData; }
        }

        /// <summary>Sets a new record's fields before it is inserted.</summary>
        protected virtual void OnBeforeInsert(IGSPRecord ARecord)
        {
        }

        /// <summary>Runs after the FilterIncludeChild module state field changed.</summary>
        protected virtual void DoAfterFilterIncludeChild(IGSPField AField, bool AIsExprUpdate)
        {
            // An override that does not call this base method leaves OrgFilterIncludeChild
            // unchanged.
            OrgFilterIncludeChild = AField.AsBoolean;
        }

        protected override void OnModuleStateChanged(IGSPField AField)
        {
            base.OnModuleStateChanged(AField);
            // The field name is compared without regard to case, and false tells the handler that
            // a state change, not an expression update, triggered the call.
            if (string.Equals(AField.FieldName, "FilterIncludeChild", StringComparison.OrdinalIgnoreCase))
                DoAfterFilterIncludeChild(AField, false);
        }

        private void acInsert_BeforeInsert(object ASender, TGSPDataSourceBeforeOperateEventArgs AArgs)
        {
            OnBeforeInsert(AArgs.Record);
        }

        protected override void AddDefaultLinks()
        {
            tbModule.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkInsert, c1CommandLinkDelete, tbnUndo, tbnRedo, tbnSave, tbnCancel,
                tbnRefresh, c1CommandLinkImportExcel, c1CommandLinkExportExcel, tbnClose });
            // The grid menu is filled only while it is still empty, so links that are already in
            // it are kept and not added twice.
            if (c1pmGrid.CommandLinks.Count == 0)
                c1pmGrid.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkGridInsert, c1CommandLinkGridDelete, c1CommandLinkSave,
                    c1CommandLinkCancel, c1CommandLinkGridImport, c1CommandLinkGridExport });
        }

        protected override void OnInit()
        {
            // A table name that is already set is kept. The main table name is only a fallback,
            // and it is applied before base.OnInit runs.
            if (string.IsNullOrEmpty(tblData.TableName))
                tblData.TableName = GetMainTableName();
            base.OnInit();
        }

        protected override void OnLoadData()
        {
            // The base load runs first. The data source is activated before the grid is switched
            // on.
            base.OnLoadData();
            dsData.Active();
            ggData.Active = true;
        }
    }
}
