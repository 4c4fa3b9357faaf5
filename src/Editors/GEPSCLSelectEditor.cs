/*
 * Pops up a material selection frame and appends the chosen records into a view of the current
 * document. Each static Execute overload creates the editor through CreateEditor, fills its
 * material code, category type, category id and duplicate flag, attaches the target view, and sets
 * either mapping fields or a selection callback. It returns the editor's Activated state, and the
 * using block disposes the editor. OnInitialize sets the defaults that Execute then overwrites.
 * When no category id is given, CLLBID falls back to the bill record's own CLLBID, and OnSaveData
 * passes the bill record and the view's table to GEPSCLHelper after the base save.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 材料选择编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.Instance, Key = "TGEPSCLSelectEditor", DisplayName = "材料选择编辑器")]
    public class GEPSCLSelectEditor : GEPSAppendRecordsEditor
    {
        /// <summary>
        /// Returns the current bill's data record only when the module is a bill module, and null
        /// otherwise; CLLBID and OnSaveData hand this value on to helpers as it is.
        /// </summary>
        protected IGSPRecord BillRecord
        {
            get
            {
                if (this.Module is IGEPSBillModule)
                {
                    IGEPSBillModule bill = this.Module as IGEPSBillModule;
                    IGSPRecord record = bill.CurrentBill.DataRecord;
                    return record;
                }
                return null;
            }
        }

        //材料类别value
        private int _cllblx;
        private int _cllbid;
        /// <summary>
        /// 得到材料类别
        /// </summary>
        public virtual int CLLBID
        {
            get
            {
                // An id stored on the editor wins. When IsFKValueNull reports it as unset, the id
                // is read from the bill record's CLLBID field instead.
                if (GEPSClientUtils.IsFKValueNull(this._cllbid))
                {
                    return GEPSClientUtils.TryGetFKValue(this.BillRecord, "CLLBID");
                }
                else
                {
                    return this._cllbid;
                }
            }
            set
            {
                this._cllbid = value;
            }
        }

        public int CLLBLX
        {
            get { return _cllblx; }
            set { _cllblx = value; }
        }

        //材料编码
        private string _clbm = string.Empty;
        public string CLBM {
            get { return _clbm; }
            set { _clbm = value; }
        }

        private bool allowDuplicate = false;
        public bool AllowDuplicate {
            get { return allowDuplicate; }
            set { allowDuplicate = value; }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The default category type is the sum of four category type constants, the same sum
            // both Execute overloads use when CLLBLX is null, so all three places must be changed
            // together.
            this._cllblx = GEPSModelTypes.CL_CLLBZD_LX_XHCL +
                           GEPSModelTypes.CL_CLLBZD_LX_ZZCL +
                           GEPSModelTypes.CL_CLLBZD_LX_DZYHP +
                           GEPSModelTypes.CL_CLLBZD_LX_JXPJ;
            this._cllbid = -1;
            this.AcceptInput = true;
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();

            //允许重复
            this.allowDuplicate = this.GetConfigBoolVal("AllowDuplicate", false);
        }

        protected override void OnSaveData()
        {
            base.OnSaveData();
            // Runs only when a target view is attached; the bill record passed along may be null
            // outside bill modules.
            if (this.ModifyViewEditor != null)
            {
                GEPSCLHelper.AutoSetMasterCLLBID(this.BillRecord, this.ModifyViewEditor.Table);
            }
        }

        /// <summary>
        /// 自动定位到查询的材料条目
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        protected override bool OnShowEditorForm(GEPSEditorStyle style) {
            bool moved = false;
            // With a material code given, the popup's detail frame is first asked to move onto
            // that material.
            if (!string.IsNullOrEmpty(this._clbm)) {
                GEPSSelectPopupFrame frame = this.Frame as GEPSSelectPopupFrame;
                moved = frame.PopupSelectDetailFrame.AutoMoveIn();
            }

            // Falls back to the base display when no code was given or AutoMoveIn returned false.
            // For example, code "" gives moved = false, so the result is whatever
            // base.OnShowEditorForm returns.
            if (!moved) {
                moved = base.OnShowEditorForm(style);
            }

            return moved;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="module">模块接口</param>
        /// <param name="editorHost">编辑器宿主</param>
        /// <param name="modifyView">修改试图</param>
        /// <param name="mappingFields">映射字段</param>
        /// <param name="CLBM">材料编码，若指定则定位并高亮到该材料条目上</param>
        /// <param name="CLLBLX">材料类别的类型</param>
        /// <param name="CLLBID">材料类别ID</param>
        /// <returns>执行是否成功</returns>
        public static bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, IGSPView modifyView, string mappingFields, string CLBM = "", int? CLLBLX = null, int CLLBID = -1, bool allowDuplicate = false)
        {
            // A null category type becomes the default sum; an explicit 0 is kept as 0.
            if (!CLLBLX.HasValue)
            {
                CLLBLX = GEPSModelTypes.CL_CLLBZD_LX_XHCL +
                           GEPSModelTypes.CL_CLLBZD_LX_ZZCL +
                           GEPSModelTypes.CL_CLLBZD_LX_DZYHP +
                           GEPSModelTypes.CL_CLLBZD_LX_JXPJ;
            }

            // The editor lives only for this call. Fields are written directly, so the CLLBID
            // getter's fallback applies only when CLLBID stays at its -1 default.
            using (GEPSCLSelectEditor editor =
                 GEPSEditor.CreateEditor<GEPSCLSelectEditor>(module, editorHost, ""))
            {
                editor._clbm = CLBM;
                editor._cllblx = CLLBLX.Value;
                editor._cllbid = CLLBID;
                editor.allowDuplicate = allowDuplicate;
                editor.ModifyViewEditor = modifyView;
                editor.MappingFields.AsString = mappingFields;
                // The result is the editor's Activated state, read after all settings are in place
                // and before disposal.
                return editor.Activated;
            }
        }

        //增加回调函数，避免外部对单据实体后续的追加操作
        public static bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, IGSPView modifyView, GEPSHandleSelectedRecordsProc callback, string CLBM = "", int? CLLBLX = null, int CLLBID = -1, bool allowDuplicate = false)
        {
            if (!CLLBLX.HasValue)
            {
                CLLBLX = GEPSModelTypes.CL_CLLBZD_LX_XHCL +
                           GEPSModelTypes.CL_CLLBZD_LX_ZZCL +
                           GEPSModelTypes.CL_CLLBZD_LX_DZYHP +
                           GEPSModelTypes.CL_CLLBZD_LX_JXPJ;
            }

            using (GEPSCLSelectEditor editor = GEPSEditor.CreateEditor<GEPSCLSelectEditor>(module, editorHost, ""))
            {
                editor._clbm = CLBM;
                editor._cllblx = CLLBLX.Value;
                editor._cllbid = CLLBID;
                editor.allowDuplicate = allowDuplicate;
                editor.ModifyViewEditor = modifyView;
                // In place of MappingFields, selected records are handed to the caller's callback.
                editor.OnHandleSelectedRecords = callback;
                return editor.Activated;
            }
        }
    }
}
