/*
 * Shows a budget popup whose kind tab lists YS budget rows, narrowed by three checkboxes on the
 * budget type column CBLX, and whose detail frame lists the rows of the selected budget.
 * OnMergeRemoteData refills tblKind from the remote YS table, and the checkboxes rebuild vwKind's
 * filter through SetCBLXfilter. OnFilter then applies either the per-budget KindFilter or the
 * general QueryFilter to the detail view. The OK action is hidden, so the relabelled cancel action
 * is the one left to close the frame.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;


namespace Braletor.GEPS.Business.Editors.CLZJH
{
    public class GEPSCKYSCLFrame : GEPSSelectWithKindPopupFrame
    {
        private string _CBLXfilter;
        private IContainer components;
        private GSPView vwKind;
        private FlowLayoutPanel flpnl;
        private CheckBox ckbSRYS;
        private CheckBox ckbMBZRCB;
        private CheckBox ckbJHCB;

        public GEPSCKYSCLFrame()
        {
            InitializeComponent();
            // Hiding the tab headers and fixing the page on tsKind keeps the user on the budget
            // list, so OnFilter takes the KindFilter branch whenever a budget row is current.
            this.pcQuery.ShowTabHeader = DefaultBoolean.False;
            this.pcQuery.SelectedTabPage = this.tsKind;
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSYSCLCheckFrame();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            PopupSelectDetailFrame.DataTable.TableName = "Result";
            tsKind.Text = "预算";
            tblKind.TableName = "YS";
            acOK.Visible = false;
            acCancel.Text = "关闭";
            // Checking these boxes raises CheckStateChanged, which rebuilds the filter through
            // SetCBLXfilter; the next line then sets an equivalent filter for types 1 and 2
            // directly.
            ckbSRYS.Checked = true;
            ckbMBZRCB.Checked = true;
            vwKind.Filter = "((CBLX=1) or (CBLX=2))";
        }

        protected override void OnMergeRemoteData()
        {
            base.OnMergeRemoteData();
            smRemoteData.Active();
            tblKind.Active();
            // Clearing before appending keeps repeated merges from duplicating budget rows in
            // tblKind.
            tblKind.Clear();
            tblKind.TableIntf.AppendFrom(smRemoteData.TableByName("YS", ""));
        }

        protected override string KindFilter { get { return "(YSID = @dsKind.YSID)"; } }

        protected override void OnFilter()
        {
            if (PopupSelectDetailFrame != null)
            {
                if (pcQuery.SelectedTabPage == tsKind && dsKind.CurrentRecord != null)
                {
                    // The filter is assigned only when it differs, so an identical filter is not
                    // re-applied to the detail view.
                    if (!string.Equals(PopupSelectDetailFrame.DataView.Filter, this.KindFilter)) PopupSelectDetailFrame.DataView.Filter = this.KindFilter;
                }
                else
                {
                    if (!string.Equals(PopupSelectDetailFrame.DataView.Filter, this.QueryFilter)) PopupSelectDetailFrame.DataView.Filter = this.QueryFilter;
                };
            };
        }
        /// <summary>
        /// Maps a checkbox caption to its CBLX condition (1, 2 or 3); any other caption yields
        /// false, so the captions set in InitializeComponent must match these literals exactly.
        /// </summary>
        private string CBLXfilter(string checkItemText)
        {
            if (checkItemText == "收入预算")
            {
                return "(CBLX = 1)";
            }
            else if (checkItemText == "目标责任成本")
            {
                return "(CBLX = 2)";
            }
            else if (checkItemText == "计划成本")
            {
                return "(CBLX = 3)";
            }
            else
                return " false ";
        }

        private void SetCBLXfilter()
        {
            // Builds an OR of the checked types. The first term is (false) when ckbSRYS is
            // unchecked, which keeps the later " or " terms valid. For example, only ckbMBZRCB
            // checked gives "((false) or (CBLX = 2))", and none checked gives "((false))", which
            // hides every budget row.
            vwKind.Filter = null;
            _CBLXfilter = "(";
            if (ckbSRYS.Checked)
            {
                _CBLXfilter += CBLXfilter(ckbSRYS.Text);
            }
            else
                _CBLXfilter += "(false)";
            if (ckbMBZRCB.Checked)
            {
                _CBLXfilter += " or " + CBLXfilter(ckbMBZRCB.Text);
            }
            if (ckbJHCB.Checked)
            {
                _CBLXfilter += " or " + CBLXfilter(ckbJHCB.Text);
            }
            _CBLXfilter += ")";
            vwKind.Filter = _CBLXfilter;
        }

        private void ckbSRYS_CheckStateChanged(object sender, EventArgs e)
        {
            SetCBLXfilter();
        }

        private void ckbMBZRCB_CheckStateChanged(object sender, EventArgs e)
        {
            SetCBLXfilter();
        }

        private void ckbJHCB_CheckStateChanged(object sender, EventArgs e)
        {
            SetCBLXfilter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vwKind = new Braletor.GSP.WinForm.GSPView();
            this.flpnl = new System.Windows.Forms.FlowLayoutPanel();
            this.ckbSRYS = new System.Windows.Forms.CheckBox();
            this.ckbMBZRCB = new System.Windows.Forms.CheckBox();
            this.ckbJHCB = new System.Windows.Forms.CheckBox();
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
            this.flpnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsKind
            // 
            this.tsKind.Size = new System.Drawing.Size(372, 479);
            // 
            // pnlKind
            // 
            this.pnlKind.Controls.Add(this.flpnl);
            this.pnlKind.Size = new System.Drawing.Size(372, 479);
            this.pnlKind.Controls.SetChildIndex(this.gepsSearchControlKind, 0);
            this.pnlKind.Controls.SetChildIndex(this.gtbKind, 0);
            this.pnlKind.Controls.SetChildIndex(this.flpnl, 0);
            this.pnlKind.Controls.SetChildIndex(this.ggKind, 0);
            // 
            // ggKind
            // 
            this.ggKind.Location = new System.Drawing.Point(0, 53);
            this.ggKind.Size = new System.Drawing.Size(372, 401);
            // 
            // gtbKind
            // 
            this.gtbKind.Border.BottomEdge = false;
            this.gtbKind.Border.LeftEdge = false;
            this.gtbKind.Border.RightEdge = false;
            this.gtbKind.Border.TopEdge = false;
            this.gtbKind.Border.Width = 0;
            this.gtbKind.Size = new System.Drawing.Size(372, 23);
            // 
            // gepsSearchControlKind
            // 
            this.gepsSearchControlKind.Size = new System.Drawing.Size(372, 25);
            // 
            // vpiKind
            // 
            this.vpiKind.ViewProvider = this.vwKind;
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(936, 44);
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            this.btnCancel.Location = new System.Drawing.Point(845, 10);
            // 
            // btnOk
            // 
            this.alModule.SetAction(this.btnOk, this.acOK);
            this.btnOk.Location = new System.Drawing.Point(764, 10);
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(376, 506);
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
            this.pcQuery.Size = new System.Drawing.Size(376, 506);
            // 
            // tsQuery
            // 
            this.tsQuery.Size = new System.Drawing.Size(236, 479);
            // 
            // pnlQuery
            // 
            this.pnlQuery.Size = new System.Drawing.Size(236, 441);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 441);
            // 
            // btnFilter
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            // 
            // spStrech
            // 
            this.spStrech.Size = new System.Drawing.Size(936, 506);
            this.spStrech.SplitterPosition = 376;
            // 
            // FilterFrame
            // 
            this.FilterFrame.Size = new System.Drawing.Size(236, 441);
            // 
            // vwKind
            // 
            this.vwKind.Filter = "";
            this.vwKind.Name = "vwKind";
            this.vwKind.Owner = this;
            this.vwKind.Table = this.tblKind;
            // 
            // flpnl
            // 
            this.flpnl.AutoScroll = true;
            this.flpnl.BackColor = System.Drawing.SystemColors.Control;
            this.flpnl.Controls.Add(this.ckbSRYS);
            this.flpnl.Controls.Add(this.ckbMBZRCB);
            this.flpnl.Controls.Add(this.ckbJHCB);
            this.flpnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpnl.Location = new System.Drawing.Point(0, 23);
            this.flpnl.Name = "flpnl";
            this.flpnl.Size = new System.Drawing.Size(372, 30);
            this.flpnl.TabIndex = 3;
            // 
            // ckbSRYS
            // 
            this.ckbSRYS.AutoSize = true;
            this.ckbSRYS.Location = new System.Drawing.Point(3, 3);
            this.ckbSRYS.Name = "ckbSRYS";
            this.ckbSRYS.Size = new System.Drawing.Size(72, 16);
            this.ckbSRYS.TabIndex = 0;
            this.ckbSRYS.Text = "收入预算";
            this.ckbSRYS.UseVisualStyleBackColor = true;
            this.ckbSRYS.CheckStateChanged += new System.EventHandler(this.ckbSRYS_CheckStateChanged);
            // 
            // ckbMBZRCB
            // 
            this.ckbMBZRCB.AutoSize = true;
            this.ckbMBZRCB.Location = new System.Drawing.Point(81, 3);
            this.ckbMBZRCB.Name = "ckbMBZRCB";
            this.ckbMBZRCB.Size = new System.Drawing.Size(96, 16);
            this.ckbMBZRCB.TabIndex = 1;
            this.ckbMBZRCB.Text = "目标责任成本";
            this.ckbMBZRCB.UseVisualStyleBackColor = true;
            this.ckbMBZRCB.CheckStateChanged += new System.EventHandler(this.ckbMBZRCB_CheckStateChanged);
            // 
            // ckbJHCB
            // 
            this.ckbJHCB.AutoSize = true;
            this.ckbJHCB.Location = new System.Drawing.Point(183, 3);
            this.ckbJHCB.Name = "ckbJHCB";
            this.ckbJHCB.Size = new System.Drawing.Size(72, 16);
            this.ckbJHCB.TabIndex = 2;
            this.ckbJHCB.Text = "计划成本";
            this.ckbJHCB.UseVisualStyleBackColor = true;
            this.ckbJHCB.CheckStateChanged += new System.EventHandler(this.ckbJHCB_CheckStateChanged);
            // 
            // GEPSCKYSCLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCKYSCLFrame";
            this.Size = new System.Drawing.Size(936, 550);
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
            this.flpnl.ResumeLayout(false);
            this.flpnl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
