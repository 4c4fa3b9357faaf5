/*
 * An editor for picking one SGBW with an Edit-style box, so text can be typed as well as picked.
 * OnInitialize turns off typing when the organisation's OrgOption row has SGBWBZFS equal to 1.
 * OnInit maps the edited field to RWID when no mapping exists. Opening the popup in module
 * MODULE.JSFH is refused until the XMORGID config value is non-zero. Typed text is stored on the
 * field as it is, and every other mapped target field is set to null.
 */
using System;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.Common;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    // [GEPS的模块登记编辑器]
    [GEPSTypeRegister(GEPSType.Select, Key = "TGEPSSGBWSingleSelectPopupEditor", DisplayName = "单选施工部位")]
    public class GEPSSGBWSingleSelectPopupEditor : GEPSModifyFieldEditor
    {
        #region 方法

        protected override GEPSEditorStyle GetEditorStyle()
        {
            return GEPSEditorStyle.Edit;
        }

        // [初始化]
        protected override void OnInitialize()
        {
            base.OnInitialize();
            IGSPTable table = EditModel.ModelIntf.TableByName("OrgOption", "");
            // If the organisation has no OrgOption row, AcceptInput keeps its previous value.
            IGSPRecord rec = table.Locate("OrgID",Module.ModuleContext.OrgID);
            if (rec != null)
            {
                AcceptInput = (rec.GetAsInteger("SGBWBZFS") == 1) ? false : true;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInit()
        {
            // The mapping is added only when a mapping collection exists and is empty, so
            // configured mappings are left unchanged.
            if (EditField != null && MappingFields != null && MappingFields.Count == 0)
                MappingFields.Add(EditField.FieldName, "RWID", false, false, false);
        }

        protected override bool OnShowEditorForm(GEPSEditorStyle style)
        {
            bool result = false;
            if (((IGEPSFrame)this.Module).ModuleCode == "MODULE.JSFH")
            {
                // An XMORGID of 0 shows a prompt and returns false, so the popup is not opened.
                int xmOrgID = this.GetConfigIntVal("XMORGID");
                if (xmOrgID == 0)
                {
                    MsgBox.PromptDlg("请先选择项目名称");
                    result = false;
                }
                else
                {
                    result = base.OnShowEditorForm(style);
                }
            }
            else
            {
                result = base.OnShowEditorForm(style);
            }

            return result;

        }    

        // 创建编辑框架
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSSGBWSingleSelectPopupFrame()
            {
                Editor = this
            };
        }    

        /// <summary>
        /// 输入文本时处理
        /// </summary>
        protected override bool HandleInput(IGSPField field, string text)
        {
            // Null or empty text goes to the base handling, and nothing is cleared here.
            if (string.IsNullOrEmpty(text))
                return base.HandleInput(field, text);
           
            for (int i = 0; i < MappingFields.Count; i++)
            {
                string mappingFld = MappingFields[i].TargetFieldName;
                // A target starting with "~" is a path, and only the part after its last dot is
                // used: "~ABC.MC" becomes "MC". A "~" target with no dot stays unchanged, because
                // LastIndexOf returns -1 and Substring(0) keeps the whole string.
                if (mappingFld.StartsWith("~"))
                    mappingFld = mappingFld.Substring(mappingFld.LastIndexOf('.') + 1);
                // Every mapped target other than the edited field is set to null, so linked values
                // such as RWID do not stay paired with free text.
                if (!GrandStrUtils.SameText(mappingFld, field.FieldName, true))
                    field.Record.SetIsNull(mappingFld, true);
            }
            field.AsString = text;
            return true;
        }

        #endregion
    }
}
