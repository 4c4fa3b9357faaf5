/*
 * Provides a single-select popup for picking material purchase settlement documents, plus the
 * editor that hosts it. The static Execute builds an editor, sets its module, host, callback,
 * target view and editor code, returns Activated and disposes the editor on leaving the using
 * block. When the popup initialises, it binds one string filter field and four date filter fields
 * to query parameters.
 */
using System;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors.CLJGTCD
{
    [GEPSTypeRegister(GEPSType.SingleSelectPopupFrame, Key = "TGEPSCLCGJSDJSingleSelectPopupFrame", DisplayName = "")]
    internal class GEPSCLCGJSDJSingleSelectPopupFrame:GEPSSingleSelectPopupFrame
    {
        protected override void OnInit()
        {
            base.OnInit();
            // Each call binds a query parameter to the field of the same name in the filter
            // frame's dsFilter dataset, on top of what base.OnInit has set up.
            GEPSDBUtils.AddFilterParameter(this.smModule, "DJBH", "@FilterFrame.dsFilter.DJBH", GEPDataType.String, true);
            // BZKSRQ/BZJSRQ and JSKSRQ/JSJSRQ form two DateTime pairs, while DJBH above is bound
            // as a String.
            GEPSDBUtils.AddFilterParameter(this.smModule, "BZKSRQ", "@FilterFrame.dsFilter.BZKSRQ", GEPDataType.DateTime, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "BZJSRQ", "@FilterFrame.dsFilter.BZJSRQ", GEPDataType.DateTime, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "JSKSRQ", "@FilterFrame.dsFilter.JSKSRQ", GEPDataType.DateTime, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "JSJSRQ", "@FilterFrame.dsFilter.JSJSRQ", GEPDataType.DateTime, true);
            Caption = "选择单据";
        }
    }

    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSCLCGJSDJSingleSelectEditor", DisplayName = "选择材料采购结算单")]
    public class GEPSCLCGJSDJSingleSelectEditor :GEPSAppendRecordsEditor
    {
        protected override Braletor.GSP.WinForm.GSPUserControl CreateFrame()
        {
            // Unlike the other editors in these files, this frame is not given an Editor reference
            // here.
            return new GEPSCLCGJSDJSingleSelectPopupFrame();
        }

        /// <summary>
        /// 选择材料采购结算单编辑器入口方法
        /// </summary>
        public static bool Execute(Braletor.GEPS.ClientFramework.Core.IGEPSModule AModule, Braletor.GEPS.ClientFramework.Core.IGEPSEditorHost AEditorHost, Braletor.GSP.Core.IGSPView AModifyView, GEPSHandleSelectedRecordsProc ACallback, string AEditorModuleCode)
        {
            // The editor lives only inside this using block, so it is disposed right after
            // Activated has been read and cannot be used by the caller afterwards.
            using (GEPSCLCGJSDJSingleSelectEditor editor = new GEPSCLCGJSDJSingleSelectEditor())
            {
                editor.Module = AModule;
                editor.EditorHost = AEditorHost;
                editor.OnHandleSelectedRecords = ACallback;
                editor.ModifyViewEditor = AModifyView;
                editor.ClearBeforeAppendRecords = false;
                editor.EditorCode = AEditorModuleCode;
                // Every property is assigned before this read, so the result reflects the full
                // configuration passed to Execute.
                return editor.Activated;
            }
        }
    }
}
