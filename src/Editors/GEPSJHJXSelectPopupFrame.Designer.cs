namespace Braletor.GEPS.Business.Editors
{
    partial class GEPSJHJXSelectPopupFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Braletor.GSP.WinForm.GSPDBParam filterGGXHParam = new Braletor.GSP.WinForm.GSPDBParam();
            Braletor.GSP.WinForm.GSPDBParam filterJXBMParam = new Braletor.GSP.WinForm.GSPDBParam();
            Braletor.GSP.WinForm.GSPDBParam filterJXMCParam = new Braletor.GSP.WinForm.GSPDBParam();
            Braletor.GSP.WinForm.GSPDBParam GEPSJXLBFilterDetailFrameParam = new Braletor.GSP.WinForm.GSPDBParam();
            GEPSJXLBFilterDetailFrame = new Braletor.GEPS.Business.Filters.GEPSJXLBFilterDetailFrame();
            this.tsKind.SuspendLayout();
            this.pnlKind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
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
            // gtbKind
            // 
            this.gtbKind.Border.BottomEdge = false;
            this.gtbKind.Border.LeftEdge = false;
            this.gtbKind.Border.RightEdge = false;
            this.gtbKind.Border.TopEdge = false;
            this.gtbKind.Border.Width = 0;
            // 
            // tblKind
            // 
            this.tblKind.TableName = "JXJH";
            // 
            // alModule
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            this.alModule.SetAction(this.btnOk, this.acOK);
            // 
            // pcQuery
            // 
            this.pcQuery.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcQuery.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcQuery.SelectedTabPage = this.tsKind;
            // 
            // pnlQuery
            // 
            this.pnlQuery.Controls.Add(GEPSJXLBFilterDetailFrame);
            this.pnlQuery.Controls.SetChildIndex(GEPSJXLBFilterDetailFrame, 0);
            this.pnlQuery.Controls.SetChildIndex(this.FilterFrame, 0);
            // 
            // btnFilter
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            // 
            // FilterFrame
            // 
            this.FilterFrame.Size = new System.Drawing.Size(236, 209);
            // 
            // filterGGXHParam
            // 
            filterGGXHParam.Code = "GGXH";
            filterGGXHParam.GEPDataType = Braletor.GSP.Core.GEPDataType.String;
            filterGGXHParam.Value = "@FilterFrame.dsFilter.GGXH";
            // 
            // filterJXBMParam
            // 
            filterJXBMParam.Code = "JXBM";
            filterJXBMParam.GEPDataType = Braletor.GSP.Core.GEPDataType.String;
            filterJXBMParam.Value = "@FilterFrame.dsFilter.JXBM";
            // 
            // filterJXMCParam
            // 
            filterJXMCParam.Code = "JXMC";
            filterJXMCParam.GEPDataType = Braletor.GSP.Core.GEPDataType.String;
            filterJXMCParam.Value = "@FilterFrame.dsFilter.JXMC";
            // 
            // GEPSJXLBFilterDetailFrameParam
            // 
            GEPSJXLBFilterDetailFrameParam.Code = "JXLBIDs";
            GEPSJXLBFilterDetailFrameParam.GEPDataType = Braletor.GSP.Core.GEPDataType.Array;
            GEPSJXLBFilterDetailFrameParam.Value = "@GEPSJXLBFilterDetailFrame.dsSelectJXLBs.JXLBID[]";
            // 
            // smModule
            // 
            this.smModule.Parameters.Add(filterGGXHParam);
            this.smModule.Parameters.Add(filterJXBMParam);
            this.smModule.Parameters.Add(filterJXMCParam);
            this.smModule.Parameters.Add(GEPSJXLBFilterDetailFrameParam);
            // 
            // GEPSJXLBFilterDetailFrame
            // 
            GEPSJXLBFilterDetailFrame.Caption = null;
            GEPSJXLBFilterDetailFrame.ConfigPath = "Filter.JXLB";
            GEPSJXLBFilterDetailFrame.Dock = System.Windows.Forms.DockStyle.Bottom;
            GEPSJXLBFilterDetailFrame.Enabled = false;
            GEPSJXLBFilterDetailFrame.Location = new System.Drawing.Point(0, 209);
            GEPSJXLBFilterDetailFrame.Name = "GEPSJXLBFilterDetailFrame";
            GEPSJXLBFilterDetailFrame.Owner = this;
            GEPSJXLBFilterDetailFrame.Size = new System.Drawing.Size(236, 231);
            GEPSJXLBFilterDetailFrame.TabIndex = 4;
            // 
            // GEPSJHJXSelectPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJHJXSelectPopupFrame";
            this.tsKind.ResumeLayout(false);
            this.pnlKind.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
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

        private Braletor.GEPS.Business.Filters.GEPSJXLBFilterDetailFrame GEPSJXLBFilterDetailFrame;
    }
}
