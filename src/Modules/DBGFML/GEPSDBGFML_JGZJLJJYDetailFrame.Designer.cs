namespace Braletor.GEPS.Business.Modules.DBGFML
{
    partial class GEPSDBGFML_JGZJLJJYDetailFrame
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSDBGFML_JGZJLJJYDetailFrame));
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Add = new C1.Win.C1Command.C1Command();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1Delete = new C1.Win.C1Command.C1Command();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1MoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1MoveDown = new C1.Win.C1Command.C1Command();
            this.acMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1,
            this.c1CommandLink2,
            this.c1CommandLink3,
            this.c1CommandLink4});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acAdd
            // 
            this.acAdd.Text = "新增案卷";
            this.acAdd.ToolTipText = "新增案卷";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除案卷";
            this.acDelete.ToolTipText = "删除案卷";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acMoveUp);
            this.alModuleDetail.Actions.Add(this.acMoveDown);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1Add);
            this.c1chModuleDetail.Commands.Add(this.c1Delete);
            this.c1chModuleDetail.Commands.Add(this.c1MoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1MoveDown);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink1.Command = this.c1Add;
            // 
            // c1Add
            // 
            this.alModuleDetail.SetAction(this.c1Add, this.acAdd);
            this.c1Add.Image = ((System.Drawing.Image)(resources.GetObject("c1Add.Image")));
            this.c1Add.Name = "c1Add";
            this.c1Add.Text = "新增案卷";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink2.Command = this.c1Delete;
            this.c1CommandLink2.SortOrder = 1;
            // 
            // c1Delete
            // 
            this.alModuleDetail.SetAction(this.c1Delete, this.acDelete);
            this.c1Delete.Image = ((System.Drawing.Image)(resources.GetObject("c1Delete.Image")));
            this.c1Delete.Name = "c1Delete";
            this.c1Delete.Text = "删除案卷";
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.Command = this.c1MoveUp;
            this.c1CommandLink3.SortOrder = 2;
            // 
            // c1MoveUp
            // 
            this.alModuleDetail.SetAction(this.c1MoveUp, this.acMoveUp);
            this.c1MoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1MoveUp.Image")));
            this.c1MoveUp.Name = "c1MoveUp";
            this.c1MoveUp.Text = "上移";
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.Command = this.c1MoveDown;
            this.c1CommandLink4.SortOrder = 3;
            // 
            // c1MoveDown
            // 
            this.alModuleDetail.SetAction(this.c1MoveDown, this.acMoveDown);
            this.c1MoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1MoveDown.Image")));
            this.c1MoveDown.Name = "c1MoveDown";
            this.c1MoveDown.Text = "下移";
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsBillDetail;
            this.acMoveUp.EnableExpr = null;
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
            this.acMoveDown.DataSource = this.dsBillDetail;
            this.acMoveDown.EnableExpr = null;
            this.acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = null;
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "下移";
            this.acMoveDown.VisibleExpr = null;
            // 
            // GEPSDBGFML_JGZJLJJYDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSDBGFML_FBGCHFDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }

        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1Add;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1Command c1Delete;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1Command c1MoveUp;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1Command c1MoveDown;
        private Braletor.GSP.WinForm.Actions.GSPMoveUpAction acMoveUp;
        private Braletor.GSP.WinForm.Actions.GSPMoveDownAction acMoveDown;
    }
}
