using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>Base of the custom document bills (inspection and photo records): a bill frame whose bills are
    /// documents with attachments; the attachment page is always shown.</summary>
    public class GEPSZDYWDDJFrame : GEPSBillFrame, IGSPVariableScope
    {
        /// <summary>Document bills always have their attachment page.</summary>
        protected override bool NeedFJDetailFrame()
        {
            return true;
        }

        /// <summary>Without a current bill the frame may change what it may add: a bill is made by adding its document
        /// (the attachment page's add), and the rows kept beside the bills (JXZXJC's machines) are saved without one.</summary>
        public override bool CanModify()
        {
            return CurrentBill.IsEmpty ? CanAdd() : base.CanModify();
        }

        /// <summary>A bill made by 新增 gets its document row, as one made by adding its document (GEPSDJFJDetailFrame.OnAdd):
        /// src's bills (JXZHJCZG's 名称) write onto the page's current row.</summary>
        protected override void OnNew()
        {
            base.OnNew();
            GEPSDJFJDetailFrame LPage = FJDetailFrame as GEPSDJFJDetailFrame;
            if (LPage != null)
                LPage.acAdd.Execute();
        }

        /// <summary>The attachment page's 从磁盘增加 (an item of its add menu) adds when the menu may (src gives the menu, e.g.
        /// JXZXJC's 增加检查项, its rule); a document row comes without a name (not 新附件), which src's bills fill from the
        /// header (JXZXJC/JXZHJC's 检查项目 names a row without one).</summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            GEPSDJFJDetailFrame LPage = FJDetailFrame as GEPSDJFJDetailFrame;
            if (LPage != null)
            {
                LPage.acAddFromDisk.EnableExpr = LPage.acAddEmpty.EnableExpr;
                LPage.acAdd.FieldValues.Remove(LPage.gspFieldValueItem2);
            }
        }

        /// <summary>Bills not grouped by kinds are each their own kind: @dsKind (which the attachment pages' rules read)
        /// is the bill list; the grouped frame (GEPSZDYFLWDDJFrame) has its own dsKind.</summary>
        public bool TryGetVariable(string AName, out object AValue)
        {
            AValue = dsBillList;
            return !(this is GEPSZDYFLWDDJFrame) && string.Equals(AName, "dsKind", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
