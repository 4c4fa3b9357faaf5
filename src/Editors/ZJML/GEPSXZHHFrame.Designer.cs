using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Editors.ZJML
{
    public class GEPSXZHHFrame : GEPSModuleGridPopupFrame
    {
        private IContainer components;

        public GEPSXZHHFrame()
        {
            InitializeComponent();
        }

        public GEPSXZHHFrame(GSPUserControl AOwner, GEPSEditor AEditor) : this()
        {
            this.Owner = AOwner;
            this.Editor = AEditor;
        }

        private void ggData_DoubleClick(object sender, EventArgs e)
        {
            this.AcOKPopup.Execute();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            base.ModuleCode = "Editor.XZHH";            
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.Caption = "选择盒号";
            this.dbModule.Model = ((IGEPSFrame)this.Editor.Module).BizModel;
            IGSPRecord EditRecord = (this.Editor as GEPSModifyFieldEditor).EditRecord;
            this.VpiDataPopup.Filter = string.Format("(ZLDJID={0})and(ZLLX={1})", EditRecord.GetAsInteger("ZLDJID"),
                                                     EditRecord.GetAsInteger("ZLLX"));
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGrid.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // ggData
            // 
            this.ggData.DoubleClick += new System.EventHandler(this.ggData_DoubleClick);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.btnCancel, this.AcCancelPopup);
            this.alModule.SetAction(this.btnOK, this.AcOKPopup);
            // 
            // TblDataPopup
            // 
            this.TblDataPopup.TableName = "JG_ZLZJ_HH";
            // 
            // GEPSXZHHFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXZHHFrame";
            this.panelGrid.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
