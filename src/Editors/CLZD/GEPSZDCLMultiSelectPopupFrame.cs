/*
 * Multi-select variant of the dictionary material popup, adding only designer setup to the
 * inherited frame. It puts expand-all and collapse links on the gtbKind toolbar and makes that
 * toolbar visible. It binds the toolbar commands and buttons to module actions and styles the
 * query tab headers. Filtering, editing and selection come from the base frame.
 */
using System.Collections.Generic;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Modules.ZD;

namespace Braletor.GEPS.Business.Editors.CLZD
{
    [GEPSTypeRegister(GEPSType.Popup, Key = "TGEPSZDCLMultiSelectPopupFrame", DisplayName = "字典材料多选二级窗体")]
    public class GEPSZDCLMultiSelectPopupFrame : GEPSZDCLSelectPopupFrame
    {
        public GEPSZDCLMultiSelectPopupFrame()
        {
            InitializeComponent();
        }

        #region Auto generated code

        private System.ComponentModel.IContainer components;
        protected internal C1.Win.C1Command.C1CommandLink c1btnExpandAll;
        protected internal C1.Win.C1Command.C1CommandLink c1btnCollapse;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inherited controls are suspended before this configuration and resumed after it, so
        /// layout runs once over the combined setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1btnExpandAll = new C1.Win.C1Command.C1CommandLink();
            this.c1btnCollapse = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockDetail)).BeginInit();
            this.c1CommandDockDetail.SuspendLayout();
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
            // c1ToolBarDetail
            // 
            this.c1ToolBarDetail.Border.BottomEdge = false;
            this.c1ToolBarDetail.Border.LeftEdge = false;
            this.c1ToolBarDetail.Border.RightEdge = false;
            this.c1ToolBarDetail.Border.TopEdge = false;
            this.c1ToolBarDetail.Border.Width = 0;
            this.c1ToolBarDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
			{
				this.c1CommandLinkExpandAll,
				this.c1CommandLinkCollapseAll});
            // 
            // c1CommandHolder1
            // 
            this.alModule.SetAction(this.c1CommandExpandAll2, this.acExpandAll);
            this.alModule.SetAction(this.c1CommandCollapse, this.acCollapseAll);
            // 
            // ggKind
            // 
            this.ggKind.Location = new System.Drawing.Point(0, 23);
            this.ggKind.Size = new System.Drawing.Size(236, 431);
            // 
            // gtbKind
            // 
            this.gtbKind.Border.BottomEdge = false;
            this.gtbKind.Border.LeftEdge = false;
            this.gtbKind.Border.RightEdge = false;
            this.gtbKind.Border.TopEdge = false;
            this.gtbKind.Border.Width = 0;
            this.gtbKind.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{this.c1btnExpandAll, this.c1btnCollapse});
            this.gtbKind.Visible = true;
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll2);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapse);
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            this.alModule.SetAction(this.btnOk, this.acOK);
            // 
            // pcQuery
            // 
            this.pcQuery.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcQuery.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcQuery.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.Header.Options.UseForeColor = true;
            this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcQuery.SelectedTabPage = this.tsKind;
            // 
            // btnFilter
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            // 
            // c1btnExpandAll
            // 
            this.c1btnExpandAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnExpandAll.Command = this.c1CommandExpandAll2;
            this.c1btnExpandAll.Text = "全部展开";
            // 
            // c1btnCollapse
            // 
            this.c1btnCollapse.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnCollapse.Command = this.c1CommandCollapse;
            this.c1btnCollapse.SortOrder = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZDCLMultiSelectPopupFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockDetail)).EndInit();
            this.c1CommandDockDetail.ResumeLayout(false);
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

    }
}
