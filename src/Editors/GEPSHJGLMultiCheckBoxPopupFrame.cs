/*
 * Registers a multi-check popup sheet window under the key TGEPSHJGLMultiCheckBoxPopupFrame. Its
 * constructor binds module KZCS.MULTI to a table named Result. Its focus field is Name.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegisterAttribute(GEPSType.PopUpSheetWindow, Key = "TGEPSHJGLMultiCheckBoxPopupFrame", DisplayName = "控制措施多选弹出窗体")]
    public class GEPSHJGLMultiCheckBoxPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private System.ComponentModel.IContainer components = null;

        #region 构建
        public GEPSHJGLMultiCheckBoxPopupFrame()
        {
            
            InitializeComponent();
            // Assigned after InitializeComponent, so these module and table values are the ones in
            // effect.
            this.ModuleCode = "KZCS.MULTI";
            this.tblData.TableName = "Result";
        }
        #endregion

        #region 重载覆盖窗体焦点
        /// <summary>
        /// 获取焦点字段
        /// </summary>
        /// <returns></returns>
        protected override string FocusFieldName()
        {
            // Must match a column of the Result table for focusing to find a field.
            return "Name";
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
