/*
 * Builds the multi-check popup frame and hands it this editor, the check field name, the
 * CanDefault flag and the LBMC text. When LBMC is set, both the editor and the frame get the
 * caption "选择" followed by LBMC. When CanDefault is on, the frame also receives the edit field's
 * current string, which it uses to pre-check rows.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Business.Editors.HTFL;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 合同分类编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSHTFLMultiCheckBoxEditor", DisplayName = "合同分类多选编辑器")]
    public class GEPSHTFLMultiCheckBoxEditor : GEPSModuleGridMultiCheckBoxModifyEditor
    {
        /// <summary>
        /// 类别内容
        /// </summary>
        public string LBMC { get; set; }
        /// <summary>
        /// 是否默认
        /// </summary>
        public bool CanDefault { get; set; }

        protected override GSPUserControl CreateFrame()
        {
            var items = new GEPSHTFLMultiCheckBoxPopupFrame();
            items.Editor = this;
            items.CheckFieldName = CheckFieldName;
            if (!string.IsNullOrEmpty(LBMC))
            {
                items.LBMC = LBMC;
                Caption = string.Format("选择{0}", LBMC);
            }
            items.CanDefault = CanDefault;
            items.EditorFieldValue = GetValue();
            return items;
        }
        /// <summary>
        /// 获取值
        /// </summary>
        /// <returns></returns>
        private string GetValue()
        {
            // Without CanDefault the frame gets an empty value, so no row is pre-checked from the
            // field.
            if (!CanDefault) return string.Empty;
            return EditField.AsString;
        }
    }
}
