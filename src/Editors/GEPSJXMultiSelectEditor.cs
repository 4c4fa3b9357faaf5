/*
 * Multi-select popup editor that appends records. When a JXBM or GLBH value has been set, it first
 * tries to fill the selection automatically through the detail frame. It opens the normal editor
 * form only if that attempt does not succeed. It also turns input on so the search-condition
 * buttons work.
 */
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Editors
{
    //材价编辑器-人材机多选
    [GEPSTypeRegister("TGEPSJXMultiSelectEditor", GEPSType.PopupEditor)]
    public class GEPSJXMultiSelectEditor : GEPSAppendRecordsEditor
    {
        protected string FJXBM;
        protected string FGLBH;

        /// <summary>
        /// Gives the current bill's data record only when the owning module is an IGEPSBillModule.
        /// In any other module it returns null.
        /// </summary>
        protected IGSPRecord BillRecord
        {
            get
            {
                IGEPSBillModule billModule = this.Module as IGEPSBillModule;
                if (billModule != null)
                {
                    return billModule.CurrentBill.DataRecord;
                }
                else
                {
                    return null;
                }
            }
        }

        public string JXBM
        {
            set { FJXBM = value; }
            get { return FJXBM; }
        }

        public string GLBH
        {
            set { FGLBH = value; }
            get { return FGLBH; }
        }
        protected override bool OnShowEditorForm(GEPSEditorStyle AStyle)
        {
            bool result = false;
            // The auto-move is tried if either code is non-empty. Example: JXBM "" and GLBH null
            // skip it and go straight to the base form; AutoMoveIn returning false also falls back
            // to the base form.
            if (!string.IsNullOrEmpty(FJXBM) || !string.IsNullOrEmpty(FGLBH))
            {
                result = (this.Frame as GEPSSelectPopupFrame).PopupSelectDetailFrame.AutoMoveIn();
            }
            if (result == false)
            {
                result = base.OnShowEditorForm(AStyle);
            }
            return result;
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            //多选默认为可输入, 否则点检索条件的按键后，动作不执行。
            this.AcceptInput = true;
        }
    }
}
