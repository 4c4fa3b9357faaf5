using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.GEPSForm;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Data
{
    /// <summary>A list frame with a filter side (mbPanel1): the organisation tree of the list (GetFilterOrgDataTable,
    /// with the number of rows under each organisation) and the filter frame (FilterFrame, whose values the module's
    /// model reads as @FilterFrame.dsFilter.X). Picking a tree node sets FilterOrgID and the list shows the rows that
    /// GetOrgTreeFilterExpr lets through; the filter button (acFilter) loads the list again.</summary>
    public partial class GEPSFilterListMasterFrame : GEPSListMasterFrame
    {
        private bool FFillingTree;
        private string FListFilter; // the list's own filter (a subclass designer's vpiList.Filter), kept under the organisation's

        public GEPSFilterListMasterFrame()
        {
            InitializeComponent();
        }

        /// <summary>The toolbar of the organisation filter.</summary>
        public Braletor.GEPS.Controls.GEPSToolBar OrgFilterToolbar
        {
            get { return tbOrgFilter; }
        }

        /// <summary>The toolbar of the filter (shown when ShowFilterToolbar).</summary>
        public Braletor.GEPS.Controls.GEPSToolBar ToolbarControl
        {
            get { return tbFilter; }
        }

        /// <summary>Rows per organisation (OrgID, OrgPID, CountNum) for the filter tree; null: the organisations
        /// under the module's organisation.</summary>
        protected virtual IGSPTable GetFilterOrgDataTable()
        {
            return null;
        }

        /// <summary>Filter of the list for the chosen organisation (@dsModule.FilterOrgID, -1: all; FilterIncludeChild): by
        /// default the rows the organisation compiles (BZJGID of the list table), with FilterIncludeChild those under it too.</summary>
        protected virtual string GetOrgTreeFilterExpr()
        {
            return tblList.TableIntf == null || tblList.TableIntf.TableSchema.FindFieldSchema("BZJGID") == null ? "" : "(@dsModule.FilterOrgID = -1) or "
                + "(BZJGID = @dsModule.FilterOrgID) or @dsModule.FilterIncludeChild and IsChildRecord(~BZJGID.OrgPID, @dsModule.FilterOrgID)";
        }

        /// <summary>Shows the filter toolbar (tbFilter) with the filter button.</summary>
        protected virtual bool ShowFilterToolbar()
        {
            return false;
        }

        /// <summary>Joins the filter button (btnFilter) to the filter action.</summary>
        public void AddFilterButton()
        {
            if (btnFilter.Command == null)
                btnFilter.Command = c1CommandFilter;
        }

        /// <summary>Takes AOrgID (-1: all) as the filter organisation: selects its tree node and filters the list.</summary>
        public void ChangeFilterOrgCurNode(int AOrgID)
        {
            TreeNode LNode = FindNode(tvFilterOrg.Nodes, AOrgID);
            if (LNode != null && tvFilterOrg.SelectedNode != LNode)
            {
                FFillingTree = true;
                tvFilterOrg.SelectedNode = LNode;
                FFillingTree = false;
            }
            if (ModuleState != null)
            {
                SetModuleStateValue("FilterOrgID", AOrgID);
                SetModuleStateValue("FilterIncludeChild", chkIncludeChild.Checked);
            }
            ApplyOrgFilter();
        }

        private void ApplyOrgFilter()
        {
            if (FListFilter == null)
                FListFilter = vpiList.Filter ?? "";
            string LFilter = GEPSUtils.MergeAndStr(FListFilter, GetOrgTreeFilterExpr());
            if (vpiList.Filter != LFilter)
                vpiList.Filter = LFilter;
            if (dsList.Actived)
                dsList.Rebuild();
        }

        private static TreeNode FindNode(TreeNodeCollection ANodes, int AOrgID)
        {
            foreach (TreeNode LNode in ANodes)
            {
                if (LNode.Tag is int && (int)LNode.Tag == AOrgID)
                    return LNode;
                TreeNode LFound = FindNode(LNode.Nodes, AOrgID);
                if (LFound != null)
                    return LFound;
            }
            return null;
        }

        /// <summary>Fills the filter tree: "全部" (-1), then the organisations with their row counts.</summary>
        protected void BuildFilterOrgTree()
        {
            FFillingTree = true;
            tvFilterOrg.BeginUpdate();
            try
            {
                tvFilterOrg.Nodes.Clear();
                TreeNode LAll = tvFilterOrg.Nodes.Add("全部");
                LAll.Tag = -1;
                IGSPTable LOrgs = GetFilterOrgDataTable();
                IGSPTable LNames = FrameworkAuthorization.GetCurrentSession().OrgTable;
                int LCount = LOrgs != null ? LOrgs.RecordCount : LNames.RecordCount;
                for (int i = 0; i < LCount; i++)
                {
                    IGSPRecord LRecord = LOrgs != null ? LOrgs[i] : LNames[i];
                    int LOrgID = LRecord.GetAsInteger("OrgID");
                    if (LOrgs == null && ModuleContext != null && LOrgID != ModuleContext.OrgID && !IsUnder(LNames, LOrgID, ModuleContext.OrgID))
                        continue;
                    IGSPRecord LOrg = LNames.Locate("OrgID", LOrgID);
                    string LText = LOrg != null ? LOrg.GetAsString("Name") : Convert.ToString(LOrgID);
                    if (LOrgs != null && LRecord.FindField("CountNum") != null)
                        LText += string.Format(" ({0})", LRecord.GetAsInteger("CountNum"));
                    int LOrgPID = LRecord.GetIsNull("OrgPID") ? 0 : LRecord.GetAsInteger("OrgPID");
                    IGSPRecord LParent = LNames.Locate("OrgID", LOrgPID);
                    // a project's 项目部 (Type 5) is passed over: the project hangs under the unit above it, as src flattens the tree
                    if (LParent != null && LParent.GetAsInteger("Type") == GEPSModelTypes.Org_PROJDEPART && !LParent.GetIsNull("OrgPID"))
                        LOrgPID = LParent.GetAsInteger("OrgPID");
                    AddOrgNode(LAll, LText, LOrgID, LOrgPID);
                }
                LAll.ExpandAll();
                object LCurrent = ModuleState == null ? null : GetModuleStateValue("FilterOrgID");
                tvFilterOrg.SelectedNode = FindNode(tvFilterOrg.Nodes, LCurrent is int ? (int)LCurrent : -1); // none: an organisation without a node (no rows)
            }
            finally
            {
                tvFilterOrg.EndUpdate();
                FFillingTree = false;
            }
        }

        /// <summary>Adds the node under its parent's node when that is there already, else under ARoot (parents
        /// added later take their children over).</summary>
        private static void AddOrgNode(TreeNode ARoot, string AText, int AOrgID, int AOrgPID)
        {
            TreeNode LParent = FindNode(ARoot.Nodes, AOrgPID) ?? ARoot;
            TreeNode LNode = new TreeNode(AText) { Tag = AOrgID, Name = Convert.ToString(AOrgPID) };
            foreach (TreeNode LOrphan in new System.Collections.ArrayList(ARoot.Nodes))
                if (LOrphan.Name == Convert.ToString(AOrgID))
                {
                    ARoot.Nodes.Remove(LOrphan);
                    LNode.Nodes.Add(LOrphan);
                }
            LParent.Nodes.Add(LNode);
        }

        private static bool IsUnder(IGSPTable AOrgs, int AOrgID, int AAncestorID)
        {
            for (IGSPRecord LOrg = AOrgs.Locate("OrgID", AOrgID); LOrg != null && !LOrg.GetIsNull("OrgPID");)
            {
                int LParent = LOrg.GetAsInteger("OrgPID");
                if (LParent == AAncestorID)
                    return true;
                LOrg = AOrgs.Locate("OrgID", LParent);
            }
            return false;
        }

        protected override void OnInit()
        {
            base.OnInit();
            if (c1SideToolBar.CommandLinks.Count == 0)
                c1CommandDock1.Visible = false;
            FilterFrame.Init();
            AddFilterButton();
        }

        protected override void OnLoadData()
        {
            FilterFrame.Active();
            base.OnLoadData();
            tbFilter.Visible = ShowFilterToolbar();
            if (tbFilter.Visible && !tbFilter.CommandLinks.Contains(btnFilter))
                tbFilter.CommandLinks.Add(btnFilter);
        }

        protected override void OnAfterLoadData()
        {
            BuildFilterOrgTree();
            object LOrgID = GetModuleStateValue("FilterOrgID");
            ChangeFilterOrgCurNode(LOrgID is int ? (int)LOrgID : -1);
            base.OnAfterLoadData();
        }

        protected override void OnDetachTriggers()
        {
            FilterFrame.Done();
            base.OnDetachTriggers();
        }

        private void tvFilterOrg_AfterSelect(object ASender, TreeViewEventArgs AArgs)
        {
            if (!FFillingTree && AArgs.Node != null && AArgs.Node.Tag is int)
                ChangeFilterOrgCurNode((int)AArgs.Node.Tag);
        }

        private void chkIncludeChild_CheckedChanged(object ASender, EventArgs AArgs)
        {
            if (Actived && tvFilterOrg.SelectedNode != null)
                ChangeFilterOrgCurNode((int)tvFilterOrg.SelectedNode.Tag);
        }

        private void acFilter_Executing(object ASender, EventArgs AArgs)
        {
            FilterFrame.EndEdit();
            Rebuild();
        }

        private void c1Commandbtn_MB_Click(object ASender, C1.Win.C1Command.ClickEventArgs AArgs)
        {
            mbPanel1.Visible = !mbPanel1.Visible;
        }
    }
}
