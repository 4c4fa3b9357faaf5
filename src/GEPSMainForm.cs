/*
 * Builds the main window and opens modules in it. The constructor lays out a module tree on the
 * left, a splitter, a tabbed workspace filling the rest and a status strip with the user and
 * organisation names, then fills the tree from the session's module deploy table. FillModules puts
 * each module under one node per area. It skips rows whose Kind is "Editor" and those whose
 * register row has Visible false. Double-click or Enter on a module node passes the node's Code
 * tag to OpenModule. OpenModule brings forward an existing tab whose Tag holds that code, or
 * creates the module and adds it as a new page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business
{
    /// <summary>
    /// The main window: the modules of the module list (the session's deploy table) grouped by their area on the
    /// left, but those whose row of the module register (table Module, by Code) is not Visible; the opened modules as
    /// pages of the workspace on the right.
    /// </summary>
    public class GEPSMainForm : Form
    {
        private readonly GEPSSession FSession;
        private readonly TreeView FModuleTree = new TreeView();
        private readonly TabControl FWorkspace = new TabControl();
        private readonly StatusStrip FStatus = new StatusStrip();

        public GEPSMainForm(GEPSSession ASession)
        {
            FSession = ASession;
            Text = "GEPS";
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            FModuleTree.Dock = DockStyle.Left;
            FModuleTree.Width = 260;
            FModuleTree.HideSelection = false;
            // Area nodes carry no Tag, so OpenNode ignores a double-click or Enter on them and
            // only module nodes open.
            FModuleTree.NodeMouseDoubleClick += (ASender, AE) => OpenNode(AE.Node);
            FModuleTree.KeyDown += (ASender, AE) => { if (AE.KeyCode == Keys.Enter) OpenNode(FModuleTree.SelectedNode); };
            FWorkspace.Dock = DockStyle.Fill;
            // OrgName gives "" when the session has no organisation table or no row with that ID,
            // leaving just the user name.
            FStatus.Items.Add(string.Format("{0}  {1}", ASession.UserName, OrgName(ASession.OrgID)));
            // Docking runs from the last-added control backwards. So the status strip takes the
            // bottom first, then the tree and the splitter take the left, and the workspace fills
            // what is left.
            Controls.Add(FWorkspace);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(FModuleTree);
            Controls.Add(FStatus);
            FillModules();
        }

        /// <summary>The workspace's pages, one an opened module.</summary>
        public TabControl Workspace
        {
            get { return FWorkspace; }
        }

        private string OrgName(int AOrgID)
        {
            IGSPRecord LOrg = FSession.OrgTable == null ? null : FSession.OrgTable.FindByID(AOrgID);
            return LOrg == null ? "" : LOrg.GetAsString("Name");
        }

        private void FillModules()
        {
            // Areas are matched ignoring case, so "Sales" and "sales" share one node, captioned
            // with whichever spelling came first.
            Dictionary<string, TreeNode> LAreas = new Dictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);
            IGSPTable LModules = FSession.ModuleDeployTable;
            // The module register is loaded into a fresh memory model on each call, only to look
            // up each module's Visible flag.
            IGSPTable LRegister = GEPSServiceAgent.LoadTable(new GSPMemModel(), "Module", null, null);
            FModuleTree.BeginUpdate();
            for (int i = 0; i < LModules.RecordCount; i++)
            {
                IGSPRecord LModule = LModules.GetRecords(i);
                // LRow is null for a code missing from the register; such modules stay in the
                // tree, since only a present row with Visible false hides one.
                IGSPRecord LRow = LRegister.Locate("Code", LModule.GetAsString("Code"));
                // The && binds tighter than the ||, so this reads: Kind is "Editor", or (a
                // register row exists and it is not Visible).
                if (LModule.GetAsString("Kind") == "Editor" || LRow != null && !LRow.GetAsBoolean("Visible"))
                    continue;
                string LArea = LModule.GetAsString("Area");
                TreeNode LAreaNode;
                if (!LAreas.TryGetValue(LArea, out LAreaNode))
                    LAreas[LArea] = LAreaNode = FModuleTree.Nodes.Add(LArea);
                // The node text is "Name (Code)", e.g. Name "Orders" with Code "SO1" shows "Orders
                // (SO1)". The Tag keeps the bare code for OpenModule.
                TreeNode LNode = LAreaNode.Nodes.Add(string.Format("{0} ({1})", LModule.GetAsString("Name"), LModule.GetAsString("Code")));
                LNode.Tag = LModule.GetAsString("Code");
            }
            FModuleTree.EndUpdate();
        }

        private void OpenNode(TreeNode ANode)
        {
            if (ANode != null && ANode.Tag is string)
                OpenModule((string)ANode.Tag);
        }

        /// <summary>
        /// Opens the module with the given code in the workspace (or shows its page when it is open already).
        /// </summary>
        public Control OpenModule(string AModuleCode)
        {
            // Codes are compared ignoring case, so opening "so1" while "SO1" is open shows the
            // existing page instead of a second one.
            foreach (TabPage LPage in FWorkspace.TabPages)
            {
                if (string.Equals((string)LPage.Tag, AModuleCode, StringComparison.OrdinalIgnoreCase))
                {
                    FWorkspace.SelectedTab = LPage;
                    // This returns the frame added to the page at creation, or null if the page
                    // has lost its controls.
                    return LPage.Controls.Count > 0 ? LPage.Controls[0] : null;
                }
            }
            Control LFrame;
            // The finally block puts the cursor back even when module creation throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                LFrame = GEPSModuleUtils.CreateModuleByModuleCode(null, AModuleCode, new GEPSModuleContext(FSession.OrgID), true) as Control;
            }
            catch (Exception E)
            {
                // On a creation error the message is shown, null is returned and no page is added.
                MsgBox.ErrorDlg(E.Message);
                return null;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // A result that is not a Control (the as-cast gives null) adds no page.
            if (LFrame == null)
                return null;
            IGSPRecord LModule = FSession.ModuleDeployTable.Locate("Code", AModuleCode);
            // The caption is the module's Name from the deploy table, or the bare code when that
            // table has no row for it.
            TabPage LNewPage = new TabPage(LModule == null ? AModuleCode : LModule.GetAsString("Name"));
            LNewPage.Tag = AModuleCode;
            LFrame.Dock = DockStyle.Fill;
            LNewPage.Controls.Add(LFrame);
            FWorkspace.TabPages.Add(LNewPage);
            FWorkspace.SelectedTab = LNewPage;
            return LFrame;
        }
    }
}
