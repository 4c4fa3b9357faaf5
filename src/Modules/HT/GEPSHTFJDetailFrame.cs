/*
 * Extends the generic attachment detail frame for contract attachments. It adds three things:
 * creating attachments from contract templates, comparing an attachment with its linked template
 * file, and printing a Word attachment with a watermark. Template menu items are rebuilt each time
 * the add popup opens, and each item's Tag carries the template record ID that OnImportFB reads
 * back. Watermark printing runs as a chain: it loads the file, decodes the watermark image,
 * converts the document to PDF through Word, stamps each page with iTextSharp and hands the result
 * to an external program. The printer chosen in the dialog is passed to PrintPdf through the
 * sPrinter field. The edit and add rights add rules for approved contracts on top of the base
 * frame's rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using iTextSharp.text.pdf;
using iTextSharp.text;
using microsoftword = Microsoft.Office.Interop.Word;
using WdExportFormat = Microsoft.Office.Interop.Word.WdExportFormat;
using Action = Braletor.GSP.WinForm.Actions.Action;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.HT
{
    /// <summary>
    /// 合同附件界面。
    /// </summary>
    [ToolboxItem(false)]
    public class GEPSHTFJDetailFrame : GEPSDJFJDetailFrame
    {
        private const string SSavePrompt = "请先保存合同再使用此功能";
        private const string SFBNotExistPrompt = "该附件没有范本或范本已被删除";
        private const string CFldHTFBID = "HTFBID";
        /// <summary>
        /// Template filter, formatted with the contract category ID. With category 12 it becomes
        /// "((HTFLID=12) or IsParentRecord(~HTFLID.HTFLPID, 12)) and Enabled", so templates of that
        /// category and of related categories in the hierarchy match, enabled ones only.
        /// </summary>
        private const string CFBFilter = @"((HTFLID={0}) or IsParentRecord(~HTFLID.HTFLPID, {0})) and Enabled";
        private const string SWatermarkUnavailable = "无可用水印，请检查此合同分类是否有可用水印！";
        /// <summary>
        /// Printer name picked in the print dialog; set in acPrintWithWatermark_Executing just
        /// before PrintPdf reads it.
        /// </summary>
        private string sPrinter;

        private IContainer components;
        private PrintDialog printDialog;
        private Braletor.GSP.WinForm.Actions.GSPAction acCompareWithHTTemplate;
        private Braletor.GSP.WinForm.Actions.GSPAction acPrintWithWatermark;
        private Braletor.GSP.WinForm.Actions.GSPAction acAddByFB;
        private C1Command c1commandPrintWithWatermark;
        private C1CommandLink btnPrintWithWatermark;
        private C1CommandLink btnCompareWithHTTemplate;
        private C1Command c1commandCompareWithHTTemplate;
        /// <summary>
        /// Sub-model for module MODULE.HT.WATERMARK, filtered by contract category before the first
        /// watermark record is read.
        /// </summary>
        private GEPSSubModel smWaterMark;
        private C1CommandLink c1CommandLinkAddByFB;
        /// <summary>
        /// Drop-down whose links are rebuilt in OnAddEmptyPopup; the designer placeholder link is
        /// cleared there.
        /// </summary>
        private C1CommandMenu c1CommandAddByFB;
        private C1CommandLink c1CommandLinkNone;
        /// <summary>
        /// Sub-model for module MODULE.HT.HTFB, whose records are synced into BizModel's ZY_HTFB
        /// table by BuildFBList.
        /// </summary>
        private GEPSSubModel smFB;

        public GEPSHTFJDetailFrame()
        {
            InitializeComponent();
        }

        protected override bool IgnoreInUndoRedoOfBeforeInsertRecordHandler
        {
            get { return true; }
        }

        /// <summary>
        /// 引入模板
        /// </summary>
        private void OnImportFB(object sender, EventArgs e)
        {
            // The sender is a C1CommandTemplate created in OnAddEmptyPopup, and its Tag holds the
            // ZY_HTFB record ID.
            var record = BizModel.TableByName("ZY_HTFB").FindByID((sender as C1CommandTemplate).Tag);
            if (record.GetIsNull("FileID"))
            {
                MsgBox.PromptDlg("选中范本没有附件!");
                return;
            }
            var sourceFile = FileService.LoadFile(record.GetMasterRecord("~FileID"));
            // The temp copy is named after the template's MC and keeps the source extension, e.g.
            // template "租赁合同" with source "x.docx" gives TempPath() + "租赁合同.docx". The attachment
            // name derived from it then equals the template name.
            var targetFile = TempPath() + record.GetAsString("MC") + Path.GetExtension(sourceFile);
            // Overwrite is true, so a leftover file of the same name from an earlier import does
            // not make the copy fail.
            File.Copy(sourceFile, targetFile, true);
            try
            {
                IGSPRecord addRecord;
                FileService.AddFile(targetFile, out addRecord);
                // The new row gets the current contract's HTID, the FileID of the newly stored
                // file and the template ID in HTFBID, which later lets "与范本比较" find the template
                // file.
                var attachmentRecord = (tblBillDetail as GSPTableProvider).NewRecord();
                attachmentRecord.SetAsString("MC", Path.GetFileNameWithoutExtension(targetFile));
                attachmentRecord.SetAsInteger("HTID", CurrentBill.DataRecord.GetAsInteger("HTID"));
                attachmentRecord.SetAsInteger("FileID", addRecord.GetAsInteger("FileID"));
                attachmentRecord.SetAsInteger(CFldHTFBID, (sender as C1CommandTemplate).Tag);
                (tblBillDetail as GSPTableProvider).TableIntf.Append(attachmentRecord);
                // On success the change is logged as a command; any exception discards the pending
                // command instead and is not rethrown.
                LogCommand();
            }
            catch
            {
                (BillFrame as GEPSModuleFrame).DiscardCommand();
            }
            finally
            {
                // The temp copy is removed whether the add succeeded or failed.
                if (File.Exists(targetFile))
                    File.Delete(targetFile);
            }
        }

        /// <summary>
        /// 生成范件菜单
        /// </summary>
        private TemplateMenuItem[] BuildFBList()
        {
            List<TemplateMenuItem> oList = new List<TemplateMenuItem>();
            // The category comes from the bill list's contract, and OrgID from the module context,
            // so only templates for this category and organisation are loaded.
            GEPSDBUtils.AddFilterParameter(smFB, "HTFLID", "@dsBillList.~HTID.HTFLID", GEPDataType.dtInteger);
            GEPSDBUtils.AddFilterParameter(smFB, "OrgID", ModuleContext.OrgID.ToString(), GEPDataType.dtInteger);
            
            //刷新范件
            if (smFB.Actived)
                smFB.Rebuild();
            else
                smFB.Active();

            // Command recording on the main model is paused during the sync, and the finally block
            // resumes it even if the sync throws.
            BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                GEPSControlUtils.DoSyncModel(smFB.ModelIntf, BizModel.ModelIntf, TSyncType.stRecord, TSyncType.stExecSQL);
            }
            finally
            {
                BizModel.ModelIntf.EndPauseCommand();
            }

            IGSPTable htfb = BizModel.TableByName("ZY_HTFB");
            // Applies the CFBFilter category rule to the synced ZY_HTFB rows; each matching row
            // becomes one menu item whose ID is later read back by OnImportFB.
            IGSPView oView = htfb.CreateStaticView(string.Format(CFBFilter, CurrentBill.DataRecord.EvalExpr("~HTID.HTFLID").AsInteger));
            for (int i = 0; i < oView.RecordCount; i++)
            {
                oList.Add(new TemplateMenuItem(oView.GetRecords(i).GetAsString("MC"), oView.GetRecords(i).ID, OnImportFB));
            }

            return oList.ToArray();
        }

        /// <summary>
        /// 建立空的PopMenu
        /// </summary>
        protected override void OnAddEmptyPopup()
        {
            base.OnAddEmptyPopup();

            // The template list is re-queried on every popup, so templates added or disabled since
            // the last popup are reflected.
            TemplateMenuItem[] oItems = BuildFBList();
            var links = c1CommandAddByFB.CommandLinks;
            // Removes the links from the previous popup as well as the designer's placeholder.
            links.ClearAll();
            foreach (var oTemplateItem in oItems)
            {
				C1CommandTemplate oC1Command = new C1CommandTemplate();
                C1.Win.C1Command.C1CommandLink oLink = new C1CommandLink();
				// Each command is registered with the command holder, and its Tag is set to the
				// template ID that the click handler reads.
				c1chModuleDetail.Commands.Add(oC1Command);
                oC1Command.Name = "C1CommandAddByFB" + oTemplateItem.Name;
				oC1Command.Text = oTemplateItem.Name;
                oC1Command.Tag = oTemplateItem.ID;
				oC1Command.Click += oTemplateItem.Clicked.Invoke;
				oLink.Text = oTemplateItem.Name;
				oLink.Command = oC1Command;
				links.Add(oLink);
            }

            // When no template matched, a text-only link with no command is shown so the menu is
            // never empty.
            if (links.Count == 0)
            {
                var oLink = new C1.Win.C1Command.C1CommandLink();
                oLink.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
                oLink.Text = "( 无模板 )";
                links.Add(oLink);
            }
        }

        /// <summary>
        /// Template-selection callback: like OnImportFB, but it names the temp file and the
        /// attachment after the parent contract's MC, and it takes the template ID from the first
        /// selected record's HTFBID.
        /// </summary>
        private void AfterSelectFB(IGSPRecordList ARecords, object AParam)
        {
            int nFBID = ARecords[0].GetAsInteger(CFldHTFBID);
            string sParentName = CurrentBill.DataRecord.GetMasterRecord("~HTID").GetAsString("MC");
            if (ARecords[0].GetIsNull("FileID"))
            {
                MsgBox.PromptDlg("选中范本没有附件!");
                return;
            }
            var sourceFile = FileService.LoadFile(ARecords[0].GetMasterRecord("~FileID"));
            // The extension is taken from the last dot of the loaded path, e.g. "C:\tmp\a.doc"
            // gives ".doc"; a path without a dot makes Substring throw.
            var targetFile = TempPath() + sParentName + sourceFile.Substring(sourceFile.LastIndexOf('.'));
            File.Copy(sourceFile, targetFile, true);
            try
            {
                IGSPRecord addRecord;
                FileService.AddFile(targetFile, out addRecord);
                IGSPRecord _record = (tblBillDetail as GSPTableProvider).NewRecord();
                _record.SetAsString("MC", sParentName);
                _record.SetAsInteger("HTID", CurrentBill.DataRecord.GetAsInteger("HTID"));
                _record.SetAsInteger("FileID", addRecord.GetAsInteger("FileID"));
                _record.SetAsInteger(CFldHTFBID, nFBID);
                (tblBillDetail as GSPTableProvider).TableIntf.Append(_record);
                LogCommand();
            }
            catch
            {
                (BillFrame as GEPSModuleFrame).DiscardCommand();
            }
            finally
            {
                if (File.Exists(targetFile))
                    File.Delete(targetFile);
            }
        }

        protected override string GetForeignKeyForMasterTable()
        {
            // Detail rows link to the master contract through HTID.
            return "HTID";
        }

        /// <summary>
        /// 根据合同审批修改权限
        /// </summary>
        protected override bool HasEditAttachmentRightInAudit(IGSPRecord detailRecord)
        {
            // Rules: no record or browse mode gives false. For an approved contract, a reported or
            // distributed bill, or one with no system record, gives false. An approved contract
            // that has never been audited is fully editable. Otherwise only rows stamped after the
            // last audit are editable. Example: SJC 45000.5 against LastAuditDate 45000.25 (OLE
            // Automation dates) gives true. Other flow states defer to the base rule.
            if (detailRecord == null)
                return false;

            if (BillFrame.ViewMode == ViewMode.BrowseMode)
                return false;

            if (BillFrame.FlowStatus == GEPSModelTypes.SHBZ_SPTG)
            {
                if (BillFrame.HasBillReportedOrDistributed || CurrentBill == null || CurrentBill.XTDJRecord == null)
                    return false;

                if (CurrentBill.XTDJRecord.GetIsNull("LastAuditDate"))
                    return true;

                return DateTime.FromOADate(detailRecord.GetAsFloat("SJC")) > DateTime.FromOADate(CurrentBill.XTDJRecord.GetAsFloat("LastAuditDate"));
            }
            else
                return base.HasEditAttachmentRightInAudit(detailRecord);

        }
        /// <summary>
        /// 根据合同审批判断是否有附件添加权限
        /// </summary>
        /// <returns></returns>
        protected override bool HasAddAttachmentRightInAudit()
        {
            // Adding is never allowed in browse mode or on a bill that is already reported or
            // distributed.
            if (BillFrame.ViewMode == ViewMode.BrowseMode)
                return false;

            //已申报的不能修改
            if (BillFrame.HasBillReportedOrDistributed)
                return false;

            // Once past the checks above, this returns true for an approved contract and otherwise
            // defers to the base rule.
            return BillFrame.FlowStatus == GEPSModelTypes.SHBZ_SPTG && !BillFrame.HasBillReportedOrDistributed || base.HasAddAttachmentRightInAudit();
        }

        private void acAddByFB_Executing(object sender, EventArgs e)
        {
            // Running the action opens the template drop-down, which was filled by
            // OnAddEmptyPopup.
            c1CommandAddByFB.PerformClick();
        }

        private void acCompareWithHTTemplate_Executing(object sender, EventArgs e)
        {
            //需要附件保存后才能选择
            if (Module.HasDataChanged())
            {
                MsgBox.PromptDlg(SSavePrompt);
                return;
            }

            // FileID of the template linked through HTFBID; 0 or less means there is no linked
            // template or it has no file.
            var nFBFileID = dsBillDetail.CurrentRecord.EvalExpr("~HTFBID.FileID").AsInteger;
            if (nFBFileID <= 0)
            {
                MsgBox.PromptDlg(SFBNotExistPrompt);
                return;
            }
            CompareWithCurFile(nFBFileID);
        }

        private void acPrintWithWatermark_Executing(object sender, EventArgs e)
        {
            // A contract category is required because watermarks are looked up per category.
            if (CurrentBill != null && CurrentBill.DataRecord.GetMasterRecord("~HTID").GetIsNull("HTFLID"))
            {
                MsgBox.PromptDlg("请先选择合同分类");
                return;
            }

            if (printDialog.ShowDialog() != DialogResult.OK)
                return;

            string x = string.Empty;
            // Word must be present, since DOCConvertToPDF automates it through COM.
            if(!GEPSTestOffice.IsInstall(ref x))
            {
                MsgBox.PromptDlg("您的电脑上没有安装office,请安装后使用该功能！");
                return;
            }
            sPrinter = printDialog.PrinterSettings.PrinterName;
            // Loads the current attachment's file to a local path, which is then converted.
            string filename = FileService.LoadFile(dsBillDetail.CurrentRecord.GetMasterRecord("~FileID"));

            //打水印
            GEPSDBUtils.AddFilterParameter(smWaterMark, "HTFLID", "@dsBillList.~HTID.HTFLID", GEPDataType.dtInteger);
            //刷新
            if (smWaterMark.Actived)
                smWaterMark.Rebuild();
            else
                smWaterMark.Active();
            // Only the first watermark record of the category is used.
            IGSPTable waterMarkTable = smWaterMark.ModelIntf.GetDatabases(0).TableByName("Watermark");
            if (waterMarkTable == null || waterMarkTable.RecordCount == 0)
            {
                MsgBox.PromptDlg(SWatermarkUnavailable);
                return;
            }
            IGSPRecord oWatermark = waterMarkTable.GetRecords(0);
            // The decoded image is written to the temp folder under the watermark's MC.
            string watermarkpath = TempPath() + oWatermark.GetAsString("MC");
            if (oWatermark.GetIsNull("Watermark"))
            {
                MsgBox.PromptDlg(SWatermarkUnavailable);
                return;
            }
            string WaterMarkStr = oWatermark.GetAsString("Watermark");

            // Drops everything up to and including the first "=" before base64 decoding, e.g.
            // "prefix=DATA" becomes "DATA"; text without "=" is decoded whole.
            int length = WaterMarkStr.IndexOf("=");
            if (length != -1)
            {
                WaterMarkStr = WaterMarkStr.Substring(length + 1);
            }
            byte[] bytes = Convert.FromBase64String(WaterMarkStr);
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Position = 0;

                // The second argument makes FromStream validate the image data; undecodable bytes
                // throw before anything is printed.
                System.Drawing.Image oImage = System.Drawing.Image.FromStream(stream, true);
                oImage.Save(watermarkpath);
            }
            //打印
            string docx2Pdfpath = filename.Substring(0, filename.LastIndexOf('.')) + DateTime.Now.ToString("yyyyMMddHHmmss") + ".PDF";
            try
            {
                if (!DOCConvertToPDF(filename, docx2Pdfpath))
                {
                    MsgBox.PromptDlg("转化pdf出错(请尝试重新安装“Microsoft Save as PDF 或 XPS”插件)！");
                    return;
                }
                // The watermarked output is placed in the "Files" folder found in the loaded path,
                // e.g. "D:\app\Files\x\a.docx" gives "D:\app\Files\DocPrint.PDF". A path without
                // "Files" makes Remove throw.
                string strPdfPath = filename.Remove(filename.IndexOf("Files")) + @"Files\DocPrint.PDF";
                PDFWatermark(docx2Pdfpath, strPdfPath, watermarkpath);
                if (!PrintPdf(strPdfPath))
                {
                    MsgBox.PromptDlg("打印出错，请重试！");
                    return;
                }   
                // The intermediate PDF is deleted only after a successful print; the early returns
                // leave it on disk.
                if (File.Exists(docx2Pdfpath))
                {
                    File.Delete(docx2Pdfpath);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Module codes are compared case-insensitively, and for these two modules both
            // template actions are hidden.
            if (MasterFrame.ModuleCode.ToLower() == "Module.SGHT".ToLower() || MasterFrame.ModuleCode.ToLower() == "MODULE.QTSRHT".ToLower())
            {
                acAddByFB.VisibleExpr = "false";
                acCompareWithHTTemplate.VisibleExpr = "false";
            }
        }

        private void acPrintWithWatermark_Updating(object sender, EventArgs e)
        {
            // The && chain short-circuits, so CurrentBill and XTDJRecord are checked before they
            // are dereferenced. Printing needs a viewable Word attachment, a system record with
            // SXBZ set, and a contract category with WatermarkEnabled.
            acPrintWithWatermark.Enabled = acPrintWithWatermark.EnableState
                        && acView.Enabled
                        && IsDocFile(GetCurrentFileRecord())
                        && CurrentBill != null // BUG-063168: 后台收到有种子无附件单据
                        && CurrentBill.XTDJRecord != null // BUG-062015 BUG-061886
                        && CurrentBill.XTDJRecord.GetAsBoolean("SXBZ")
                        && CurrentBill.DataRecord.GetMasterRecord("~HTID").GetMasterRecord("~HTFLID").GetAsBoolean("WatermarkEnabled"); //分步验收合同增加判断 
        }

        private void acAddByFB_Updating(object sender, EventArgs e)
        {
            // Enabled only when the bill is not empty and the user can modify it or holds the
            // audit add right.
            acAddByFB.Enabled = acAddByFB.EnableState && !CurrentBill.IsEmpty && (CanModify || HasAddAttachmentRightInAudit());//BUG-76083:BUG-75090:对应的父记录为空时，可用
        }

        protected override void DoBeforeInsertRecord(int index, IGSPRecord record, ref bool canInsert)
        {
            base.DoBeforeInsertRecord(index, record, ref canInsert);
            // Runs after the base so that every inserted row belongs to the current contract.
            record.SetAsInteger("HTID", CurrentBill.DataRecord.GetAsInteger("HTID"));
        }

        protected override void OnAfterUpdateFileID(IGSPField AField, bool AIsExprUpdate)
        {
            base.OnAfterUpdateFileID(AField, AIsExprUpdate);

            // A newly uploaded file no longer matches the original template, so the template link
            // is cleared.
            if (!AField.Record.GetIsNull(CFldHTFBID))
                AField.Record.SetIsNull(CFldHTFBID, true);
        }

        protected override void OnBuildFilter(bool includeChilds)
        {
            // Every filter limits rows to the current contract. With includeChilds, a root
            // directory shows everything and any other directory shows itself plus its
            // descendants; without it, only the selected directory's rows are shown.
            string sFilter = "HTID = @dsBillList.HTID";
            if (includeChilds)
                sFilter = string.Format("({0}) and ({1})", sFilter, @"(IsNull(@dsFJML.FJMLPID)) or (FJMLID = @dsFJML.FJMLID) or (IsChildRecord(~FJMLID.FJMLPID, @dsFJML.FJMLID))");
            else
                sFilter = string.Format("({0}) and ({1})", sFilter, @"(FJMLID = @dsFJML.FJMLID) or ((IsNull(@dsFJML.FJMLPID)) and (FJMLID = @dsFJML.FJMLPID))");
            vwBillDetail.Filter = sFilter;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            ConfigPath = "Module.HT";
        }

        protected override string GetFJHistoryTableName()
        {
            return "HT_FJ_LS";
        }

        protected override void OnInitModuleBrowseView()
        {
            base.OnInitModuleBrowseView();
            // The "False" expression keeps adding from a template disabled in browse view.
            acAddByFB.EnableExpr = false.ToString();
        }

        #region 打印相关
        /// <summary>
        /// PrintPdf launches the external print program through this call and treats any nonzero
        /// return as success.
        /// </summary>
        [DllImport("shell32.dll ")]
        public static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// 显示窗口状态
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        /// <summary>
        /// 将DOC转化为PDF
        /// </summary>
        /// <param name="sourcePath">源文件路径</param>
        /// <param name="targetPath">目标文件路径</param>
        /// <returns>操作是否成功</returns>
        public bool DOCConvertToPDF(string sourcePath, string targetPath)
        {
            bool result = false;
            WdExportFormat exportFormat = WdExportFormat.wdExportFormatPDF;
            object missing = Type.Missing;
            // A new Word instance is started for each conversion and quit in finally.
            microsoftword.ApplicationClass appl = new microsoftword.ApplicationClass();
            microsoftword.Document doc = null;
            try
            {
                doc = appl.Documents.Open(sourcePath, missing, missing, missing,
                    missing, missing, missing, missing, missing,
                    missing, missing, missing, missing, missing,
                    missing, missing);
                // Exports the whole document as PDF optimised for print, with Word bookmarks
                // created.
                if (doc != null)
                    doc.ExportAsFixedFormat(targetPath, exportFormat, false,
                    microsoftword.WdExportOptimizeFor.wdExportOptimizeForPrint,
                    microsoftword.WdExportRange.wdExportAllDocument, 0, 0,
                    microsoftword.WdExportItem.wdExportDocumentContent, true,
                    true, microsoftword.WdExportCreateBookmarks.wdExportCreateWordBookmarks,
                    true, true, false, ref missing);
                result = true;
            }
            catch
            {
                result = false; 
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close(ref missing, ref missing, ref missing);
                    doc = null;
                }
                if (appl != null)
                {
                    appl.Quit(ref missing, ref missing, ref missing);
                    appl = null;
                }
                // Collect and wait run twice so COM wrappers released by finalizers in the first
                // pass are collected in the second.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return result;
        }

        /// <summary>
        /// 给pdf文件每一页添加水印图片
        /// </summary>
        /// <param name="inputfilepath">pdf源文件路径</param>
        /// <param name="outputfilepath">pdf输出文件</param>
        ///  <param name="ModelPicName">水印图片存放路径</param>
        public void PDFWatermark(string inputfilepath, string outputfilepath, string ModelPicName)
        {
            PdfReader reader = null;
            PdfStamper stamper = null;
            try
            {

                // Reads the source PDF; its page count drives the stamping loop below.
                reader = new PdfReader(inputfilepath);
                //获取文件总页数
                int PageIndex = reader.NumberOfPages;
                //获取pdf的Size
                iTextSharp.text.Rectangle psize = reader.GetPageSize(1);
                // Page 1's size is used to centre the image on every page.
                float width = psize.Width;
                float height = psize.Height;

                //PDF文档添加水印 参数(PDF源文件, 目标文件, \0) 
                stamper = new PdfStamper(reader, new FileStream(outputfilepath, FileMode.Create));
                PdfContentByte waterMarkContent;
                //给每一页图片添加水印
                iTextSharp.text.Image waterMarkImage = iTextSharp.text.Image.GetInstance(ModelPicName);
                //设置图片的浓度（百分比）
                waterMarkImage.GrayFill = 20f;
                //设置图片的显示位置
                waterMarkImage.SetAbsolutePosition((width - waterMarkImage.Width) / 2, (height - waterMarkImage.Height) / 2);
                for (int i = 1; i <= PageIndex; i++)
                {
                    // The under-content layer puts the watermark beneath the page's text.
                    waterMarkContent = stamper.GetUnderContent(i);
                    waterMarkContent.AddImage(waterMarkImage);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stamper is closed before the reader, which writes and finishes the output
                // file.
                if (stamper != null)
                    stamper.Close();
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// 打印添加了水印的pdf文档
        /// </summary>
        /// <param name="strPrintFilePdf">要打印的pdf文档</param>
        private bool PrintPdf(string strPrintFilePdf)
        {
            bool result = false;
            try
            {
                //打印PDF文档 参数(文档全路径,"打印机型号")
                string strFoxitPath = Application.StartupPath + @"\FR\FR.exe";
                // Both the file path and the printer name are quoted so that names with spaces
                // stay single arguments.
                string strArgumrent = @"-NoRegister -t ""{0}"" ""{1}""";
                int nResult = ShellExecute(IntPtr.Zero, "open", strFoxitPath,
                    string.Format(strArgumrent, strPrintFilePdf, sPrinter),
                    "", (int)ShowCommands.SW_SHOWNORMAL);
                if (nResult != 0)
                {
                    result = true;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return result;
        }
        #endregion

        protected override IGSPRecordList GetFJRecords()
        {
            // Returns all of the contract's attachments regardless of the directory filter,
            // ordered by MLLevelCode.
            IGSPView oView = (tblBillDetail as GSPTableProvider).CreateView(string.Format("HTID={0}"
                , CurrentBill.DataRecord.GetAsInteger("HTID")));
            oView.Sort("MLLevelCode");
            return oView.CreateRecordList("");
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base frame disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer wiring: binds the new actions to their commands, adds the template link to the
        /// add menu, the watermark button to the toolbar and the template comparison to the compare
        /// menu, and sets the sub-models' module codes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSHTFJDetailFrame));
            printDialog = new PrintDialog();
            acCompareWithHTTemplate = new Braletor.GSP.WinForm.Actions.GSPAction();
            acPrintWithWatermark = new Braletor.GSP.WinForm.Actions.GSPAction();
            acAddByFB = new Braletor.GSP.WinForm.Actions.GSPAction();
            btnPrintWithWatermark = new C1CommandLink();
            c1commandPrintWithWatermark = new C1Command();
            btnCompareWithHTTemplate = new C1CommandLink();
            c1commandCompareWithHTTemplate = new C1Command();
            smWaterMark = new GEPSSubModel();
            c1CommandLinkAddByFB = new C1CommandLink();
            c1CommandAddByFB = new C1CommandMenu();
            c1CommandLinkNone = new C1CommandLink();
            smFB = new GEPSSubModel();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)alModuleDetail).BeginInit();
            ((ISupportInitialize)c1chModuleDetail).BeginInit();
            SuspendLayout();
            // 
            // gtvFJML
            // 
            gtvFJML.LineColor = System.Drawing.Color.Black;
            // 
            // c1CommandAddEmpty
            // 
            alModuleDetail.SetAction(c1CommandAddEmpty, acAddEmpty);
            c1CommandAddEmpty.CommandLinks.AddRange(new C1CommandLink[] { c1btnAddTemplate, c1btnAddFromDisk, c1CommandLinkAddByFB });
            alModuleDetail.SetAction(c1CommandDelete, acDelete);
            alModuleDetail.SetAction(c1CommandEdit, acEdit);
            alModuleDetail.SetAction(c1CommandImportFJ, acImportFJ);
            alModuleDetail.SetAction(c1CommandClearFile, acClearFile);
            alModuleDetail.SetAction(c1CommandView, acView);
            alModuleDetail.SetAction(c1CommandSaveAs, acSaveAs);
            alModuleDetail.SetAction(c1CommandMoveUp, acMoveUp);
            alModuleDetail.SetAction(c1CommandMoveDown, acMoveDown);
            alModuleDetail.SetAction(c1CommandAddFromDisk, acAddFromDisk);
            // 
            // ggBillDetail
            // 
            c1chModuleDetail.SetC1ContextMenu(ggBillDetail, pmBillDetail);
            ggBillDetail.Size = new Size(618, 399);
            // 
            // tbxDetail
            // 
            tbxDetail.Border.BottomEdge = false;
            tbxDetail.Border.LeftEdge = false;
            tbxDetail.Border.RightEdge = false;
            tbxDetail.Border.TopEdge = false;
            tbxDetail.Border.Width = 0;
            tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { c1btnAddEmpty, c1btnDelete, c1btnEdit, c1btnImportFJ, c1btnClearFile, c1btnView, c1btnSaveAs, c1btnMoveUp, c1btnMoveDown, c1btnCompare, btnPrintWithWatermark });
            tbxDetail.Size = new Size(844, 24);
            alModuleDetail.SetAction(c1CommandExportExcel, acExportExcel);
            alModuleDetail.SetAction(c1ImportExcel, acImportExcel);
            // 
            // pmBillDetail
            // 
            pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkExportExcel, c1CommandLinkImportExcel });
            // 
            // tblBillDetail
            // 
            tblBillDetail.TableName = "HT_FJ";
            // 
            // vwBillDetail
            // 
            vwBillDetail.Filter = "HTID=@dsBillList.HTID";
            // 
            // gspFieldValueItem1
            // 
            gspFieldValueItem1.FieldName = "HTID";
            gspFieldValueItem1.FieldVal = "@dsBillList.HTID";
            // 
            // alModuleDetail
            // 
            alModuleDetail.Actions.Add(acCompareWithHTTemplate);
            alModuleDetail.Actions.Add(acPrintWithWatermark);
            alModuleDetail.Actions.Add(acAddByFB);
            // 
            // c1chModuleDetail
            // 
            c1chModuleDetail.Commands.Add(c1CommandExportExcel);
            c1chModuleDetail.Commands.Add(c1ImportExcel);
            c1chModuleDetail.Commands.Add(pmBillDetail);
            c1chModuleDetail.Commands.Add(c1CommandAddEmpty);
            c1chModuleDetail.Commands.Add(c1CommandDelete);
            c1chModuleDetail.Commands.Add(c1CommandEdit);
            c1chModuleDetail.Commands.Add(c1CommandImportFJ);
            c1chModuleDetail.Commands.Add(c1CommandClearFile);
            c1chModuleDetail.Commands.Add(c1CommandView);
            c1chModuleDetail.Commands.Add(c1CommandSaveAs);
            c1chModuleDetail.Commands.Add(c1CommandMoveUp);
            c1chModuleDetail.Commands.Add(c1CommandMoveDown);
            c1chModuleDetail.Commands.Add(c1CommandAddTemplate);
            c1chModuleDetail.Commands.Add(c1CommandAddFromDisk);
            c1chModuleDetail.Commands.Add(c1commandPrintWithWatermark);
            c1chModuleDetail.Commands.Add(c1commandCompareWithHTTemplate);
            c1chModuleDetail.Commands.Add(c1CommandAddByFB);
            // 
            // acCompareWithHTTemplate
            // 
            acCompareWithHTTemplate.EnableExpr = "not IsNull(@dsBillDetail)";
            acCompareWithHTTemplate.Image = (System.Drawing.Image)resources.GetObject("acCompareWithTemplate.Image");
            acCompareWithHTTemplate.ImageIndex = 56;
            acCompareWithHTTemplate.Name = "acCompareWithHTTemplate";
            acCompareWithHTTemplate.Owner = this;
            acCompareWithHTTemplate.Text = "与范本比较";
            acCompareWithHTTemplate.VisibleExpr = null;
            acCompareWithHTTemplate.Executing += new EventHandler(acCompareWithHTTemplate_Executing);
            // 
            // acPrintWithWatermark
            // 
            acPrintWithWatermark.EnableExpr = "not IsNull(@dsBillDetail)";
            acPrintWithWatermark.Image = (System.Drawing.Image)resources.GetObject("acPrintWithWatermark.Image");
            acPrintWithWatermark.ImageIndex = 75;
            acPrintWithWatermark.Name = "acPrintWithWatermark";
            acPrintWithWatermark.Owner = this;
            acPrintWithWatermark.Text = "带水印打印";
            acPrintWithWatermark.VisibleExpr = null;
            acPrintWithWatermark.Executing += new EventHandler(acPrintWithWatermark_Executing);
            acPrintWithWatermark.Updating += new EventHandler(acPrintWithWatermark_Updating);
            // 
            // acAddByFB
            // 
            acAddByFB.EnableExpr = null;
            acAddByFB.Image = (System.Drawing.Image)resources.GetObject("acAddByFB.Image");
            acAddByFB.ImageIndex = 6;
            acAddByFB.Name = "acAddByFB";
            acAddByFB.Owner = this;
            acAddByFB.Text = "从范本新增";
            acAddByFB.VisibleExpr = null;
            acAddByFB.Executing += new EventHandler(acAddByFB_Executing);
            acAddByFB.Updating += new EventHandler(acAddByFB_Updating);
            // 
            // btnPrintWithWatermark
            // 
            btnPrintWithWatermark.ButtonLook = ButtonLookFlags.TextAndImage;
            btnPrintWithWatermark.Command = c1commandPrintWithWatermark;
            btnPrintWithWatermark.SortOrder = 10;
            // 
            // c1commandPrintWithWatermark
            // 
            alModuleDetail.SetAction(c1commandPrintWithWatermark, acPrintWithWatermark);
            c1commandPrintWithWatermark.Image = (System.Drawing.Image)resources.GetObject("c1commandPrintWithWatermark.Image");
            c1commandPrintWithWatermark.Name = "c1commandPrintWithWatermark";
            c1commandPrintWithWatermark.Text = "带水印打印";
            // 
            // c1commandCompare
            // 
            alModuleDetail.SetAction(c1commandCompare, acCompare);
            c1commandCompare.CommandLinks.AddRange(new C1CommandLink[] { c1btnCompareWithFile, c1btnCompareWithTemplate, btnCompareWithHTTemplate, c1btnCompareWithLastVersion, c1btnCompareWithHistory, c1btnFreeCompare, c1btnArchive });
            // 
            // btnCompareWithHTTemplate
            // 
            btnCompareWithHTTemplate.ButtonLook = ButtonLookFlags.TextAndImage;
            btnCompareWithHTTemplate.Command = c1commandCompareWithHTTemplate;
            btnCompareWithHTTemplate.SortOrder = 1;
            // 
            // c1commandCompareWithHTTemplate
            // 
            alModuleDetail.SetAction(c1commandCompareWithHTTemplate, acCompareWithHTTemplate);
            c1commandCompareWithHTTemplate.Image = (System.Drawing.Image)resources.GetObject("c1commandCompareWithTemplate.Image");
            c1commandCompareWithHTTemplate.Name = "c1commandCompareWithHTTemplate";
            c1commandCompareWithHTTemplate.Text = "与范本比较";
            // 
            // smWaterMark
            // 
            smWaterMark.ModuleCode = "MODULE.HT.WATERMARK";
            smWaterMark.Name = "smWaterMark";
            smWaterMark.Owner = this;
            smWaterMark.PersistentValue = null;
            // 
            // c1CommandLinkAddByFB
            // 
            c1CommandLinkAddByFB.ButtonLook = ButtonLookFlags.TextAndImage;
            c1CommandLinkAddByFB.Command = c1CommandAddByFB;
            c1CommandLinkAddByFB.SortOrder = 2;
            // 
            // c1CommandAddByFB
            // 
            alModuleDetail.SetAction(c1CommandAddByFB, acAddByFB);
            c1CommandAddByFB.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkNone });
            c1CommandAddByFB.Image = (System.Drawing.Image)resources.GetObject("c1CommandAddByFB.Image");
            c1CommandAddByFB.Name = "c1CommandAddByFB";
            c1CommandAddByFB.Text = "从范本新增";
            c1CommandAddByFB.VisualStyleBase = VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkNone
            // 
            c1CommandLinkNone.Text = "New Command";
            // 
            // smFB
            // 
            smFB.ModuleCode = "MODULE.HT.HTFB";
            smFB.Name = "smFB";
            smFB.Owner = this;
            smFB.PersistentValue = null;
            // 
            // GEPSHTFJDetailFrame
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "GEPSHTFJDetailFrame";
            Size = new Size(844, 423);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((ISupportInitialize)alModuleDetail).EndInit();
            ((ISupportInitialize)c1chModuleDetail).EndInit();
            ResumeLayout(false);
        }
    }
}
