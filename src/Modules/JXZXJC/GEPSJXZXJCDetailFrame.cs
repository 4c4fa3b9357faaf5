/*
 * Extends the attachment detail frame with three actions: removing the current row's attachment,
 * and viewing or saving the attachment of the bill referenced by the AQJCZGDJID field. The
 * designer setup wires each action's Executing and Updating handlers. It also puts the view and
 * save-as commands into two drop-down menus next to the inherited commands. Each Updating handler
 * recomputes Enabled from EnableState plus a non-null file record, so these buttons turn off when
 * there is no file.
 */
namespace Braletor.GEPS.Business.Modules.JXZXJC
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class GEPSJXZXJCDetailFrame : GEPSDJFJDetailFrame
    {
        private GSPAction acMenuSaveAsFJ;
        private GSPAction acMenuViewFJ;
        private GSPAction acRemove;
        private GSPAction acViewZGFJ;
        private GSPAction acZGFJSaveAs;
        private C1CommandLink c1btnRemove;
        private C1CommandLink c1btnViewJCFJ;
        private C1CommandMenu c1CommandMenuSaveAs;
        private C1CommandMenu c1CommandMenuView;
        private C1Command c1CommandRemove;
        private C1CommandLink clCommandLinkSaveAs;
        private C1CommandLink clCommandLinkViewZGFJ;
        private C1CommandLink clCommandLinkZGFJSaveAs;
        private C1Command clCommandSaveAs;
        private C1Command clCommandViewZGFJ;
        private C1Command clCommandZGFJSaveAs;
        private IContainer components;

        public GEPSJXZXJCDetailFrame()
        {
            this.InitializeComponent();
        }

        private void acRemove_Executing(object sender, EventArgs e)
        {
            // The file record is captured before FileID is cleared on the current detail row, so
            // the file service still receives the record to remove after the row no longer points
            // at it.
            IGSPRecord currentFileRecord = this.GetCurrentFileRecord();
            this.dsBillDetail.CurrentRecord.SetIsNull("FileID", true);
            base.FileService.RemoveFile(currentFileRecord);
            this.LogCommand();
        }

        private void acRemove_Updating(object sender, EventArgs e)
        {
            // Removal needs three things: the action's own enable state, a modifiable frame and an
            // existing file record on the current row.
            this.acRemove.Enabled = (this.acRemove.EnableState && base.CanModify) && (this.GetCurrentFileRecord() != null);
        }

        private void acViewZGFJ_Executing(object sender, EventArgs e)
        {
            base.FileService.ViewFile(this.GetZGFileRecord());
        }

        private void acViewZGFJ_Updating(object sender, EventArgs e)
        {
            this.acViewZGFJ.Enabled = this.acViewZGFJ.EnableState && (this.GetZGFileRecord() != null);
        }

        private void acZGFJSaveAs_Executing(object sender, EventArgs e)
        {
            base.FileService.SaveAsFile(this.GetZGFileRecord());
        }

        private void acZGFJSaveAs_Updating(object sender, EventArgs e)
        {
            this.acZGFJSaveAs.Enabled = this.acZGFJSaveAs.EnableState && (this.GetZGFileRecord() != null);
        }

        private bool CanAddRecordWithoutFJ()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IGSPRecord GetZGFileRecord()
        {
            // With no bill loaded there is nothing to look up, so null comes back and the view and
            // save-as handlers disable their actions.
            if (base.CurrentBill.IsEmpty)
            {
                return null;
            }
            // Finds the DJ_FJ row whose DJID matches the bill's AQJCZGDJID and follows its FileID
            // master link; a null FileID yields null instead.
            IGSPRecord record = base.BizDB.TableByName("DJ_FJ").Locate("DJID", base.CurrentBill.DataRecord.GetAsInteger("AQJCZGDJID"));
            return (record.GetIsNull("FileID") ? null : record.GetMasterRecord("~FileID"));
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSJXZXJCDetailFrame));
            this.acViewZGFJ = new GSPAction();
            this.acZGFJSaveAs = new GSPAction();
            this.acRemove = new GSPAction();
            this.c1btnRemove = new C1CommandLink();
            this.c1CommandRemove = new C1Command();
            this.c1CommandMenuView = new C1CommandMenu();
            this.c1btnViewJCFJ = new C1CommandLink();
            this.clCommandLinkViewZGFJ = new C1CommandLink();
            this.clCommandViewZGFJ = new C1Command();
            this.c1CommandMenuSaveAs = new C1CommandMenu();
            this.clCommandLinkSaveAs = new C1CommandLink();
            this.clCommandSaveAs = new C1Command();
            this.clCommandLinkZGFJSaveAs = new C1CommandLink();
            this.clCommandZGFJSaveAs = new C1Command();
            this.acMenuViewFJ = new GSPAction();
            this.acMenuSaveAsFJ = new GSPAction();
            this.sccDirectory.BeginInit();
            this.sccDirectory.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tbdDetail.BeginInit();
            this.tbdDetail.SuspendLayout();
            this.gepsPanel1.BeginInit();
            this.gepsPanel1.SuspendLayout();
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            this.acEdit.Text = "编辑检查附件";
            this.acEdit.ToolTipText = "编辑检查附件";
            this.acSaveAs.Text = "另存检查附件";
            this.acSaveAs.ToolTipText = "另存检查附件";
            this.acView.Text = "查看检查附件";
            this.acView.ToolTipText = "查看检查附件";
            this.acAddByTemplate.Image = (Image) resources.GetObject("acAddByTemplate.Image");
            this.acImportFJ.Text = "导入检查附件";
            this.acImportFJ.ToolTipText = "导入检查附件";
            this.acAddFromDisk.Image = (Image) resources.GetObject("acAddFromDisk.Image");
            this.acAddEmpty.Enabled = false;
            this.acAddEmpty.EnableExpr = "@dsModule.CanModify and (@dsKind.ID <> null)";
            this.acAddEmpty.Image = (Image) resources.GetObject("acAddEmpty.Image");
            this.acAddEmpty.Text = "增加检查项";
            this.acAddEmpty.ToolTipText = "增加检查项";
            this.alModuleDetail.SetAction(this.c1CommandAddEmpty, this.acAddEmpty);
            this.c1CommandAddEmpty.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkImportPhoto, this.c1btnAddTemplate, this.c1btnAddFromDisk });
            this.c1CommandAddEmpty.Enabled = false;
            this.c1CommandAddEmpty.Image = (Image) resources.GetObject("c1CommandAddEmpty.Image");
            this.c1CommandAddEmpty.Text = "增加检查项";
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image) resources.GetObject("c1CommandDelete.Image");
            this.c1CommandDelete.Text = "删除检查项";
            this.alModuleDetail.SetAction(this.c1CommandEdit, this.acEdit);
            this.c1CommandEdit.Image = (Image) resources.GetObject("c1CommandEdit.Image");
            this.c1CommandEdit.Text = "编辑检查附件";
            this.alModuleDetail.SetAction(this.c1CommandImportFJ, this.acImportFJ);
            this.c1CommandImportFJ.Image = (Image) resources.GetObject("c1CommandImportFJ.Image");
            this.c1CommandImportFJ.Text = "导入检查附件";
            this.alModuleDetail.SetAction(this.c1CommandClearFile, this.acClearFile);
            this.c1CommandClearFile.Image = (Image) resources.GetObject("c1CommandClearFile.Image");
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = (Image) resources.GetObject("c1CommandView.Image");
            this.c1CommandView.Text = "查看检查附件";
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            this.c1CommandSaveAs.Image = (Image) resources.GetObject("c1CommandSaveAs.Image");
            this.c1CommandSaveAs.Text = "另存检查附件";
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = (Image) resources.GetObject("c1CommandMoveUp.Image");
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = (Image) resources.GetObject("c1CommandMoveDown.Image");
            this.c1btnEdit.SortOrder = 4;
            this.c1btnEdit.Text = "编辑附件";
            this.c1btnImportFJ.SortOrder = 2;
            this.c1btnImportFJ.Text = "导入附件";
            this.c1btnView.Command = this.c1CommandMenuView;
            this.c1btnView.Text = "查看附件";
            this.c1btnSaveAs.Command = this.c1CommandMenuSaveAs;
            this.c1btnSaveAs.Text = "另存附件 ";
            this.alModuleDetail.SetAction(this.c1CommandAddFromDisk, this.acAddFromDisk);
            this.c1CommandAddFromDisk.Image = (Image) resources.GetObject("c1CommandAddFromDisk.Image");
            this.alModuleDetail.SetAction(this.c1commandCompare, this.acCompare);
            this.c1commandCompare.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnCompareWithFile, this.c1btnCompareWithTemplate, this.c1btnCompareWithLastVersion, this.c1btnCompareWithHistory, this.c1btnFreeCompare, this.c1btnArchive });
            this.alModuleDetail.SetAction(this.c1commandCompareWithFile, this.acCompareWithFile);
            this.c1commandCompareWithFile.Image = (Image) resources.GetObject("c1commandCompareWithFile.Image");
            this.alModuleDetail.SetAction(this.c1commandCompareWithTemplate, this.acCompareWithTemplate);
            this.c1commandCompareWithTemplate.Image = (Image) resources.GetObject("c1commandCompareWithTemplate.Image");
            this.alModuleDetail.SetAction(this.c1commandCompareWithLastVersion, this.acCompareWithLastVersion);
            this.c1commandCompareWithLastVersion.Image = (Image) resources.GetObject("c1commandCompareWithLastVersion.Image");
            this.alModuleDetail.SetAction(this.c1commandCompareWithHistory, this.acCompareWithHistory);
            this.alModuleDetail.SetAction(this.c1commandFreeCompare, this.acFreeCompare);
            this.c1commandFreeCompare.Image = (Image) resources.GetObject("c1commandFreeCompare.Image");
            this.alModuleDetail.SetAction(this.c1commandArchive, this.acArchive);
            this.c1commandArchive.Image = (Image) resources.GetObject("c1commandArchive.Image");
            this.alModuleDetail.SetAction(this.c1CommandTJZSK, this.acTJZSK);
            this.sccDirectory.Size = new System.Drawing.Size(0x33a, 360);
            this.panel1.Size = new System.Drawing.Size(0xe2, 360);
            this.gtvFJML.LineColor = System.Drawing.Color.Black;
            this.gtvFJML.Size = new System.Drawing.Size(0xe2, 0x14b);
            this.panel2.Location = new Point(0, 0x14b);
            this.tbdDetail.Size = new System.Drawing.Size(0x33a, 0x18);
            this.gepsPanel1.Location = new Point(0, 360);
            this.gepsPanel1.Size = new System.Drawing.Size(0x33a, 0x18);
            this.alModuleDetail.SetAction(this.c1ImportPhoto, this.acImportPhoto);
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnAddEmpty, this.c1btnDelete, this.c1btnImportFJ, this.c1btnRemove, this.c1btnEdit, this.c1btnClearFile, this.c1btnView, this.c1btnSaveAs, this.c1btnMoveUp, this.c1btnMoveDown, this.c1btnCompare, this.c1btnTJZSK });
            this.tbxDetail.Size = new System.Drawing.Size(0x40b, 0x18);
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel });
            this.acAdd.Image = (Image) resources.GetObject("acAdd.Image");
            this.acDelete.Text = "删除检查项";
            this.acDelete.ToolTipText = "删除检查项";
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(0x253, 360);
            this.alModuleDetail.Actions.Add(this.acViewZGFJ);
            this.alModuleDetail.Actions.Add(this.acZGFJSaveAs);
            this.alModuleDetail.Actions.Add(this.acRemove);
            this.alModuleDetail.Actions.Add(this.acMenuViewFJ);
            this.alModuleDetail.Actions.Add(this.acMenuSaveAsFJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddEmpty);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandEdit);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportFJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandClearFile);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSaveAs);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddFromDisk);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompare);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithFile);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithLastVersion);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithHistory);
            this.c1chModuleDetail.Commands.Add(this.c1commandFreeCompare);
            this.c1chModuleDetail.Commands.Add(this.c1commandArchive);
            this.c1chModuleDetail.Commands.Add(this.c1CommandTJZSK);
            this.c1chModuleDetail.Commands.Add(this.c1ImportPhoto);
            this.c1chModuleDetail.Commands.Add(this.c1CommandRemove);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMenuView);
            this.c1chModuleDetail.Commands.Add(this.clCommandViewZGFJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMenuSaveAs);
            this.c1chModuleDetail.Commands.Add(this.clCommandSaveAs);
            this.c1chModuleDetail.Commands.Add(this.clCommandZGFJSaveAs);
            this.acViewZGFJ.EnableExpr = "@dsBillList.YZG";
            this.acViewZGFJ.Image = (Image) resources.GetObject("acViewZGFJ.Image");
            this.acViewZGFJ.ImageIndex = 0x4a;
            this.acViewZGFJ.Name = "acViewZGFJ";
            this.acViewZGFJ.Owner = this;
            this.acViewZGFJ.Text = "查看整改附件";
            this.acViewZGFJ.VisibleExpr = null;
            this.acViewZGFJ.Executing += new EventHandler(this.acViewZGFJ_Executing);
            this.acViewZGFJ.Updating += new EventHandler(this.acViewZGFJ_Updating);
            this.acZGFJSaveAs.EnableExpr = "@dsBillList.YZG";
            this.acZGFJSaveAs.Image = (Image) resources.GetObject("acZGFJSaveAs.Image");
            this.acZGFJSaveAs.ImageIndex = 0x15;
            this.acZGFJSaveAs.Name = "acZGFJSaveAs";
            this.acZGFJSaveAs.Owner = this;
            this.acZGFJSaveAs.Text = "另存整改附件";
            this.acZGFJSaveAs.VisibleExpr = null;
            this.acZGFJSaveAs.Executing += new EventHandler(this.acZGFJSaveAs_Executing);
            this.acZGFJSaveAs.Updating += new EventHandler(this.acZGFJSaveAs_Updating);
            this.acRemove.EnableExpr = null;
            this.acRemove.Image = (Image) resources.GetObject("acRemove.Image");
            this.acRemove.ImageIndex = 7;
            this.acRemove.Name = "acRemove";
            this.acRemove.Owner = this;
            this.acRemove.Text = "删除附件";
            this.acRemove.VisibleExpr = null;
            this.acRemove.Executing += new EventHandler(this.acRemove_Executing);
            this.acRemove.Updating += new EventHandler(this.acRemove_Updating);
            this.c1btnRemove.ButtonLook = ButtonLookFlags.Image | ButtonLookFlags.Text;
            this.c1btnRemove.Command = this.c1CommandRemove;
            this.c1btnRemove.OwnerDraw = true;
            this.c1btnRemove.SortOrder = 3;
            this.alModuleDetail.SetAction(this.c1CommandRemove, this.acRemove);
            this.c1CommandRemove.Image = (Image) resources.GetObject("c1CommandRemove.Image");
            this.c1CommandRemove.Name = "c1CommandRemove";
            this.c1CommandRemove.Text = "删除附件";
            this.alModuleDetail.SetAction(this.c1CommandMenuView, this.acMenuViewFJ);
            this.c1CommandMenuView.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnViewJCFJ, this.clCommandLinkViewZGFJ });
            this.c1CommandMenuView.HideNonRecentLinks = false;
            this.c1CommandMenuView.Image = (Image) resources.GetObject("c1CommandMenuView.Image");
            this.c1CommandMenuView.Name = "c1CommandMenuView";
            this.c1CommandMenuView.ShowToolTips = true;
            this.c1CommandMenuView.Text = "查看附件";
            this.c1CommandMenuView.VisualStyle = VisualStyle.Custom;
            this.c1CommandMenuView.VisualStyleBase = VisualStyle.Office2007Blue;
            this.c1btnViewJCFJ.Command = this.c1CommandView;
            this.clCommandLinkViewZGFJ.Command = this.clCommandViewZGFJ;
            this.clCommandLinkViewZGFJ.SortOrder = 1;
            this.alModuleDetail.SetAction(this.clCommandViewZGFJ, this.acViewZGFJ);
            this.clCommandViewZGFJ.Image = (Image) resources.GetObject("clCommandViewZGFJ.Image");
            this.clCommandViewZGFJ.Name = "clCommandViewZGFJ";
            this.clCommandViewZGFJ.Text = "查看整改附件";
            this.alModuleDetail.SetAction(this.c1CommandMenuSaveAs, this.acMenuSaveAsFJ);
            this.c1CommandMenuSaveAs.CommandLinks.AddRange(new C1CommandLink[] { this.clCommandLinkSaveAs, this.clCommandLinkZGFJSaveAs });
            this.c1CommandMenuSaveAs.HideNonRecentLinks = false;
            this.c1CommandMenuSaveAs.Image = (Image) resources.GetObject("c1CommandMenuSaveAs.Image");
            this.c1CommandMenuSaveAs.Name = "c1CommandMenuSaveAs";
            this.c1CommandMenuSaveAs.ShowToolTips = true;
            this.c1CommandMenuSaveAs.Text = "另存附件";
            this.c1CommandMenuSaveAs.VisualStyle = VisualStyle.Custom;
            this.c1CommandMenuSaveAs.VisualStyleBase = VisualStyle.Office2007Blue;
            this.clCommandLinkSaveAs.Command = this.clCommandSaveAs;
            this.alModuleDetail.SetAction(this.clCommandSaveAs, this.acSaveAs);
            this.clCommandSaveAs.Image = (Image) resources.GetObject("clCommandSaveAs.Image");
            this.clCommandSaveAs.Name = "clCommandSaveAs";
            this.clCommandSaveAs.Text = "另存检查附件";
            this.clCommandLinkZGFJSaveAs.Command = this.clCommandZGFJSaveAs;
            this.clCommandLinkZGFJSaveAs.SortOrder = 1;
            this.alModuleDetail.SetAction(this.clCommandZGFJSaveAs, this.acZGFJSaveAs);
            this.clCommandZGFJSaveAs.Image = (Image) resources.GetObject("clCommandZGFJSaveAs.Image");
            this.clCommandZGFJSaveAs.Name = "clCommandZGFJSaveAs";
            this.clCommandZGFJSaveAs.Text = "另存整改附件";
            this.acMenuViewFJ.EnableExpr = null;
            this.acMenuViewFJ.Image = (Image) resources.GetObject("acMenuViewFJ.Image");
            this.acMenuViewFJ.ImageIndex = 0x4a;
            this.acMenuViewFJ.Name = "acMenuViewFJ";
            this.acMenuViewFJ.Owner = this;
            this.acMenuViewFJ.Text = "查看附件";
            this.acMenuViewFJ.VisibleExpr = null;
            this.acMenuSaveAsFJ.EnableExpr = null;
            this.acMenuSaveAsFJ.Image = (Image) resources.GetObject("acMenuSaveAsFJ.Image");
            this.acMenuSaveAsFJ.ImageIndex = 0x15;
            this.acMenuSaveAsFJ.Name = "acMenuSaveAsFJ";
            this.acMenuSaveAsFJ.Owner = this;
            this.acMenuSaveAsFJ.Text = "另存附件";
            this.acMenuSaveAsFJ.VisibleExpr = null;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSJXZXJCDetailFrame";
            base.Size = new System.Drawing.Size(0x33a, 0x1a7);
            this.sccDirectory.EndInit();
            this.sccDirectory.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tbdDetail.EndInit();
            this.tbdDetail.ResumeLayout(false);
            this.gepsPanel1.EndInit();
            this.gepsPanel1.ResumeLayout(false);
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Runs after base initialization so this caption and the hidden clear-file action
            // override what the designer setup assigned.
            this.acAddEmpty.Text = "添加检查项";
            this.acClearFile.Visible = false;
        }
    }
}
