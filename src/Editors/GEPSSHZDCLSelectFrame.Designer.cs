using Braletor.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
namespace Braletor.GEPS.Business.Editors
{
    public class GEPSSHZDCLSelectFrame : GEPSSHCLSelectFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public const string resEditCLZD = "编辑材料字典";

        public GEPSSHZDCLSelectFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SelectDetailFrameMulti.DataTable.TableName = "CL_CLZD";
            SelectDetailFrameMulti.AllowDuplicate = true;

            GEPSDBUtils.AddFilterParameter(smModule, "GGXH", "@FilterFrame.dsFilter.GGXH");
            GEPSDBUtils.AddFilterParameter(smModule, "CLBM", "@FilterFrame.dsFilter.CLBM");
            GEPSDBUtils.AddFilterParameter(smModule, "CLMC", "@FilterFrame.dsFilter.CLMC");
            GEPSDBUtils.AddFilterParameter(smModule, "CLLBLX", "@FilterFrame.dsFilter.CLLBLX", Braletor.GSP.Core.GEPDataType.ftInteger);
            GEPSDBUtils.AddFilterParameter(smModule, "HTID", "@FilterFrame.dsFilter.HTID", Braletor.GSP.Core.GEPDataType.ftInteger);
            GEPSDBUtils.AddFilterParameter(smModule, "HTRQ", "@FilterFrame.dsFilter.HTRQ", Braletor.GSP.Core.GEPDataType.ftDate);
        }

        protected override void OnInit()
        {
            base.OnInit();
            BasicFilterRecord.SetAsInteger("CLLBLX", GEPSModelTypes.CL_CLLBZD_LX_SH);

        }

        protected override void OnEdit()
        {
            base.OnEdit();

            GEPSModuleUtils.PopupModule("MODULE.CLZD", resEditCLZD, this.Module.ModuleContext, false);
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcQuery)).BeginInit();
            this.pcQuery.SuspendLayout();
            this.tsQuery.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // smRemoteData
            // 
            this.smRemoteData.ModuleCode = "EDITOR.SHCLZD.MULTI";
            // 
            // btnEdit
            // 
            this.btnEdit.Text = "编辑材料字典";
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            // 
            // btnOk
            // 
            this.alModule.SetAction(this.btnOk, this.acOK);
            // 
            // btnFilter
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            // 
            // smModule
            // 
            this.smModule.ModuleCode = "EDITOR.SHCLZD.MULTI";
            // 
            // GEPSSHZDCLSelectFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "EDITOR.SHCLZD.MULTI";
            this.ModuleCode = "EDITOR.SHCLZD.MULTI";
            this.Name = "GEPSSHZDCLSelectFrame";
            this.panel1.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcQuery)).EndInit();
            this.pcQuery.ResumeLayout(false);
            this.tsQuery.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
