using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    partial class GEPSJGZLZJDetailFrame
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJGZLZJDetailFrame));
            this.ZLDetailFrame = new Braletor.GEPS.Business.Modules.JGZLZJ.GEPSJGZLZJMLZLDetailFrame();
            this.sccDetail = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggAJ = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsAJ = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiAJ = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwAJ = new Braletor.GSP.WinForm.GSPView();
            this.tblAJ = new Braletor.GSP.WinForm.GSPTable();
            this.tdDetail = new Braletor.GEPS.Controls.GEPSToolbarDock();
            this.tbDetail = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CLHint = new C1.Win.C1Command.C1CommandLink();
            this.c1Hint = new C1.Win.C1Command.C1CommandControl();
            this.lblHint = new System.Windows.Forms.Label();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Add = new C1.Win.C1Command.C1Command();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1Delete = new C1.Win.C1Command.C1Command();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1MoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.c1MoveDown = new C1.Win.C1Command.C1Command();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1Select = new C1.Win.C1Command.C1Command();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.acAdd = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.fviBillID = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccDetail)).BeginInit();
            this.sccDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tdDetail)).BeginInit();
            this.tdDetail.SuspendLayout();
            this.tbDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAdd);
            this.alModuleDetail.Actions.Add(this.acDelete);
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acMoveUp);
            this.alModuleDetail.Actions.Add(this.acMoveDown);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1Hint);
            this.c1chModuleDetail.Commands.Add(this.c1Add);
            this.c1chModuleDetail.Commands.Add(this.c1Delete);
            this.c1chModuleDetail.Commands.Add(this.c1Select);
            this.c1chModuleDetail.Commands.Add(this.c1MoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1MoveDown);
            // 
            // ZLDetailFrame
            // 
            this.ZLDetailFrame.Caption = "";
            this.ZLDetailFrame.ConfigPath = null;
            this.ZLDetailFrame.CurrentAJRecord = null;
            this.ZLDetailFrame.Dock = DockStyle.Fill;
            this.ZLDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.ZLDetailFrame.Name = "ZLDetailFrame";
            this.ZLDetailFrame.Owner = this;
            this.ZLDetailFrame.Size = new System.Drawing.Size(956, 276);
            this.ZLDetailFrame.TabIndex = 0;
            // 
            // sccDetail
            // 
            this.sccDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccDetail.Horizontal = false;
            this.sccDetail.Location = new System.Drawing.Point(0, 0);
            this.sccDetail.Name = "sccDetail";
            // 
            // sccDetail.Panel1
            // 
            this.sccDetail.Panel1.Controls.Add(this.ggAJ);
            this.sccDetail.Panel1.Controls.Add(this.tdDetail);
            // 
            // sccDetail.Panel2
            // 
            this.sccDetail.Panel2.Controls.Add(this.ZLDetailFrame);
            this.sccDetail.Size = new System.Drawing.Size(956, 510);
            this.sccDetail.SplitterPosition = 229;
            this.sccDetail.TabIndex = 1;
            // 
            // ggAJ
            // 
            this.ggAJ.ConfigPath = null;
            this.ggAJ.DataSource = this.dsAJ;
            this.ggAJ.Dock = DockStyle.Fill;
            this.ggAJ.EnableExpr = null;
            this.ggAJ.ExtendObject = null;
            this.ggAJ.GridName = "案卷明细";
            this.ggAJ.imageList = null;
            this.ggAJ.InLoadRowState = false;
            this.ggAJ.Location = new System.Drawing.Point(0, 24);
            this.ggAJ.Name = "ggAJ";
            this.ggAJ.Owner = this;
            this.ggAJ.PersistentStyle = PersistentStyle.File;
            this.ggAJ.PersistentValue = "AJMX.gsf";
            this.ggAJ.ReadonlyExpr = null;
            this.ggAJ.Size = new System.Drawing.Size(956, 205);
            this.ggAJ.TabIndex = 2;
            this.ggAJ.Text = "gepsGrid1";
            this.ggAJ.VisibleExpr = null;
            // 
            // dsAJ
            // 
            this.dsAJ.Name = "dsAJ";
            this.dsAJ.Owner = this;
            this.dsAJ.ViewProviders.Insert(0, this.vpiAJ);
            this.dsAJ.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsAJ_RecordChanged);
            // 
            // vpiAJ
            // 
            this.vpiAJ.Filter = "";
            this.vpiAJ.ForeignKeyFieldName = "";
            this.vpiAJ.MasterPrimaryKeyFieldName = "";
            this.vpiAJ.Name = "vpiAJ";
            this.vpiAJ.Owner = this.dsAJ.ViewProviders;
            this.vpiAJ.ParentKeyFieldName = "";
            this.vpiAJ.PrimaryKeyFieldName = "";
            this.vpiAJ.ViewProvider = this.vwAJ;
            // 
            // vwAJ
            // 
            this.vwAJ.Filter = "BillID=@dsBillList.ID";
            this.vwAJ.Name = "vwAJ";
            this.vwAJ.Owner = this;
            this.vwAJ.Table = this.tblAJ;
            // 
            // tblAJ
            // 
            this.tblAJ.Database = null;
            this.tblAJ.Name = "tblAJ";
            this.tblAJ.Owner = this;
            this.tblAJ.TableName = "R_JG_ZLZJ_AJ";
            // 
            // tdDetail
            // 
            this.tdDetail.AllowFloat = false;
            this.tdDetail.AutoDockBottom = false;
            this.tdDetail.AutoDockRight = false;
            this.tdDetail.BackColor = System.Drawing.SystemColors.Control;
            this.tdDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tdDetail.BackgroundImage")));
            this.tdDetail.Controls.Add(this.tbDetail);
            this.tdDetail.Id = 1;
            this.tdDetail.Location = new System.Drawing.Point(0, 0);
            this.tdDetail.Name = "tdDetail";
            this.tdDetail.Size = new System.Drawing.Size(956, 24);
            // 
            // tbDetail
            // 
            this.tbDetail.AccessibleName = "Tool Bar";
            this.tbDetail.BackColor = System.Drawing.Color.Transparent;
            this.tbDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tbDetail.Border.BottomEdge = false;
            this.tbDetail.Border.LeftEdge = false;
            this.tbDetail.Border.RightEdge = false;
            this.tbDetail.Border.TopEdge = false;
            this.tbDetail.Border.Width = 0;
            this.tbDetail.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbDetail.CommandHolder = this.c1chModuleDetail;
            this.tbDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CLHint,
            this.c1CommandLink1,
            this.c1CommandLink3,
            this.c1CommandLink5,
            this.c1CommandLink6,
            this.c1CommandLink4});
            this.tbDetail.Controls.Add(this.lblHint);
            this.tbDetail.Location = new System.Drawing.Point(0, 0);
            this.tbDetail.Margin = new System.Windows.Forms.Padding(0);
            this.tbDetail.Movable = false;
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.Size = new System.Drawing.Size(390, 24);
            this.tbDetail.Text = "gepsToolBar1";
            this.tbDetail.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CLHint
            // 
            this.c1CLHint.Command = this.c1Hint;
            this.c1CLHint.OwnerDraw = true;
            this.c1CLHint.Text = "New Command";
            // 
            // c1Hint
            // 
            this.c1Hint.Control = this.lblHint;
            this.c1Hint.Name = "c1Hint";
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.BackColor = System.Drawing.Color.Transparent;
            this.lblHint.Location = new System.Drawing.Point(1, 6);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(41, 12);
            this.lblHint.TabIndex = 2;
            this.lblHint.Text = "label1";
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink1.Command = this.c1Add;
            this.c1CommandLink1.OwnerDraw = true;
            this.c1CommandLink1.SortOrder = 1;
            // 
            // c1Add
            // 
            this.alModuleDetail.SetAction(this.c1Add, this.acAdd);
            this.c1Add.Image = ((System.Drawing.Image)(resources.GetObject("c1Add.Image")));
            this.c1Add.Name = "c1Add";
            this.c1Add.Text = "新增案卷";
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink3.Command = this.c1Delete;
            this.c1CommandLink3.OwnerDraw = true;
            this.c1CommandLink3.SortOrder = 2;
            // 
            // c1Delete
            // 
            this.alModuleDetail.SetAction(this.c1Delete, this.acDelete);
            this.c1Delete.Image = ((System.Drawing.Image)(resources.GetObject("c1Delete.Image")));
            this.c1Delete.Name = "c1Delete";
            this.c1Delete.Text = "删除案卷";
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.Command = this.c1MoveUp;
            this.c1CommandLink5.OwnerDraw = true;
            this.c1CommandLink5.SortOrder = 3;
            // 
            // c1MoveUp
            // 
            this.alModuleDetail.SetAction(this.c1MoveUp, this.acMoveUp);
            this.c1MoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1MoveUp.Image")));
            this.c1MoveUp.Name = "c1MoveUp";
            this.c1MoveUp.Text = "上移";
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.Command = this.c1MoveDown;
            this.c1CommandLink6.OwnerDraw = true;
            this.c1CommandLink6.SortOrder = 4;
            // 
            // c1MoveDown
            // 
            this.alModuleDetail.SetAction(this.c1MoveDown, this.acMoveDown);
            this.c1MoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1MoveDown.Image")));
            this.c1MoveDown.Name = "c1MoveDown";
            this.c1MoveDown.Text = "下移";
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink4.Command = this.c1Select;
            this.c1CommandLink4.OwnerDraw = true;
            this.c1CommandLink4.SortOrder = 5;
            // 
            // c1Select
            // 
            this.alModuleDetail.SetAction(this.c1Select, this.acSelect);
            this.c1Select.Image = ((System.Drawing.Image)(resources.GetObject("c1Select.Image")));
            this.c1Select.Name = "c1Select";
            this.c1Select.Text = "参考规范立卷建议";
            // 
            // acAdd
            // 
            this.acAdd.DataSource = this.dsAJ;
            this.acAdd.EnableExpr = "@dsModule.CanModify and (not IsNull(@dsBillList.ID))";
            this.acAdd.FieldValues.Add(this.fviBillID);
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 6;
            this.acAdd.Kind = GSPInsertKind.Child;
            this.acAdd.Name = "acAdd";
            this.acAdd.OrderFieldName = null;
            this.acAdd.Owner = this;
            this.acAdd.Text = "新增案卷";
            this.acAdd.ViewProvider = this.vwAJ;
            this.acAdd.VisibleExpr = null;
            // 
            // fviBillID
            // 
            this.fviBillID.FieldName = "BillID";
            this.fviBillID.FieldVal = "@dsBillList.ID";
            // 
            // acDelete
            // 
            this.acDelete.AutoExecuteTarget = false;
            this.acDelete.ConfirmMsg = null;
            this.acDelete.EnableExpr = "@dsModule.CanModify and (not IsNull(@dsBillList.ID))";
            this.acDelete.Grid = this.ggAJ;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除案卷";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify and (not IsNull(@dsBillList.ID))";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "参考规范立卷建议";
            this.acSelect.VisibleExpr = null;
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsAJ;
            this.acMoveUp.EnableExpr = "@dsModule.CanModify";
            this.acMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acMoveUp.Image")));
            this.acMoveUp.ImageIndex = 50;
            this.acMoveUp.Name = "acMoveUp";
            this.acMoveUp.OrderFieldName = null;
            this.acMoveUp.Owner = this;
            this.acMoveUp.Text = "上移";
            this.acMoveUp.VisibleExpr = null;
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsAJ;
            this.acMoveDown.EnableExpr = "@dsModule.CanModify";
            this.acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = null;
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "下移";
            this.acMoveDown.VisibleExpr = null;
            // 
            // GEPSJGZLZJDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.sccDetail);
            this.Name = "GEPSJGZLZJDetailFrame";
            this.Size = new System.Drawing.Size(956, 510);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccDetail)).EndInit();
            this.sccDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tdDetail)).EndInit();
            this.tdDetail.ResumeLayout(false);
            this.tbDetail.ResumeLayout(false);
            this.tbDetail.PerformLayout();
            this.ResumeLayout(false);

        }
        private DevExpress.XtraEditors.SplitContainerControl sccDetail;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acAdd;
        private Braletor.GEPS.Controls.GEPSToolbarDock tdDetail;
        private Braletor.GEPS.Controls.GEPSToolBar tbDetail;
        private C1.Win.C1Command.C1CommandControl c1Hint;
        private System.Windows.Forms.Label lblHint;
        private C1.Win.C1Command.C1Command c1Add;
        private C1.Win.C1Command.C1Command c1Delete;
        private C1.Win.C1Command.C1Command c1Select;
        private C1.Win.C1Command.C1CommandLink c1CLHint;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private GSPGridDeleteAction acDelete;
        private GSPAction acSelect;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private GSPTable tblAJ;
        private GSPView vwAJ;
        private GEPSDataSource dsAJ;
        private GEPSGrid ggAJ;
        private GSPViewProviderItem vpiAJ;
        private GSPFieldValueItem fviBillID;
        private C1.Win.C1Command.C1Command c1MoveUp;
        private GSPMoveUpAction acMoveUp;
        private C1.Win.C1Command.C1Command c1MoveDown;
        private GSPMoveDownAction acMoveDown;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private C1.Win.C1Command.C1CommandLink c1CommandLink6;
        #endregion
    }
}
