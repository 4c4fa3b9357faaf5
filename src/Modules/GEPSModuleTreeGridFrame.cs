/*
 * Turns a grid frame into a tree editor: OnLoadData takes the key and parent fields from the
 * table's schema, and the update handlers enable each action from the current row's position in
 * dsData.RowNodes. Rights come from CanAdd, CanModify and HasDeleteRight. Delete stays off for a
 * row that has children.
 */
using System;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules
{
    /// <summary>A module grid frame over a tree table (key and parent field from the table's schema): insert child,
    /// level up/down, move up/down, expand/collapse.</summary>
    public partial class GEPSModuleTreeGridFrame : GEPSModuleGridFrame
    {
        public GEPSModuleTreeGridFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public access to the protected ModuleSubModelID and CanAdd, for callers outside the
        /// frame.
        /// </summary>
        public string GetSubModelID(string AName)
        {
            return ModuleSubModelID(AName);
        }

        public bool HasAddRight()
        {
            return CanAdd();
        }

        /// <summary>
        /// A child needs a current record to hang under, so the add right alone is not enough.
        /// </summary>
        protected virtual bool CanAddChild()
        {
            return CanAdd() && dsData.CurrentRecord != null;
        }

        /// <summary>
        /// Level counts from 1 at the top, so only a row nested under a parent (level 2 or deeper)
        /// can move up a level.
        /// </summary>
        protected virtual bool CanLevelUp()
        {
            return CanModify() && dsData.CurrentRecord != null && CurrentLevel() > 1;
        }

        /// <summary>
        /// A row can only go down a level when a row comes before it that can become its parent, so
        /// row 0 never can.
        /// </summary>
        protected virtual bool CanLevelDown()
        {
            return CanModify() && dsData.CurrentRecord != null && dsData.IndexOf(dsData.CurrentRecord) > 0;
        }

        private int CurrentLevel()
        {
            int LRow = dsData.IndexOf(dsData.CurrentRecord);
            // A record not found in the view (index -1) gives level 0; otherwise the node's
            // zero-based Level plus one, so a top row gives 1.
            return LRow < 0 ? 0 : dsData.RowNodes[LRow].Level + 1;
        }

        protected virtual void acInsert_Updating(object ASender, EventArgs AArgs)
        {
        }

        /// <summary>
        /// Passes the work to acDeleteUpdate, which subclasses can override.
        /// </summary>
        protected virtual void acDelete_Updating(object ASender, EventArgs AArgs)
        {
            acDeleteUpdate(ASender, AArgs);
        }

        /// <summary>Delete needs the delete right and a record without children.</summary>
        protected virtual void acDeleteUpdate(object ASender, EventArgs AArgs)
        {
            IGSPRecord LRecord = dsData.CurrentRecord;
            acDelete.Enabled = acDelete.EnableState && HasDeleteRight() && LRecord != null && CurrentIsLeaf();
        }

        private bool CurrentIsLeaf()
        {
            int LRow = dsData.IndexOf(dsData.CurrentRecord);
            // Children follow their parent directly in RowNodes, so the row is a leaf when it is
            // not found, is the last row, or the next row's parent is another row. For example,
            // with row 1 a child of row 0, RowNodes[1].ParentRowIndex is 0, so row 0 is no leaf.
            return LRow < 0 || LRow + 1 >= dsData.RowNodes.Count || dsData.RowNodes[LRow + 1].ParentRowIndex != LRow;
        }

        protected virtual void acInsertChildUpdate(object ASender, EventArgs AArgs)
        {
            acInsertChild.Enabled = acInsertChild.EnableState && CanAddChild();
        }

        protected virtual void acLevelUpUpdate(object ASender, EventArgs AArgs)
        {
            acLevelUp.Enabled = acLevelUp.EnableState && CanLevelUp();
        }

        protected virtual void acLevelDownUpdate(object ASender, EventArgs AArgs)
        {
            acLevelDown.Enabled = acLevelDown.EnableState && CanLevelDown();
        }

        protected override void AddDefaultLinks()
        {
            tbModule.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkInsert, c1CommandLinkInsertChild, c1CommandLinkDelete,
                c1CommandLinkLevelUp, c1CommandLinkLevelDown, c1CommandLinkMoveUp, c1CommandLinkMoveDown, tbnUndo, tbnRedo, tbnSave,
                tbnCancel, tbnRefresh, c1btnExpandAll, c1btnCollapseAll, c1CommandLinkImportExcel, c1CommandLinkExportExcel, tbnClose });
            // The popup menu is filled only while it is empty, so calling this again does not add
            // its links twice.
            if (c1pmGrid.CommandLinks.Count == 0)
                c1pmGrid.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkGridInsert, c1CommandLinkGridInsertChild, c1CommandLinkGridDelete,
                    c1CommandLinkGridLevelUp, c1CommandLinkGridLevelDown, c1CommandLinkGridMoveUp, c1CommandLinkGridMoveDown, c1CommandLinkSave,
                    c1CommandLinkCancel });
        }

        /// <summary>Shows the table as a tree by its key and parent fields.</summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            IGSPTable LTable = string.IsNullOrEmpty(tblData.TableName) ? null : smModule.ModelIntf.FindTable(tblData.TableName);
            // Keys that are already set on vpiData are kept. Only a tree table whose view has no
            // parent field yet gets the schema's fields, and dsData is rebuilt so the view takes
            // them.
            if (LTable != null && !string.IsNullOrEmpty(LTable.TableSchema.ParentKey) && string.IsNullOrEmpty(vpiData.ParentKeyFieldName))
            {
                vpiData.PrimaryKeyFieldName = LTable.TableSchema.PrimaryKey;
                vpiData.ParentKeyFieldName = LTable.TableSchema.ParentKey;
                dsData.Rebuild();
            }
            // Runs on every load, so after a reload the tree opens again to the default level.
            ggData.ExpandAll(TreeOrGridOpenParameter.IDefaultLevel);
        }
    }
}
