using Braletor.GEPS.Controls;
namespace Braletor.GEPS.Business.Modules.XTCSSZ
{
    partial class GEPSXTCSSZ_ZJZFLXSZDetailFrame
    {
        private System.ComponentModel.IContainer components = null;

        private GEPSToolBar gepsToolBar1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        protected internal Braletor.GSP.WinForm.GSPTable tblZJZFLX;
        private Controls.GEPSGrid ggZJZFLX;
        private Data.GEPSDataSource dsZJZFLX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiZJZFLX;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acNew;
        private Braletor.GSP.WinForm.Actions.GSPAction acDelete;
        private Braletor.GSP.WinForm.Actions.GSPMoveDownAction acMoveDown;
        private Braletor.GSP.WinForm.Actions.GSPMoveUpAction acMoveUp;
        private C1.Win.C1Command.C1Command c1CommandNew;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1Command c1CommandMoveDown;
        private C1.Win.C1Command.C1Command c1CommandMoveUp;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkNew;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkMoveUp;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkMoveDown;
        private System.Windows.Forms.Panel pnlZJZFLXGrid;
        private System.Windows.Forms.Panel pnlMessage;
        private System.Windows.Forms.Label lblMessage;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXTCSSZ_ZJZFLXSZDetailFrame));
            this.gepsToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkNew = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNew = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMoveUp = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMoveDown = new C1.Win.C1Command.C1Command();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.tblZJZFLX = new Braletor.GSP.WinForm.GSPTable();
            this.ggZJZFLX = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsZJZFLX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiZJZFLX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acNew = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlZJZFLXGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pnlMessage.SuspendLayout();
            this.pnlZJZFLXGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.AddRange(new Braletor.GSP.WinForm.Actions.Action[] {
            this.acNew,
            this.acDelete,
            this.acMoveDown,
            this.acMoveUp});
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1CommandNew,
            this.c1CommandDelete,
            this.c1CommandMoveDown,
            this.c1CommandMoveUp});
            // 
            // gepsToolBar1
            // 
            this.gepsToolBar1.AccessibleName = "Tool Bar";
            this.gepsToolBar1.AutoSize = false;
            this.gepsToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gepsToolBar1.BackgroundImage")));
            this.gepsToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gepsToolBar1.Border.BottomEdge = false;
            this.gepsToolBar1.Border.LeftEdge = false;
            this.gepsToolBar1.Border.RightEdge = false;
            this.gepsToolBar1.Border.TopEdge = false;
            this.gepsToolBar1.Border.Width = 0;
            this.gepsToolBar1.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.gepsToolBar1.CommandHolder = this.c1chModuleDetail;
            this.gepsToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkNew,
            this.c1CommandLinkDelete,
            this.c1CommandLinkMoveUp,
            this.c1CommandLinkMoveDown,
            this.c1CommandLink1});
            this.gepsToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gepsToolBar1.Location = new System.Drawing.Point(0, 0);
            this.gepsToolBar1.Margin = new System.Windows.Forms.Padding(0);
            this.gepsToolBar1.Movable = false;
            this.gepsToolBar1.Name = "gepsToolBar1";
            this.gepsToolBar1.Size = new System.Drawing.Size(835, 24);
            this.gepsToolBar1.Text = "gepsToolBar1";
            this.gepsToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.gepsToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Silver;
            // 
            // c1CommandLinkNew
            // 
            this.c1CommandLinkNew.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkNew.Command = this.c1CommandNew;
            this.c1CommandLinkNew.OwnerDraw = true;
            // 
            // c1CommandNew
            // 
            this.alModuleDetail.SetAction(this.c1CommandNew, this.acNew);
            this.c1CommandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNew.Image")));
            this.c1CommandNew.Name = "c1CommandNew";
            this.c1CommandNew.Text = "新增";
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkDelete.OwnerDraw = true;
            this.c1CommandLinkDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1CommandLinkMoveUp
            // 
            this.c1CommandLinkMoveUp.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkMoveUp.Command = this.c1CommandMoveUp;
            this.c1CommandLinkMoveUp.OwnerDraw = true;
            this.c1CommandLinkMoveUp.SortOrder = 2;
            // 
            // c1CommandMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            this.c1CommandMoveUp.Name = "c1CommandMoveUp";
            this.c1CommandMoveUp.Text = "上移";
            // 
            // c1CommandLinkMoveDown
            // 
            this.c1CommandLinkMoveDown.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkMoveDown.Command = this.c1CommandMoveDown;
            this.c1CommandLinkMoveDown.OwnerDraw = true;
            this.c1CommandLinkMoveDown.SortOrder = 3;
            // 
            // c1CommandMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            this.c1CommandMoveDown.Name = "c1CommandMoveDown";
            this.c1CommandMoveDown.Text = "下移";
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.OwnerDraw = true;
            this.c1CommandLink1.SortOrder = 4;
            this.c1CommandLink1.Text = "New Command";
            // 
            // tblZJZFLX
            // 
            this.tblZJZFLX.Database = null;
            this.tblZJZFLX.Name = "tblBillDetail";
            this.tblZJZFLX.Owner = this;
            this.tblZJZFLX.TableName = "System_ZJZFLXOption";
            // 
            // ggZJZFLX
            // 
            this.ggZJZFLX.ConfigPath = "Module.XTCSSZ";
            this.ggZJZFLX.DataSource = this.dsZJZFLX;
            this.ggZJZFLX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZJZFLX.EnableExpr = null;
            this.ggZJZFLX.ExtendObject = null;
            this.ggZJZFLX.GridName = null;
            this.ggZJZFLX.imageList = null;
            this.ggZJZFLX.InLoadRowState = false;
            this.ggZJZFLX.Location = new System.Drawing.Point(0, 0);
            this.ggZJZFLX.Name = "ggZJZFLX";
            this.ggZJZFLX.Owner = this;
            this.ggZJZFLX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggZJZFLX.PersistentValue = "ZJZFLXSZ.gsf";
            this.ggZJZFLX.ReadonlyExpr = null;
            this.ggZJZFLX.Size = new System.Drawing.Size(835, 424);
            this.ggZJZFLX.TabIndex = 1;
            this.ggZJZFLX.Text = "gepsGrid1";
            this.ggZJZFLX.VisibleExpr = null;
            // 
            // dsZJZFLX
            // 
            this.dsZJZFLX.Name = "dsZJZFLX";
            this.dsZJZFLX.Owner = this;
            this.dsZJZFLX.ViewProviders.AddRange(new Braletor.GSP.WinForm.GSPViewProviderItem[] {
            this.vpiZJZFLX});
            // 
            // vpiZJZFLX
            // 
            this.vpiZJZFLX.Filter = "";
            this.vpiZJZFLX.ForeignKeyFieldName = "";
            this.vpiZJZFLX.MasterPrimaryKeyFieldName = "";
            this.vpiZJZFLX.Name = "vpiZJZFLX";
            this.vpiZJZFLX.Owner = this.dsZJZFLX.ViewProviders;
            this.vpiZJZFLX.ParentKeyFieldName = "";
            this.vpiZJZFLX.PrimaryKeyFieldName = "";
            this.vpiZJZFLX.ViewProvider = this.tblZJZFLX;
            // 
            // acNew
            // 
            this.acNew.DataSource = this.dsZJZFLX;
            this.acNew.EnableExpr = null;
            this.acNew.Image = ((System.Drawing.Image)(resources.GetObject("acNew.Image")));
            this.acNew.ImageIndex = 6;
            this.acNew.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Append;
            this.acNew.Name = "acNew";
            this.acNew.OrderFieldName = "_SeqNo";
            this.acNew.Owner = this;
            this.acNew.Text = "新增";
            this.acNew.ToolTipText = "新增支付类型";
            this.acNew.ViewProvider = this.tblZJZFLX;
            this.acNew.VisibleExpr = null;
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = null;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.ToolTipText = "删除支付类型";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsZJZFLX;
            this.acMoveDown.EnableExpr = null;
            this.acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = "_SeqNo";
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "下移";
            this.acMoveDown.VisibleExpr = null;
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsZJZFLX;
            this.acMoveUp.EnableExpr = null;
            this.acMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acMoveUp.Image")));
            this.acMoveUp.ImageIndex = 50;
            this.acMoveUp.Name = "acMoveUp";
            this.acMoveUp.OrderFieldName = "_SeqNo";
            this.acMoveUp.Owner = this;
            this.acMoveUp.Text = "上移";
            this.acMoveUp.VisibleExpr = null;
            // 
            // pnlMessage
            // 
            this.pnlMessage.Controls.Add(this.lblMessage);
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMessage.Location = new System.Drawing.Point(0, 448);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.Size = new System.Drawing.Size(835, 31);
            this.pnlMessage.TabIndex = 3;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(835, 31);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "此参数设置应用于资金计划支付明细类型和付款申请单的付款类型!";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlZJZFLXGrid
            // 
            this.pnlZJZFLXGrid.Controls.Add(this.ggZJZFLX);
            this.pnlZJZFLXGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlZJZFLXGrid.Location = new System.Drawing.Point(0, 24);
            this.pnlZJZFLXGrid.Name = "pnlZJZFLXGrid";
            this.pnlZJZFLXGrid.Size = new System.Drawing.Size(835, 424);
            this.pnlZJZFLXGrid.TabIndex = 4;
            // 
            // GEPSXTCSSZ_ZJZFLXSZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlZJZFLXGrid);
            this.Controls.Add(this.pnlMessage);
            this.Controls.Add(this.gepsToolBar1);
            this.Name = "GEPSXTCSSZ_ZJZFLXSZDetailFrame";
            this.Size = new System.Drawing.Size(835, 479);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pnlMessage.ResumeLayout(false);
            this.pnlZJZFLXGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
