/*
 * Popup for picking several records at once, built on the single-select popup. It swaps in a
 * multi-select detail frame and narrows the query with a CurOrgID filter parameter taken from the
 * constructor argument. It adds two toolbar commands, each bound through a GSPAction to OnPicking.
 * OnPicking sets or clears the _Selected flag on every row of the detail frame's JD_RW table while
 * the model's events are paused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    ///  施工部位检索弹出多选窗体
    /// </summary>
    public class GEPSSGBWMultiSelectPopupFrame : GEPSSGBWSingleSelectPopupFrame
    {
        /// <summary>
        /// Organization ID given to the constructor, read by OnInit to build the CurOrgID filter
        /// parameter.
        /// </summary>
        private int FCurrentOrgID;
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1Command c1CommandSelectAll;
        private C1.Win.C1Command.C1Command c1CommandDeSelectAll;
        private GSPAction acSelectAll;
        private GSPAction acDeSelectAll;
        private C1.Win.C1Command.C1CommandLink c1btnSelectAll;
        private C1.Win.C1Command.C1CommandLink c1btnDeSelectAll;

        /// <summary>
        /// 初始化一个GEPSSGBWMultiSelectPopupFrame的实例
        /// </summary>
        /// <param name="ACurrentOrgID">默认的组织机构的ID</param>
        public GEPSSGBWMultiSelectPopupFrame(int ACurrentOrgID)
        {
            InitializeComponent();
            FCurrentOrgID = ACurrentOrgID;
        }

        /// <summary>
        /// 全部取消选择
        /// </summary>
        public void acDeSelectAllExecute(Object sender, EventArgs e)
        {
            // Clears _Selected on every JD_RW row; acSelectAllExecute below does the reverse with
            // true.
            OnPicking(false);
        }

        /// <summary>
        /// 全部选定
        /// </summary>
        public void acSelectAllExecute(Object sender, EventArgs e)
        {
            OnPicking(true);
        }

        /// <summary>
        /// 展示选择的窗体
        /// </summary>
        /// <returns>展示选择的窗体</returns>
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            // SGBWMultiSelectDetailFrame casts PopupSelectDetailFrame to
            // GEPSMultiSelectDetailFrame, so the frame used here has to be of that type for the
            // cast to succeed.
            return new GEPSSGBWMultiSelectDetailFrame();
        }

        /// <summary>
        /// 检索条件载入后的事件
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
        }

        /// <summary>
        /// 初始化检索参数
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            // The ID travels as text tagged as an integer, so an ID of 15 becomes "15" with
            // dtInteger.
            GEPSDBUtils.AddFilterParameter(smModule, "CurOrgID", FCurrentOrgID.ToString(), GEPDataType.dtInteger);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            SGBWMultiSelectDetailFrame.QueryResultOnly = true;
        }

        /// <summary>
        /// 将选择的多条记录设置为指定状态
        /// </summary>
        /// <param name="APicking"></param>
        private void OnPicking(bool APicking)
        {
            IGSPModel TempModel = SGBWMultiSelectDetailFrame.BizModel.ModelIntf;
            // Pausing events around the loop keeps each SetAsBoolean call from raising its own
            // model event; EndPauseEvents below closes the pair.
            TempModel.BeginPauseEvents();
            IGSPTable TempTable = TempModel.TableByName("JD_RW", "");
            // An empty JD_RW table leaves the loop with nothing to do, and the pause and resume
            // still run.
            for (int i = 0; i < TempTable.RecordCount; i++)
            {
                TempTable.GetRecords(i).SetAsBoolean("_Selected", APicking);
            }
            TempModel.EndPauseEvents();
        }

        /// <summary>
        /// 多项选择显示框
        /// </summary>
        public GEPSMultiSelectDetailFrame SGBWMultiSelectDetailFrame
        {
            get
            {
                // Throws InvalidCastException if the popup's detail frame is not a
                // GEPSMultiSelectDetailFrame.
                return ((GEPSMultiSelectDetailFrame)this.PopupSelectDetailFrame);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose and only when it was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSGBWMultiSelectPopupFrame));
            this.c1CommandSelectAll = new C1.Win.C1Command.C1Command();
            this.c1CommandDeSelectAll = new C1.Win.C1Command.C1Command();
            this.acSelectAll = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDeSelectAll = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnSelectAll = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDeSelectAll = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockFilter)).BeginInit();
            this.c1CommandDockFilter.SuspendLayout();
            this.c1ToolBarFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderFilter)).BeginInit();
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
            // c1CommandDockFilter
            // 
            this.c1CommandDockFilter.Size = new System.Drawing.Size(800, 24);
            // 
            // c1ToolBarFilter
            // 
            this.c1ToolBarFilter.Border.BottomEdge = false;
            this.c1ToolBarFilter.Border.LeftEdge = false;
            this.c1ToolBarFilter.Border.RightEdge = false;
            this.c1ToolBarFilter.Border.TopEdge = false;
            this.c1ToolBarFilter.Border.Width = 0;
            this.c1ToolBarFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CLRWLX,
            this.c1CLRWMC,
            this.c1CommandLinkLocate,
            this.c1btnSelectAll,
            this.c1btnDeSelectAll});
            // 
            // c1CommandHolderFilter
            // 
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandControlRWLX);
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandControlRWMC);
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandLocate);
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandSelectAll);
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandDeSelectAll);
            // 
            // tbxcombiFilter
            // 
            this.tbxcombiFilter.TabStop = false;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandLocate, this.acLocate);
            // 
            // c1CommandLocate
            // 
            this.c1CommandLocate.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLocate.Image")));
            this.c1CommandLocate.ImageIndex = -1;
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
            this.pcQuery.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.Header.Options.UseForeColor = true;
            this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcQuery.SelectedTabPage = this.tsQuery;
            this.tsQuery.Size = new System.Drawing.Size(0, 0);
            this.pnlQuery.Size = new System.Drawing.Size(0, 0);
            this.panel2.Location = new System.Drawing.Point(0, -38);
            this.panel2.Size = new System.Drawing.Size(0, 38);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            this.btnFilter.Location = new System.Drawing.Point(-93, 8);
            // 
            // pnlSelectDetailFrame
            // 
            this.pnlSelectDetailFrame.Size = new System.Drawing.Size(800, 482);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(0, 24);
            this.spStrech.Size = new System.Drawing.Size(800, 482);
            // 
            // FilterFrame
            // 
            this.FilterFrame.Size = new System.Drawing.Size(0, 0);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acSelectAll);
            this.alModule.Actions.Add(this.acDeSelectAll);
            this.alModule.SetAction(this.c1CommandSelectAll, this.acSelectAll);
            // 
            // c1CommandSelectAll
            // 
            this.c1CommandSelectAll.ImageIndex = 32;
            this.c1CommandSelectAll.Name = "c1CommandSelectAll";
            this.c1CommandSelectAll.Text = "全选";
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandDeSelectAll, this.acDeSelectAll);
            // 
            // c1CommandDeSelectAll
            // 
            this.c1CommandDeSelectAll.ImageIndex = 33;
            this.c1CommandDeSelectAll.Name = "c1CommandDeSelectAll";
            this.c1CommandDeSelectAll.Text = "全不选";
            // 
            // acSelectAll
            // 
            this.acSelectAll.EnableExpr = null;
            this.acSelectAll.Name = "acSelectAll";
            this.acSelectAll.Owner = this;
            this.acSelectAll.Text = "全选";
            this.acSelectAll.VisibleExpr = null;
            this.acSelectAll.Executing += new System.EventHandler(this.acSelectAllExecute);
            // 
            // acDeSelectAll
            // 
            this.acDeSelectAll.EnableExpr = null;
            this.acDeSelectAll.Name = "acDeSelectAll";
            this.acDeSelectAll.Owner = this;
            this.acDeSelectAll.Text = "全不选";
            this.acDeSelectAll.VisibleExpr = null;
            this.acDeSelectAll.Executing += new System.EventHandler(this.acDeSelectAllExecute);
            // 
            // c1btnSelectAll
            // 
            this.c1btnSelectAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectAll.Command = this.c1CommandSelectAll;
            this.c1btnSelectAll.OwnerDraw = true;
            this.c1btnSelectAll.SortOrder = 3;
            // 
            // c1btnDeSelectAll
            // 
            this.c1btnDeSelectAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDeSelectAll.Command = this.c1CommandDeSelectAll;
            this.c1btnDeSelectAll.OwnerDraw = true;
            this.c1btnDeSelectAll.SortOrder = 4;
            // 
            // GEPSSGBWMultiSelectPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSSGBWMultiSelectPopupFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockFilter)).EndInit();
            this.c1CommandDockFilter.ResumeLayout(false);
            this.c1ToolBarFilter.ResumeLayout(false);
            this.c1ToolBarFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderFilter)).EndInit();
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

    }
}
