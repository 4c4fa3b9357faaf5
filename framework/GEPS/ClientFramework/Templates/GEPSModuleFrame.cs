using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using GSPTable = Braletor.GSP.WinForm.GSPTable;
using GSPView = Braletor.GSP.WinForm.GSPView;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Levels a tree or grouped grid opens to.</summary>
    public class GEPSTreeOrGridOpenParameter
    {
        public int IDefaultLevel { get; set; } = 1;
    }

    /// <summary>Base of the module (non-bill) screens: a frame over the module's model with the organisation filter
    /// (FilterOrgID / FilterIncludeChild in the module state).</summary>
    public class GEPSModuleFrame : GEPSFrame
    {
        private readonly TreeView FOrgTree = new TreeView();
        private readonly List<string> FExtraTables = new List<string>();

        public GEPSModuleFrame()
        {
            TreeOrGridOpenParameter = new GEPSTreeOrGridOpenParameter();
        }

        public ActionList Actions
        {
            get { return alModule; }
        }

        public GEPSTreeOrGridOpenParameter TreeOrGridOpenParameter { get; private set; }

        /// <summary>The filter includes the organisations under the chosen one.</summary>
        public bool OrgFilterIncludeChild { get; set; }

        /// <summary>The organisation filter nodes (Tag: organisation ID).</summary>
        public TreeNodeCollection OrgFilterNodes
        {
            get { return FOrgTree.Nodes; }
        }

        /// <summary>Name of the module's main table (first bill table).</summary>
        protected virtual string GetMainTableName()
        {
            return ReadDeploy("MainTable");
        }

        protected virtual string GetFlowRecordKeyFieldName()
        {
            return "ID";
        }

        /// <summary>After a record went into the module's master table: a record with an editing organisation (BZJGID)
        /// that has none gets the module's organisation, so it counts as created by it.</summary>
        protected virtual void DoAfterMasterTableInsert(IGSPRecord ARecord)
        {
            if (ModuleContext != null && ARecord.FindField("BZJGID") != null && ARecord.GetIsNull("BZJGID"))
                ARecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
        }

        /// <summary>Model a report or export reads.</summary>
        public IGSPModel GetReportDataSource()
        {
            return smModule.ModelIntf;
        }

        public bool HasDeleteRight()
        {
            return CanDelete();
        }

        public bool HasFilterGridSet()
        {
            return false;
        }

        protected virtual bool NeedAddSGDWorBZDWCol()
        {
            return false;
        }

        /// <summary>Sets a column filter of a grid (no column filters by default).</summary>
        public virtual void SetFilter(int ACol, string AFilter, Braletor.GEPS.Controls.GEPSGrid AGrid)
        {
        }

        private GEPSFileService FFileService;

        /// <summary>The files kept with the module's records.</summary>
        public GEPSFileService FileService
        {
            get { return FFileService ?? (FFileService = new GEPSFileService(smModule)); }
        }

        /// <summary>Names the grids the report shows (the frame's grid by default).</summary>
        protected override void OnDefineReport(GEPSReportDefine AReportDefine)
        {
            if (Grid != null)
                AReportDefine.DefineGrid(Grid, ModuleName);
        }

        #region Organisation filter

        /// <summary>The filter shows the current organisation only (not its children).</summary>
        public bool FilterOrgFocusCurrent()
        {
            return !OrgFilterIncludeChild;
        }

        protected virtual bool IsBuildOrgTree()
        {
            return false;
        }

        /// <summary>Adds the filter nodes (the module's organisation by default).</summary>
        protected virtual void InitFilterOrgNode()
        {
            if (ModuleContext != null)
                NewOrgTreeFilterNode(null, ModuleName, ModuleContext.OrgID);
        }

        /// <summary>A new filter node with the organisation ID as Tag, under AParent (null: at the top).</summary>
        public TreeNode NewOrgTreeFilterNode(TreeNode AParent, string AText, int AOrgID)
        {
            TreeNode LNode = new TreeNode(AText) { Tag = AOrgID };
            (AParent == null ? FOrgTree.Nodes : AParent.Nodes).Add(LNode);
            return LNode;
        }

        /// <summary>The organisation IDs the filter takes ("" when no filter organisation is chosen).</summary>
        public virtual string BuildFilterOrgIDs()
        {
            object LOrgID = ModuleState != null ? GetModuleStateValue("FilterOrgID") : null;
            return LOrgID == null ? "" : Convert.ToString(LOrgID);
        }

        /// <summary>Takes the node's organisation as the filter organisation and reloads.</summary>
        protected virtual void AfterSelectFilterOrg(TreeNode ANode)
        {
            if (ANode != null && ANode.Tag is int)
                SetModuleStateValue("FilterOrgID", (int)ANode.Tag);
        }

        #endregion

        protected override void OnInit()
        {
            base.OnInit();
            FOrgTree.Nodes.Clear();
            InitFilterOrgNode();
            if (tbOrgFilter.CommandLinks.Count > 0 || IsBuildOrgTree()) // shown when it holds links (GYSWithLB's 评价状态 and 查询), else as src sets it
                tbOrgFilter.Visible = true;
        }

        /// <summary>Loads the model, then the tables the frame's designer names that the module's model lacks.</summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            LoadMissingTables();
        }

        /// <summary>Loads the detail frames the screen holds on its pages (their views follow the module's data).</summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            foreach (GEPSDetailFrame LFrame in GEPSDetailFrame.FramesOf(this))
                if (string.IsNullOrEmpty(LFrame.VisibleExpr)) // frames shown by an expression: their screen loads them
                    LFrame.Active();
        }

        /// <summary>Before a save the detail frames are asked in turn (ACanSave false refuses it; a bill frame asks its
        /// own pages).</summary>
        protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            base.OnBeforeSave(AArguments, ref ACanSave);
            if (!(this is GEPSBillFrame))
                foreach (GEPSDetailFrame LFrame in GEPSDetailFrame.FramesOf(this))
                    if (ACanSave)
                        LFrame.BeforeSave(AArguments, ref ACanSave);
        }

        protected override void OnAfterSave(IGEPSArguments AResponseArguments)
        {
            base.OnAfterSave(AResponseArguments);
            if (!(this is GEPSBillFrame))
                GEPSDetailFrame.FramesOf(this).ForEach(f => f.AfterSave(AResponseArguments));
        }

        /// <summary>Detaches what OnAfterLoadData attached, with the detail frames' triggers.</summary>
        protected override void OnDetachTriggers()
        {
            base.OnDetachTriggers();
            foreach (GEPSDetailFrame LFrame in GEPSDetailFrame.FramesOf(this))
                LFrame.Deactive();
        }

        /// <summary>Loads (again) the tables of the frame's main table name and designer tables that the module's model
        /// lacked on the first load, then lets the data sources show them.</summary>
        private void LoadMissingTables()
        {
            IGSPModel LModel = smModule.ModelIntf;
            List<string> LNames = new List<string>();
            string LMain = GetMainTableName();
            if (!string.IsNullOrEmpty(LMain))
                LNames.Add(LMain);
            CollectTableNames(this, LNames);
            foreach (string LName in LNames)
                if (LModel.FindTable(LName) == null && GEPSServiceAgent.Server.Schema.Find(LName) != null && !FExtraTables.Contains(LName))
                    FExtraTables.Add(LName);
            if (FExtraTables.Count == 0)
                return;
            foreach (string LName in FExtraTables)
                GEPSServiceAgent.LoadTable(LModel, LName, null, null);
            GSPDataEvents.Notify(smModule);
            foreach (GSPComponent LComponent in GSPComponent.OwnedBy(this))
            {
                GSPDataSource LSource = LComponent as GSPDataSource;
                if (LSource != null && LSource.Actived)
                    LSource.Active();
            }
        }

        /// <summary>Names of the tables on dbModule that AOwner's components and its child controls' components name.</summary>
        private void CollectTableNames(Control AOwner, List<string> ANames)
        {
            foreach (GSPComponent LComponent in GSPComponent.OwnedBy(AOwner))
            {
                GSPTable LTable = LComponent as GSPTable;
                if (LTable != null && !(LTable is GSPView) && LTable.Database == dbModule && !string.IsNullOrEmpty(LTable.TableName))
                    ANames.Add(LTable.TableName);
            }
            foreach (Control LChild in AOwner.Controls)
                if (!(LChild is GEPSFrame))
                    CollectTableNames(LChild, ANames);
        }

        private string ReadDeploy(string AFieldName)
        {
            return ModuleRecord != null && ModuleRecord.FindField(AFieldName) != null ? ModuleRecord.GetAsString(AFieldName) : "";
        }
    }

    /// <summary>A module screen made of the pages its settings name (DetailPages/DetailPage, see
    /// GEPSDetailFrame.CreateDetailPages), one tab each, like the pages GEPSJGCSSZFrame makes in code.</summary>
    [Core.GEPSTypeRegister(Core.GEPSType.TCommonChildFrame, Key = "TGEPSModulePagesFrame")]
    public class GEPSModulePagesFrame : GEPSModuleFrame
    {
        private readonly Braletor.GEPS.Controls.GEPSTabControl pcMain = new Braletor.GEPS.Controls.GEPSTabControl { Dock = DockStyle.Fill };

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Controls.Add(pcMain);
            pcMain.BringToFront();
            GEPSDetailFrame.CreateDetailPages(this, pcMain);
        }
    }
}
