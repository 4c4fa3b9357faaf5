/*
 * Shows the JG_ZLZJ_ZL rows that belong to the current catalog record, as a variant of the
 * process-document detail frame it extends. It points the add actions at the catalog ID and names
 * the template submenu after the linked template file. It adds two extra grid columns once per
 * grid setting. A select action opens the "edtrSelectGCZL" editor, and DoHandleGCZLSelectedRecord
 * copies chosen records into the view with the next sequence numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.GCZLJL;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.Common;
using Braletor.Common.IO;

namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    [GEPSTypeRegister( GEPSType.TGEPSJGZLZJZLDetailFrame,Key="TGEPSJGZLZJZLDetailFrame",DisplayName="竣工资料组卷-右下明细")]
    public class GEPSJGZLZJZLDetailFrame : GEPSGCZLJL_GCZLDetailFrame
    {
        private System.ComponentModel.IContainer components;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelectGCZL;
        protected internal C1.Win.C1Command.C1Command c1acSelectGCZL;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectGCZL;

        public GEPSJGZLZJZLDetailFrame()
        {
            InitializeComponent();
        }

        public GEPSJGZLZJZLDetailFrame(string AJMPZ, IGSPRecord ACurMLRecord)
            :base(AJMPZ,ACurMLRecord)
        {
            InitializeComponent();
        }

        protected override string GetDefaultConfigNodePath()
        {
            return "DetailPages/DetailPage[@Caption='资料明细']";
        }
        protected override void OnInit()
        {
            base.OnInit();
            // The select action is shown only when the catalog record has a ZLDJMXID;
            // acSelectGCZL_Updating applies the same test to enablement.
            acSelectGCZL.Visible = !CurMLRecord.GetIsNull("ZLDJMXID");
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Clearing first drops whatever field values the base set up. All three add actions
            // then share this one item, so each new row's ZLZJMLID comes from the catalog frame's
            // current ID expression.
            acAddByTemplate.FieldValues.Clear();
            GSPFieldValueItem gspFieldValueItem2 = new GSPFieldValueItem();
            gspFieldValueItem2.FieldName = "ZLZJMLID";
            gspFieldValueItem2.FieldVal = "@ZLMLDetailFrame.dsBillDetail.ID";
            acAddByTemplate.FieldValues.Add(gspFieldValueItem2);

            acAdd.FieldValues.Clear();
            acAdd.FieldValues.Add(gspFieldValueItem2);

            acNewFromTemplate.FieldValues.Clear();
            acNewFromTemplate.FieldValues.Add(gspFieldValueItem2);
        }
        protected override void OnC1CommandAddPopup(object sender, EventArgs e)
        {
            IGSPRecord gspRecord = null;
            // DBGFFLZLID wins when both are set. The ZLDJMXID path reaches the template file
            // through that record's own DBGFFLZLID.
            if (!CurMLRecord.GetIsNull("DBGFFLZLID"))
            {
                gspRecord = CurMLRecord.GetMasterRecord("~DBGFFLZLID.~FileID");
            }
            else if (!CurMLRecord.GetIsNull("ZLDJMXID"))
            {
                gspRecord = CurMLRecord.GetMasterRecord("~ZLDJMXID.~DBGFFLZLID.~FileID");
            }
            if (gspRecord != null)
            {
                TemplateName = GrandFileUtils.ExtractFileNameOnly(gspRecord.GetAsString("OriginalFileName"));
            }
            else
            {
                TemplateName = "（无模板）";
            }
            // The submenu is rebuilt on every popup, so its single link always names the current
            // record's template or shows the no-template text.
            c1CommandAddTemplate.CommandLinks.Clear();
            C1.Win.C1Command.C1CommandLink l = new C1.Win.C1Command.C1CommandLink();
            c1CommandAddTemplate.CommandLinks.Add(l);
            l.Command = c1CommandNewFromTemplate;
            l.Text = TemplateName;
            if (gspRecord != null)
            {
                // The Tag carries the template's FileID for the new-from-template action, and null
                // when no template record was found.
                acNewFromTemplate.Tag = gspRecord.GetAsInteger("FileID");
            }
            else
            {
                acNewFromTemplate.Tag = null;
            }
        }
        private void ggBillDetail_MouseDown(object sender, MouseEventArgs e)
        {
            tbxDetail.Visible = true;
        }

        private void ggBillDetail_BeginBindEvents(object sender, EventArgs e)
        {
            ModifyJmpz();
        }
        private void ModifyJmpz()
        {
            GSPDBGridSetting gSPDBGridSetting = ggBillDetail.GridSetting;
            GSPDBFieldSettings fields = gSPDBGridSetting.TableSettings[0].FieldSettings;
            // If the last field already displays "=YWJMC", the columns were added before.
            // Returning here stops a repeated bind from appending two more columns each time.
            if (((GSPDBCustomFieldSetting)fields[fields.Count - 1]).DisplayExpr != null && ((GSPDBCustomFieldSetting)fields[fields.Count - 1]).DisplayExpr.Equals("=YWJMC"))
            {
                return;
            }
            GSPDBTitleRows titleRows = gSPDBGridSetting.TitleRows;
            // Two columns are appended. For example, 8 columns become 10, the new ones sit at
            // indexes 8 and 9, and both copy the cell format of index 7.
            int num = gSPDBGridSetting.ColSettings.Count + 2;
            gSPDBGridSetting.ColSettings.SetCount(num);
            foreach (GSPDBTitleRow item in titleRows)
            {
                item.Cells[num - 2].Caption = "来源";
                item.Cells[num - 2].MergeID = 10000;
                item.Cells[num - 2].CellFormat = item.Cells[num - 3].CellFormat;
                item.Cells[num - 1].Caption = "源文件名称";
                item.Cells[num - 1].MergeID = 10001;
                item.Cells[num - 1].CellFormat = item.Cells[num - 3].CellFormat;
            }

            gSPDBGridSetting.ColSettings[num - 2].CellSuitType = GSPCellSuitType.GSP_CELLSUIT_CAPTION_FIELD;
            gSPDBGridSetting.ColSettings[num - 1].CellSuitType = GSPCellSuitType.GSP_CELLSUIT_CAPTION_FIELD;
            ((GSPDBCustomFieldSetting)fields[num - 2]).DisplayExpr = "=LY";
            ((GSPDBCustomFieldSetting)fields[num - 1]).DisplayExpr = "=YWJMC";
        }

        private void acSelectGCZL_Executing(object sender, EventArgs e)
        {
            // The editor is disposed once Activate returns.
            using (GEPSEditor gEPSEditor = CreateEditor("edtrSelectGCZL", tblBillDetail.ViewIntf))
            {
                gEPSEditor.Activate();
            }
        }
        public void DoHandleGCZLSelectedRecord(IGSPRecordList srcRecords, object AParam)
        {
            IGSPTable tableSchema = tblBillDetail.TableIntf;
            // Starts from the highest _SeqNo among this catalog's rows. If that maximum is 5,
            // three selected records get 6, 7 and 8.
            int num = tblBillDetail.EvalExpr($"JG_ZLZJ_ZL._SeqNo[ZLZJMLID={CurMLRecord.ID}].MAX").AsInteger;
            foreach (IGSPRecord item in srcRecords)
            {
                // "*" maps every field by name, then ZLZJMLID is forced to the current catalog and
                // LY is set to the fixed source text.
                GEPSMappingFields gEPSMappingFields = new GEPSMappingFields(tableSchema, $"*;ZLZJMLID={CurMLRecord.ID};LY='过程资料'");
                IGSPRecord gSPRecord = GEPSClientUtils.CopyRecord(item, vwBillDetail, gEPSMappingFields, false, null);
                gSPRecord.SetAsInteger("_SeqNo", ++num);
            }
            // Logged once after all records are copied, not once per record.
            LogCommand();
        }

        private void acSelectGCZL_Updating(object sender, EventArgs e)
        {
            // Enabled only when the base enable state allows it and a ZLDJMXID is present,
            // matching the visibility rule in OnInit.
            acSelectGCZL.Enabled = (acSelectGCZL.EnableState && !base.CurMLRecord.GetIsNull("ZLDJMXID"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the inherited commands and adds acSelectGCZL as the second toolbar link, wiring
        /// its Executing and Updating handlers and the grid's bind and mouse events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJGZLZJZLDetailFrame));
            this.acSelectGCZL = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1acSelectGCZL = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectGCZL = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.sccDirectory)).BeginInit();
            this.sccDirectory.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbdDetail)).BeginInit();
            this.tbdDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandNewFromTemplate
            // 
            this.alModuleDetail.SetAction(this.c1CommandNewFromTemplate, this.acNewFromTemplate);
            this.c1CommandNewFromTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewFromTemplate.Image")));
            // 
            // c1CommandAddEmpty
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddEmpty, this.acAddEmpty);
            this.c1CommandAddEmpty.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAddTemplate,
            this.c1btnAddFromDisk});
            this.c1CommandAddEmpty.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddEmpty.Image")));
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // c1CommandEdit
            // 
            this.alModuleDetail.SetAction(this.c1CommandEdit, this.acEdit);
            this.c1CommandEdit.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandEdit.Image")));
            // 
            // c1CommandImportFJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportFJ, this.acImportFJ);
            this.c1CommandImportFJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportFJ.Image")));
            // 
            // c1CommandClearFile
            // 
            this.alModuleDetail.SetAction(this.c1CommandClearFile, this.acClearFile);
            this.c1CommandClearFile.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandClearFile.Image")));
            // 
            // c1CommandView
            // 
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandView.Image")));
            // 
            // c1CommandSaveAs
            // 
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            this.c1CommandSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSaveAs.Image")));
            // 
            // c1CommandMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            // 
            // c1CommandMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.SortOrder = 2;
            // 
            // c1btnEdit
            // 
            this.c1btnEdit.SortOrder = 3;
            // 
            // c1btnImportFJ
            // 
            this.c1btnImportFJ.SortOrder = 5;
            // 
            // c1btnView
            // 
            this.c1btnView.SortOrder = 6;
            // 
            // c1btnSaveAs
            // 
            this.c1btnSaveAs.SortOrder = 7;
            // 
            // c1btnMoveUp
            // 
            this.c1btnMoveUp.SortOrder = 8;
            // 
            // c1btnMoveDown
            // 
            this.c1btnMoveDown.SortOrder = 9;
            // 
            // c1CommandAddTemplate
            // 
            this.c1CommandAddTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddTemplate.Image")));
            this.c1CommandAddTemplate.Shortcut = System.Windows.Forms.Shortcut.None;
            // 
            // c1CommandAddFromDisk
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddFromDisk, this.acAddFromDisk);
            this.c1CommandAddFromDisk.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddFromDisk.Image")));
            // 
            // c1commandCompare
            // 
            this.alModuleDetail.SetAction(this.c1commandCompare, this.acCompare);
            this.c1commandCompare.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnCompareWithFile,
            this.c1btnCompareWithTemplate,
            this.c1btnCompareWithLastVersion,
            this.c1btnCompareWithHistory,
            this.c1btnFreeCompare,
            this.c1btnArchive});
            // 
            // c1commandCompareWithFile
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithFile, this.acCompareWithFile);
            this.c1commandCompareWithFile.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithFile.Image")));
            // 
            // c1commandCompareWithTemplate
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithTemplate, this.acCompareWithTemplate);
            this.c1commandCompareWithTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithTemplate.Image")));
            // 
            // c1commandCompareWithLastVersion
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithLastVersion, this.acCompareWithLastVersion);
            this.c1commandCompareWithLastVersion.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithLastVersion.Image")));
            // 
            // c1commandCompareWithHistory
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithHistory, this.acCompareWithHistory);
            // 
            // c1commandFreeCompare
            // 
            this.alModuleDetail.SetAction(this.c1commandFreeCompare, this.acFreeCompare);
            this.c1commandFreeCompare.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFreeCompare.Image")));
            // 
            // c1commandArchive
            // 
            this.alModuleDetail.SetAction(this.c1commandArchive, this.acArchive);
            this.c1commandArchive.Image = ((System.Drawing.Image)(resources.GetObject("c1commandArchive.Image")));
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "ZLZJMLID";
            // 
            // c1CommandTJZSK
            // 
            this.alModuleDetail.SetAction(this.c1CommandTJZSK, this.acTJZSK);
            // 
            // sccDirectory
            // 
            this.sccDirectory.Size = new System.Drawing.Size(693, 227);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(226, 227);
            // 
            // gtvFJML
            // 
            this.gtvFJML.Size = new System.Drawing.Size(226, 198);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 198);
            // 
            // tbdDetail
            // 
            this.tbdDetail.Size = new System.Drawing.Size(693, 24);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAddEmpty,
            this.c1CommandLinkSelectGCZL,
            this.c1btnDelete,
            this.c1btnEdit,
            this.c1btnClearFile,
            this.c1btnImportFJ,
            this.c1btnView,
            this.c1btnSaveAs,
            this.c1btnMoveUp,
            this.c1btnMoveDown,
            this.c1btnCompare,
            this.c1btnTJZSK});
            this.tbxDetail.Size = new System.Drawing.Size(916, 24);
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Visible = false;
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "JG_ZLZJ_ZL";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "ZLZJMLID=@ZLMLDetailFrame.dsBillDetail.ID";
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "ZLZJMLID";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(462, 227);
            this.ggBillDetail.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggBillDetail_BeginBindEvents);
            this.ggBillDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ggBillDetail_MouseDown);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectGCZL);
            // 
            // c1chModuleDetail
            // 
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
            this.c1chModuleDetail.Commands.Add(this.c1CommandNewFromTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1acSelectGCZL);
            // 
            // acSelectGCZL
            // 
            this.acSelectGCZL.EnableExpr = "@dsModule.CanModify";
            this.acSelectGCZL.Image = ((System.Drawing.Image)(resources.GetObject("acSelectGCZL.Image")));
            this.acSelectGCZL.ImageIndex = 20;
            this.acSelectGCZL.Name = "acSelectGCZL";
            this.acSelectGCZL.Owner = this;
            this.acSelectGCZL.Text = "选择过程资料";
            this.acSelectGCZL.VisibleExpr = null;
            this.acSelectGCZL.Executing += new System.EventHandler(this.acSelectGCZL_Executing);
            this.acSelectGCZL.Updating += new System.EventHandler(this.acSelectGCZL_Updating);
            // 
            // c1acSelectGCZL
            // 
            this.alModuleDetail.SetAction(this.c1acSelectGCZL, this.acSelectGCZL);
            this.c1acSelectGCZL.Image = ((System.Drawing.Image)(resources.GetObject("c1acSelectGCZL.Image")));
            this.c1acSelectGCZL.Name = "c1acSelectGCZL";
            this.c1acSelectGCZL.Text = "选择过程资料";
            // 
            // c1CommandLinkSelectGCZL
            // 
            this.c1CommandLinkSelectGCZL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkSelectGCZL.Command = this.c1acSelectGCZL;
            this.c1CommandLinkSelectGCZL.SortOrder = 1;
            // 
            // GEPSJGZLZJZLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSJGZLZJZLDetailFrame";
            this.Size = new System.Drawing.Size(693, 251);
            ((System.ComponentModel.ISupportInitialize)(this.sccDirectory)).EndInit();
            this.sccDirectory.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbdDetail)).EndInit();
            this.tbdDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
