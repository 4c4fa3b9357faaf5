/*
 * Adds five tree actions over dsBillDetail to a bill grid detail page: add a child, level up,
 * level down, move up and move down. Each action is wrapped in a command whose link is appended to
 * DefaultLinks, and all five share one enabling expression. Subclasses get an OnDispose hook that
 * runs during explicit disposal.
 */
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Common
{
    /// <summary>Bill detail page whose rows form a tree (vpiBillDetail.PrimaryKeyFieldName/ParentKeyFieldName, set by
    /// the subclass): besides add and delete, a child row can be added and rows moved up, down, a level up or down.</summary>
    public class GEPSBillTreeGridDetailFrame : GEPSBillGridDetailFrame
    {
        public GSPInsertAction acAddChild;
        public GSPLevelUpAction acLevelUp;
        public GSPLevelDownAction acLevelDown;
        public GSPMoveUpAction acMoveUp;
        public GSPMoveDownAction acMoveDown;
        public C1Command c1CommandAddChild, c1CommandLevelUp, c1CommandLevelDown, c1CommandMoveUp, c1CommandMoveDown;
        public C1CommandLink c1CommandLinkAddChild, c1btnLevelUp, c1btnLevelDown, c1btnMoveUp, c1btnMoveDown, c1btnAdd, c1btnDelete;

        public GEPSBillTreeGridDetailFrame()
        {
            // Every tree action works on the current detail row, so each one needs the module to
            // allow changes and dsBillDetail to have a current row.
            const string CEnable = "@dsModule.CanModify and not IsNull(@dsBillDetail)";
            // All five actions and their commands are built between BeginInit and EndInit of the
            // detail action list.
            alModuleDetail.BeginInit();
            acAddChild = new GSPInsertAction { Name = "acAddChild", Owner = this, DataSource = dsBillDetail, Kind = GSPInsertKind.Child, Text = "增加下级", ToolTipText = "增加下级", EnableExpr = CEnable };
            // The child insert also uses the base page's gspFieldValueItem1, so a new child row is
            // filled with that value too.
            acAddChild.FieldValues.Add(gspFieldValueItem1);
            acLevelUp = new GSPLevelUpAction { Name = "acLevelUp", Owner = this, DataSource = dsBillDetail, Text = "升级", ToolTipText = "升级", EnableExpr = CEnable };
            acLevelDown = new GSPLevelDownAction { Name = "acLevelDown", Owner = this, DataSource = dsBillDetail, Text = "降级", ToolTipText = "降级", EnableExpr = CEnable };
            acMoveUp = new GSPMoveUpAction { Name = "acMoveUp", Owner = this, DataSource = dsBillDetail, Text = "上移", ToolTipText = "上移", EnableExpr = CEnable };
            acMoveDown = new GSPMoveDownAction { Name = "acMoveDown", Owner = this, DataSource = dsBillDetail, Text = "下移", ToolTipText = "下移", EnableExpr = CEnable };
            // NewCommand hands back both the command and, through out, the link that goes onto the
            // toolbar.
            c1CommandAddChild = NewCommand(alModuleDetail, c1chModuleDetail, acAddChild, out c1CommandLinkAddChild);
            c1CommandLevelUp = NewCommand(alModuleDetail, c1chModuleDetail, acLevelUp, out c1btnLevelUp);
            c1CommandLevelDown = NewCommand(alModuleDetail, c1chModuleDetail, acLevelDown, out c1btnLevelDown);
            c1CommandMoveUp = NewCommand(alModuleDetail, c1chModuleDetail, acMoveUp, out c1btnMoveUp);
            c1CommandMoveDown = NewCommand(alModuleDetail, c1chModuleDetail, acMoveDown, out c1btnMoveDown);
            // These only give the base page's add and delete links a second name. They are not
            // added again to DefaultLinks.
            c1btnAdd = c1CommandLinkAdd;
            c1btnDelete = c1CommandLinkDelete;
            // The five new links come after whatever links DefaultLinks already holds.
            DefaultLinks.AddRange(new C1CommandLink[] { c1CommandLinkAddChild, c1btnLevelUp, c1btnLevelDown, c1btnMoveUp, c1btnMoveDown });
            alModuleDetail.EndInit();
        }

        /// <summary>Last call while the frame is disposed.</summary>
        protected virtual void OnDispose()
        {
        }

        protected override void Dispose(bool ADisposing)
        {
            // OnDispose runs only on explicit disposal and before the base releases its parts, so
            // a subclass can still reach them there.
            if (ADisposing)
                OnDispose();
            base.Dispose(ADisposing);
        }
    }
}
