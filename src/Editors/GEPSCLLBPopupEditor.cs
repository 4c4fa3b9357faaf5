/*
 * Popup editor for choosing several material categories with check boxes. The category id comes
 * from the value that was set, or from the current bill's CLLBID field when that value counts as a
 * null key. CreateFrame hands the type, id and check settings to the frame. One Execute overload
 * copies the checked rows into the view through a mapping string, and the other passes them to a
 * callback.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSCLLBPopupEditor", "多选材料类别弹出编辑器", GEPSType.Editor)]
    public class GEPSCLLBPopupEditor : GEPSModuleGridMultiCheckBoxEditor
    {
        /// <summary>
        /// Id that was set explicitly; the CLLBID getter uses it only when it is not a null key
        /// value.
        /// </summary>
        private int _cllbid;

        /// <summary>
        /// Category type value, passed unchanged to the frame, which uses it as a bit mask filter.
        /// </summary>
        public int CLLBLX { get; set; }

        /// <summary>
        /// Virtual, so subclasses can change where the id comes from.
        /// </summary>
        public virtual int CLLBID
        {
            get
            {
                if (GEPSClientUtils.IsFKValueNull(this._cllbid))
                {
                    // Falls back to the CLLBID field of the current bill record. BillRecord is
                    // null when the module is not a bill module.
                    return GEPSClientUtils.TryGetFKValue(this.BillRecord, "CLLBID");
                }
                return this._cllbid;
            }
            set
            {
                this._cllbid = value;
            }
        }

        /// <summary>
        /// Gives the data record of the current bill only when the module implements
        /// IGEPSBillModule, and null in every other case.
        /// </summary>
        protected IGSPRecord BillRecord
        {
            get
            {
                IGEPSBillModule iGEPSBillModule = base.Module as IGEPSBillModule;
                IGSPRecord dataRecord;
                if (iGEPSBillModule != null)
                {
                    dataRecord = iGEPSBillModule.CurrentBill.DataRecord;
                }
                else
                {
                    dataRecord = null;
                }
                return dataRecord;
            }
        }

        protected override GSPUserControl CreateFrame()
        {
            // Reading CLLBID here applies the bill-record fallback at the moment the frame is
            // built.
            return new GEPSCLLBPopupFrame
            {
                Editor = this,
                CheckFieldName = base.CheckFieldName,
                AutoCheckDetail = base.AutoCheckDetail,
                CLLBLX = this.CLLBLX,
                CLLBID = this.CLLBID
            };
        }


        /// <summary>
        /// Copies the checked rows into modifyView through mappingFields. CLLBID defaults to -1,
        /// and the frame adds no id filter for values that are not positive.
        /// </summary>
        public static bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, int CLLBLX, bool autoCheckDetail, string mappingFields, IGSPView modifyView, int CLLBID = -1)
        {
            bool result;
            using (GEPSCLLBPopupEditor item = GEPSEditor.CreateEditor<GEPSCLLBPopupEditor>(module, editorHost))
            {
                item.ModifyViewEditor = modifyView;
                // The target view is cleared before selected rows are appended, so earlier content
                // is replaced.
                item.ClearBeforeAppendRecords = true;
                item.MappingFields.AsString = mappingFields;
                item.CLLBLX = CLLBLX;
                item.CLLBID = CLLBID;
                // Column name used for the check boxes; both overloads use the same one.
                item.CheckFieldName = "Selected";
                item.AutoCheckDetail = autoCheckDetail;
                result = item.Activate();
            }
            return result;
        }
        /// <summary>
        /// 弹出编辑器
        /// </summary>
        /// <param name="module"></param>
        /// <param name="editorHost"></param>
        /// <param name="CLLBLX">材料类别类型 2、8、9 </param>
        /// <param name="autoCheckDetail">是否自动添加所有明细材料 </param>
        /// <param name="callBack">回调函数CopyRecords</param>
        /// <param name="modifyView">视图</param>
        /// <param name="CLLBID">材料类别外键</param>
        /// <returns></returns>
        public static bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, int CLLBLX, bool autoCheckDetail, GEPSHandleSelectedRecordsProc callBack, IGSPView modifyView, int CLLBID = -1)
        {
            bool result;
            using (GEPSCLLBPopupEditor item = GEPSEditor.CreateEditor<GEPSCLLBPopupEditor>(module, editorHost))
            {
                item.ModifyViewEditor = modifyView;
                item.ClearBeforeAppendRecords = true;
                // Sets the callback where the other overload sets the mapping string.
                item.OnHandleSelectedRecords = callBack;
                item.CLLBLX = CLLBLX;
                item.CLLBID = CLLBID;
                item.CheckFieldName = "Selected";
                item.AutoCheckDetail = autoCheckDetail;
                result = item.Activate();
            }
            return result;
        }

    }
}
