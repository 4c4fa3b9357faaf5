/*
 * Popup frame for choosing budget materials. The kind tab lists budget records copied from the
 * remote "YS" table, and the detail rows are filtered by the chosen record's YSID. The OK action
 * is hidden and cancel is relabelled as close.
 */
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Business.Editors.CLZJH;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.PopupFrame, Key = "TGEPSYSCLSelectPopupFrame", DisplayName = "选择预算材料弹出窗体")]
    public class GEPSYSCLSelectPopupFrame : GEPSSelectWithKindPopupFrame
    {
        public GEPSYSCLSelectPopupFrame()
        {
            // Tab headers are shown and the kind tab is selected, so the budget list is what
            // appears first.
            pcQuery.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;

            pcQuery.SelectedTabPage = tsKind;
        }
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSYSCLCheckFrame();
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            PopupSelectDetailFrame.DataTable.TableName = "YS_RCJ";
            tsKind.Text = "预算";
            tblKind.TableName = "YS";
            acOK.Visible = false;
            acCancel.Text = "关闭";
        }
        protected override void OnMergeRemoteData()
        {
            base.OnMergeRemoteData();
            smRemoteData.Active();
            tblKind.Active();
            // Clearing before appending keeps repeated merges from stacking duplicate budget rows.
            tblKind.Clear();
            tblKind.TableIntf.AppendFrom(smRemoteData.TableByName("YS", ""));
        }
        protected override string KindFilter
        {
            // Matches each detail row's YSID against the YSID taken from dsKind.
            get { return "YSID = @dsKind.YSID"; }
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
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
            // tsKind
            // 
            this.tsKind.Size = new System.Drawing.Size(236, 479);
            // 
            // pnlKind
            // 
            this.pnlKind.Size = new System.Drawing.Size(236, 479);
            // 
            // ggKind
            // 
            this.ggKind.Size = new System.Drawing.Size(236, 456);
            // 
            // gtbKind
            // 
            this.gtbKind.Border.BottomEdge = false;
            this.gtbKind.Border.LeftEdge = false;
            this.gtbKind.Border.RightEdge = false;
            this.gtbKind.Border.TopEdge = false;
            this.gtbKind.Border.Width = 0;
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            this.btnCancel.Text = "关闭";
            // 
            // btnOk
            // 
            this.alModule.SetAction(this.btnOk, this.acOK);
            this.btnOk.Visible = false;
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
            // GEPSYSCLSelectPopupFrame
            // 
            this.Name = "GEPSYSCLSelectPopupFrame";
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
