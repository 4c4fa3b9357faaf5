/*
 * Lists the JG_ZLDJ_ZL rows that belong to the parent detail row, and lets the user add a row that
 * copies a template file. Each time the template popup opens, its handler finds the template file
 * through the record passed to the constructor. It captions the popup's one link with that file's
 * name and keeps the FileID in acNewFromTemplate.Tag. After acNewFromTemplate inserts a row, the
 * AfterInsert handler copies the file through FileService and writes the copy's ID and the
 * template name into the row. OnInitialize attaches the popup handler, so nothing happens on popup
 * before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Command;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Actions.Operators;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.GCZLJL
{
    /// <summary>
    /// 工程资料记录-明细
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Business, Key = "TGEPSGCZLJL_GCZLDetailFrame", DisplayName = "工程资料记录-明细")]
    public class GEPSGCZLJL_GCZLDetailFrame : GEPSDJFJDetailFrame
    {
        #region SysCode

        private System.ComponentModel.IContainer components = null;

        protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acNewFromTemplate;
        protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspZLDJMXIDFieldValueItem;
        protected internal C1.Win.C1Command.C1Command c1CommandNewFromTemplate;

        /// <summary>
        /// Set on each popup and written into the new row's MC field, so it names the same file
        /// whose ID sits in acNewFromTemplate.Tag.
        /// </summary>
        protected string TemplateName { get; set; }

        public GEPSGCZLJL_GCZLDetailFrame()
            : base()
        {
            this.InitializeComponent();
        }

        protected IGSPRecord CurMLRecord { get; private set; }

        /// <summary>
        /// AJMPZ becomes the registry value under which the grid keeps its layout; the popup
        /// handler dereferences ACurMLRecord, so it must be non-null.
        /// </summary>
        public GEPSGCZLJL_GCZLDetailFrame(string AJMPZ, IGSPRecord ACurMLRecord)
            : this()
        {
            CurMLRecord = ACurMLRecord;
            this.ggBillDetail.PersistentStyle = PersistentStyle.UseRegistryValue;
            this.ggBillDetail.PersistentValue = AJMPZ;
        }

        /// <summary>
        /// Rebuilds the popup each time it opens, leaving exactly one link to
        /// c1CommandNewFromTemplate, captioned with the template name or the no-template text.
        /// </summary>
        protected virtual void OnC1CommandAddPopup(object sender, System.EventArgs e)
        {
            IGSPRecord fileRec = CurMLRecord.GetMasterRecord("~DBGFFLZLID.~FileID");
            if (fileRec != null)
            {
                TemplateName = Braletor.Common.IO.GrandFileUtils.ExtractFileNameOnly(fileRec.GetAsString("OriginalFileName"));
            }
            else
            {
                TemplateName = "（无模板）";
                // Clearing Tag keeps a FileID from an earlier popup from being copied when no
                // template is found now.
                acNewFromTemplate.Tag = null;
            }
            // Clearing first keeps links from piling up over repeated popups.
            this.c1CommandAddTemplate.CommandLinks.Clear();
            C1CommandLink link = new C1CommandLink();
            this.c1CommandAddTemplate.CommandLinks.Add(link);
            link.Command = this.c1CommandNewFromTemplate;
            link.Text = TemplateName;
            if (fileRec != null)
            {
                acNewFromTemplate.Tag = fileRec.GetAsInteger("FileID");
            }
        }

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();

            c1CommandAddTemplate.Popup += OnC1CommandAddPopup;

            //设置新增时从父记录获取的字段值
            Braletor.GSP.WinForm.Actions.GSPFieldValueItem fieldItem = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            fieldItem.FieldName = "ZLDJMXID";
            fieldItem.FieldVal = "@ZLMLDetailFrame.dsBillDetail.ID";
            // Clear drops any values set by the base, so new rows carry only the parent ID that
            // vwBillDetail filters on and stay visible under that filter.
            this.acAdd.FieldValues.Clear();
            this.acAdd.FieldValues.Add(fieldItem);

            fieldItem = new GSPFieldValueItem();
            fieldItem.FieldName = "ZLDJMXID";
            fieldItem.FieldVal = "@ZLMLDetailFrame.dsBillDetail.ID";
            this.acAddByTemplate.FieldValues.Clear();
            this.acAddByTemplate.FieldValues.Add(fieldItem);
        }

        /// <summary>
        /// Empty override: the base filter step does not run, and the view's fixed ZLDJMXID filter
        /// applies instead.
        /// </summary>
        protected override void OnBuildFilter(bool AIncludeChild)
        {
        }

        /// <summary>
        /// Empty override, so the base step after an attachment is deleted does not run.
        /// </summary>
        protected override void OnDeletedAttachment(Braletor.GSP.Core.IGSPRecord ARecord)
        {
        }

        protected override string GetDefaultConfigNodePath()
        {
            return "DetailPages/DetailPage[Caption=CannotFind]";
        }

        protected override void OnActive()
        {
            base.OnActive();

            // The tables are bound to BizDB before the grid is activated, so the grid loads from
            // the current database.
            this.tblBillDetail.Database = this.BizDB;
            this.tblFileInfo.Database = this.BizDB;
            this.tblFJML.Database = this.BizDB;

            this.ggBillDetail.Active = true;
        }

        /// <summary>
        /// Loads stored file fileId to a local path and adds that path as a new file. On success,
        /// it names the row after the template and points FileID at the copy. If AddFile fails, the
        /// row keeps its inserted values. LogCommand runs in both cases.
        /// </summary>
        private void NewFromTemplate(int fileId, IGSPRecord record)
        {
            IGSPRecord fileRec = BizModel.TableByName("FileInfo", "").FindByID(fileId);
            string path = this.FileService.LoadFile(fileRec, false);
            IGSPRecord newFileRec;
            if (this.FileService.AddFile(path, out newFileRec))
            {
                record.SetAsString("MC", this.TemplateName);
                record.SetAsInteger("FileID", newFileRec.ID);
            }
            LogCommand();
        }

        private void acNewFromTemplate_AfterInsert(object sender, Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceAfterOperateEventArgs e)
        {
            // Tag is null when the last popup found no template, so the inserted row is left
            // empty.
            if (acNewFromTemplate.Tag != null)
            {
                NewFromTemplate((int)acNewFromTemplate.Tag, e.Record);
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGCZLJL_GCZLDetailFrame));
            this.acNewFromTemplate = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspZLDJMXIDFieldValueItem = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.c1CommandNewFromTemplate = new C1.Win.C1Command.C1Command();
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
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddEmpty, this.acAddEmpty);
            this.c1CommandAddEmpty.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAddTemplate,
            this.c1btnAddFromDisk});
            this.c1CommandAddEmpty.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddEmpty.Image")));
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.alModuleDetail.SetAction(this.c1CommandEdit, this.acEdit);
            this.c1CommandEdit.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandEdit.Image")));
            this.alModuleDetail.SetAction(this.c1CommandImportFJ, this.acImportFJ);
            this.c1CommandImportFJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportFJ.Image")));
            this.alModuleDetail.SetAction(this.c1CommandClearFile, this.acClearFile);
            this.c1CommandClearFile.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandClearFile.Image")));
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandView.Image")));
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            this.c1CommandSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSaveAs.Image")));
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            this.c1CommandAddTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddTemplate.Image")));
            this.alModuleDetail.SetAction(this.c1CommandAddFromDisk, this.acAddFromDisk);
            this.c1CommandAddFromDisk.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddFromDisk.Image")));
            this.alModuleDetail.SetAction(this.c1commandCompare, this.acCompare);
            this.c1commandCompare.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnCompareWithFile,
            this.c1btnCompareWithTemplate,
            this.c1btnCompareWithLastVersion,
            this.c1btnCompareWithHistory,
            this.c1btnFreeCompare,
            this.c1btnArchive});
            this.alModuleDetail.SetAction(this.c1commandCompareWithFile, this.acCompareWithFile);
            this.c1commandCompareWithFile.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithFile.Image")));
            this.alModuleDetail.SetAction(this.c1commandCompareWithTemplate, this.acCompareWithTemplate);
            this.c1commandCompareWithTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithTemplate.Image")));
            this.alModuleDetail.SetAction(this.c1commandCompareWithLastVersion, this.acCompareWithLastVersion);
            this.c1commandCompareWithLastVersion.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithLastVersion.Image")));
            this.alModuleDetail.SetAction(this.c1commandCompareWithHistory, this.acCompareWithHistory);
            this.alModuleDetail.SetAction(this.c1commandFreeCompare, this.acFreeCompare);
            this.c1commandFreeCompare.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFreeCompare.Image")));
            this.alModuleDetail.SetAction(this.c1commandArchive, this.acArchive);
            this.c1commandArchive.Image = ((System.Drawing.Image)(resources.GetObject("c1commandArchive.Image")));
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "ZLDJMXID";
            this.gspFieldValueItem2.FieldVal = "@ZLMLDetailFrame.dsBillDetail.ID";
            this.alModuleDetail.SetAction(this.c1CommandTJZSK, this.acTJZSK);
            this.gtvFJML.LineColor = System.Drawing.Color.Black;
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAddEmpty,
            this.c1btnDelete,
            this.c1btnEdit,
            this.c1btnImportFJ,
            this.c1btnClearFile,
            this.c1btnView,
            this.c1btnSaveAs,
            this.c1btnMoveUp,
            this.c1btnMoveDown,
            this.c1btnCompare,
            this.c1btnTJZSK});
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            this.tblBillDetail.TableName = "JG_ZLDJ_ZL";
            this.vwBillDetail.Filter = "ZLDJMXID=@ZLMLDetailFrame.dsBillDetail.ID";
            this.acImportExcel.Visible = false;
            this.gspFieldValueItem1.FieldName = "ZLDJMXID";
            this.gspFieldValueItem1.FieldVal = "@ZLMLDetailFrame.dsBillDetail.ID";
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.EnableExpr = "";
            this.ggBillDetail.GridName = "资料明细";
            this.ggBillDetail.PersistentValue = "";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acNewFromTemplate);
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
            // 
            // acNewFromTemplate
            // 
            this.acNewFromTemplate.Before = false;
            this.acNewFromTemplate.DataSource = this.dsBillDetail;
            this.acNewFromTemplate.EnableExpr = "@dsModule.CanModify";
            this.acNewFromTemplate.FieldValues.Add(this.gspZLDJMXIDFieldValueItem);
            this.acNewFromTemplate.Image = ((System.Drawing.Image)(resources.GetObject("acNewFromTemplate.Image")));
            this.acNewFromTemplate.ImageIndex = 6;
            this.acNewFromTemplate.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Before;
            this.acNewFromTemplate.Name = "acNewFromTemplate";
            this.acNewFromTemplate.OrderFieldName = "_SeqNo";
            this.acNewFromTemplate.Owner = this;
            this.acNewFromTemplate.Text = "从模板新增";
            this.acNewFromTemplate.ViewProvider = this.vwBillDetail;
            this.acNewFromTemplate.VisibleExpr = null;
            this.acNewFromTemplate.AfterInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceAfterInsertEventHandler(this.acNewFromTemplate_AfterInsert);
            // 
            // gspZLDJMXIDFieldValueItem
            // 
            this.gspZLDJMXIDFieldValueItem.FieldName = "ZLDJMXID";
            this.gspZLDJMXIDFieldValueItem.FieldVal = "@ZLMLDetailFrame.dsBillDetail.ID";
            // 
            // c1CommandNewFromTemplate
            // 
            this.alModuleDetail.SetAction(this.c1CommandNewFromTemplate, this.acNewFromTemplate);
            this.c1CommandNewFromTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewFromTemplate.Image")));
            this.c1CommandNewFromTemplate.Name = "c1CommandNewFromTemplate";
            this.c1CommandNewFromTemplate.Text = "从模板新增";
            // 
            // GEPSGCZLJL_GCZLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSGCZLJL_GCZLDetailFrame";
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

        #endregion
    }
}
