/*
 * Provides a popup filter frame and a multi-select editor that uses it, both registered with the
 * framework under string keys. When the frame initialises, it binds filter-form fields and the
 * module's business type to query parameters on smModule. The editor builds that frame through
 * CreateFrame. The static Execute method configures a fresh editor with the module, host,
 * callback, view and editor code, then returns its Activated value.
 */
using System.Windows.Forms;
using System.Reflection;

using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 选择接收通知单多选组件
    /// </summary>
    [GEPSTypeRegister(GEPSType.AutoFilter, Key = "TGEPSJSTZDXZDJMultiSelectPopupFrame", DisplayName = "")]
    internal class GEPSJSTZDXZDJMultiSelectPopupFrame : GEPSDJMultiSelectPopupFrame
    {       
        protected override void OnInit()
        {
            // The base initialisation runs before any parameters are added, so the registrations
            // below build on the state it prepares.
            base.OnInit();
            // Each call links a parameter name to a field path on the filter frame's dsFilter
            // dataset, typed by the GEPDataType argument; these seven calls differ only in name,
            // path and type.
            GEPSDBUtils.AddFilterParameter(smModule, "DJBH", "@FilterFrame.dsFilter.DJBH", GEPDataType.dtString, true);
            GEPSDBUtils.AddFilterParameter(smModule, "BZR", "@FilterFrame.dsFilter.BZR", GEPDataType.dtString, true);
            GEPSDBUtils.AddFilterParameter(smModule, "BZKSRQ", "@FilterFrame.dsFilter.BZKSRQ", GEPDataType.dtDateTime, true);
            GEPSDBUtils.AddFilterParameter(smModule, "BZJSRQ", "@FilterFrame.dsFilter.BZJSRQ", GEPDataType.dtDateTime, true);
            GEPSDBUtils.AddFilterParameter(smModule, "JSKSRQ", "@FilterFrame.dsFilter.JSKSRQ", GEPDataType.dtDateTime, true);
            GEPSDBUtils.AddFilterParameter(smModule, "JSJSRQ", "@FilterFrame.dsFilter.JSJSRQ", GEPDataType.dtDateTime, true);
            GEPSDBUtils.AddFilterParameter(smModule, "SHBZ", "@FilterFrame.dsFilter.SHBZ", GEPDataType.dtBoolean, true);
            // Unlike the calls above, this passes the module's BizType value itself rather than a
            // filter-field path.
            GEPSDBUtils.AddStringFilterParameter(smModule, "ModuleBizType", Module.BizType, false, true);
            SelectDetailFrameMulti.MoveInMappingFields = "!JSDID;* - [JSDID]";
        }
    }

    /// <summary>
    /// 选择接收通知单多选编辑器
    /// </summary>
    [GEPSTypeRegister("TGEPSJSTZDXZDJMultiSelectEditor", GEPSType.SelectMulti)]
    internal class GEPSJSTZDXZDJMultiSelectEditor : GEPSDJMultiSelectEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            // Overriding frame creation makes this editor show the popup frame above, with its
            // filter parameters.
            GEPSJSTZDXZDJMultiSelectPopupFrame frm = new GEPSJSTZDXZDJMultiSelectPopupFrame();
            return frm;
        }
        public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPView AModifyView,
                GEPSHandleSelectedRecordsProc ACallback, string AEditorModuleCode)
        {
            GEPSJSTZDXZDJMultiSelectEditor editor = new GEPSJSTZDXZDJMultiSelectEditor();
            using (editor)
            {
                editor.Module = AModule;
                editor.EditorHost = AEditorHost;
                editor.OnHandleSelectedRecords = ACallback;
                editor.ModifyViewEditor = AModifyView;
                // With this set to false, appending selected records does not clear records
                // already present.
                editor.ClearBeforeAppendRecords = false;
                editor.EditorCode = AEditorModuleCode;
                // Activated is read inside the using block, so the editor is disposed only after
                // its result is taken; chosen records reach the caller through the callback set
                // above.
                return editor.Activated;
            }
        }
    }
}
