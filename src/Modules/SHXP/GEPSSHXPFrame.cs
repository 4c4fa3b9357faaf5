/*
 * Runs a bill-editing frame over the CL_SHXP header table and its CL_SHXP_SHFJF detail rows. After
 * data loads, field triggers react to edits: a change to SYLX clears dependent header fields, a
 * change to JCRQ reloads unit prices through the smSyncDJ sub-model into DJ on the header and on
 * each detail row, and a change to SHHTID or GYSID resets DJ to 0. Grid cells for four time fields
 * get a time edit mask, and their editor stays open until the text parses as a DateTime. A
 * copy-and-add action creates a bill through acNew, then fills it with header fields and detail
 * rows from the record that was current before.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;


using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
namespace Braletor.GEPS.Business.Modules.SHXP
{
    /// <summary>
    /// Registers the frame with the GEPS type registry as a module under the key TGEPSSHXPFrame.
    /// </summary>
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSSHXPFrame", DisplayName = "商混小票模块 ")]
    public class GEPSSHXPFrame : GEPSBillFrame
    {
        /// <summary>
        /// The three handler delegates are created once in OnAfterLoadData and kept, so
        /// OnDetachTriggers can pass the very same instances that were attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler DoAfterUpdateSYLXHandler;
        private TGSPAfterUpdateFieldHandler DoAfterUpdateJCRQHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateSHHTIDOrGYSIDHandler;

        /// <summary>
        /// 设计必需的变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private C1.Win.C1Command.C1Command C1acNewByClone;
        private C1.Win.C1Command.C1CommandLink c1btnNewByClone;
        private Braletor.GSP.WinForm.Actions.GSPAction acNewByClone;
        /// <summary>
        /// Sub-model loaded from SyncDJ.sml; DoSyncDJ activates it only for the duration of one
        /// price lookup and deactivates it in a finally block.
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSSubModel smSyncDJ;
        private Braletor.GEPS.Data.GEPSModel mdlSyncDJFilter;
        protected internal Braletor.GSP.WinForm.GSPDatabase dbSyncFilter;
        /// <summary>
        /// Detail table CL_SHXP_SHFJF on dbModule; opened in OnLoadData and handed to the
        /// default-CBKM trigger as its detail table.
        /// </summary>
        private Braletor.GSP.WinForm.GSPTable tblFJF;

        public GEPSSHXPFrame()
        {
            InitializeComponent();
            // Both grids share one mask handler; IsTimeFieldCell decides per grid from that grid's
            // current field.
            ggBillList.GetEditMaskEvents += grgBillInfoGetEditMask;
            grgBillInfo.GetEditMaskEvents += grgBillInfoGetEditMask;
        }

        private void DoAfterUpdateJCRQ(GSP.Core.IGSPField AField, bool AIsExprUpdate)
        {
            DoSyncDJ();
        }

        private void DoAfterUpdateSYLX(GSP.Core.IGSPField AField, bool AIsExprUpdate)
        {
            // The CL_SHXP_SYLX_DB type nulls six fields (BWMC, RWID, JZBW, HSDXID, SYDWID, YTID);
            // every other value nulls only SYDWID.
            if (AField.AsInteger == GEPSModelTypes.CL_SHXP_SYLX_DB)
            {
                AField.Record.SetIsNull("BWMC", true);
                AField.Record.SetIsNull("RWID", true);
                AField.Record.SetIsNull("JZBW", true);
                AField.Record.SetIsNull("HSDXID", true);
                AField.Record.SetIsNull("SYDWID", true);
                AField.Record.SetIsNull("YTID", true);
            }
            else
                AField.Record.SetIsNull("SYDWID", true);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            tblFJF.Active();
        }
        #region 同步单价
        /// <summary>
        /// Fills the smSyncDJ filter parameters from the current bill; it has to run before
        /// smSyncDJ.Active() so the lookup uses the bill's JCRQ, SHHTMXID and detail ids.
        /// </summary>
        public void DoSyncDJ_InitFilter()
        {
            // 同步单价,过滤条件为 JCRQ = 当前单的JCRQ,SHHTMXID = 当前单的SHHTMXID

            GEPSDBUtils.AddDateTimeFilterParameter(smSyncDJ, "JCRQ", CurrentBill.DataRecord.GetAsFloat("JCRQ"), true);
            GEPSDBUtils.AddFilterParameter(smSyncDJ, "SHHTMXID", CurrentBill.DataRecord.GetAsString("SHHTMXID"), GEPDataType.Integer, true);
            //批量过滤
            string temp = "[";
            IGSPRecordList recordList = CurrentBill.DataRecord.GetDetailRecords("CL_SHXP_SHFJF", "", false);
            for (int i = 0; i < recordList.Count; i++)
            {
                temp += recordList[i].GetAsString("SHHTFJFID") + ',';
            }
            temp += "]";
            GEPSDBUtils.AddFilterParameter(smSyncDJ, "SHHTFJFIDs", temp, GEPDataType.Text, true);

        }

        private void DoSyncDJ()
        {
            // Order matters: filters first, then activation, and everything after Active() sits in
            // try so Deactive() always runs.
            DoSyncDJ_InitFilter();
            smSyncDJ.Active();
            try
            {
                int i;
                IGSPRecord rcd;
                IGSPRecordList lst;
                IGSPTable tblSHDJ = smSyncDJ.TableByName("SHDJ", "");
                // With no price row, DJ becomes 0 and SHHTMXIDGZ is left unchanged; otherwise only
                // the first row is read, for both DJ and SHHTMXIDGZ.
                if (tblSHDJ.RecordCount == 0)
                {
                    CurrentBill.DataRecord.SetAsFloat("DJ", 0);
                }
                else
                {
                    CurrentBill.DataRecord.SetAsFloat("DJ", tblSHDJ.GetRecords(0).GetAsFloat("HTDJ"));
                    CurrentBill.DataRecord.SetAsInteger("SHHTMXIDGZ", tblSHDJ.GetRecords(0).GetAsInteger("SHHTMXIDGZ"));
                }

                IGSPTable tblSHFJFDJ = smSyncDJ.TableByName("SHFJFDJ", "");
                lst = CurrentBill.DataRecord.GetDetailRecords("CL_SHXP_SHFJF", "", false);
                for (i = 0; i < lst.Count; i++)
                {
                    // Each detail row is matched on SHHTFJFID; rows with no match keep their
                    // current DJ.
                    rcd = tblSHFJFDJ.Locate("SHHTFJFID", lst[i].GetAsInteger("SHHTFJFID"));
                    if (rcd != null)
                        lst[i].SetAsFloat("DJ", rcd.GetAsFloat("HTDJ"));
                }
            }
            finally
            {
                smSyncDJ.Deactive();
            }
        }
        #endregion
        #region 小票时间

        public void grgBillInfoGetEditMask(object sender, GridGetEditMaskArgs e)
        {
            // Only the four time fields get this mask; other cells keep whatever mask the grid
            // already uses.
            if (IsTimeFieldCell((GSPDBCustomGrid)sender, e.Col, e.Row))
            {
                e.Value = "!90:00:00;1;";
            }
        }

        private void grgBillInfo_QueryEditHideEvents(object Sender, GridQueryEditHideEventArgs e)
        {
            if (IsTimeFieldCell((GSPDBCustomGrid)Sender, e.Col, e.Row))
            {
                // "  :  :  " is what an untouched time mask leaves, so it is turned into an empty
                // string and accepted without parsing.
                if (e.EditText == "  :  :  ")
                {
                    e.EditText = string.Empty;
                    return;
                }

                DateTime dt;
                // Unparsable text keeps the editor open (CanHide false), marks the event handled
                // and shows an example of a valid time.
                if (!DateTime.TryParse(e.EditText, out dt))
                {
                    e.CanHide = false;
                    e.Handled = true;
                    MessageBox.Show("时间格式非法，请重新输入！\r\n例如: 16:20:30(十六点二十分三十秒)");
                }

            }
        }
        /// <summary>
        /// Same check as grgBillInfo_QueryEditHideEvents, with the ref-parameter signature and
        /// MsgBox.PromptDlg for the message.
        /// </summary>
        public void grgBillInfoQueryEditHide(object Sender, int ACol, int ARow, IGSPField AField, IGSPRecord ARecord, ref string AEditText, ref bool ACanHide, ref bool AHandled)
        {
            if (IsTimeFieldCell((GSPDBCustomGrid)Sender, ACol, ARow))
            {
                if (AEditText == "  :  :  ")
                {
                    AEditText = string.Empty;
                    return;
                }

                DateTime dt;
                if (!DateTime.TryParse(AEditText, out dt))
                {
                    ACanHide = false;
                    AHandled = true;
                    MsgBox.PromptDlg("时间格式非法，请重新输入！\r\n例如: 16:20:30(十六点二十分三十秒)");
                }
            }
        }
        #endregion 小票时间

        #region 复制新增
        public void acNewByCloneExecute_CopyFJFRecords(IGSPRecord ASourceRecord)
        {
            IGSPTable tbl = smModule.TableByName("CL_SHXP_SHFJF", "");
            IGSPRecordList SourceList = ASourceRecord.GetDetailRecords("CL_SHXP_SHFJF", "~SHXPID", false);
            // The field-assignment string sets SHXPID to the id of the newly current bill, e.g.
            // "SHXPID=123;*" when the new record's SHXPID is 123.
            string fA = string.Format("SHXPID={0};*", dsBillList.CurrentRecord.GetAsInteger("SHXPID"));
            GEPSClientUtils.CopyRecords(SourceList, tbl, fA, null);
        }
        public void acNewByCloneExecute(object sender, EventArgs e)
        {
            // The source is captured before acNew runs, because afterwards
            // dsBillList.CurrentRecord is the new bill that receives the copy.
            IGSPRecord SourceRecord = dsBillList.CurrentRecord;
            // If creating the new bill fails, nothing is copied or logged.
            if (!acNew.Execute())
                return;
            // Observers and model events are suspended for the whole copy and resumed in reverse
            // order in finally, even if the copy throws.
            smModule.BeginLockObservers();
            smModule.ModelIntf.BeginPauseEvents();
            try
            {
                // Copies every header field except the listed ids, flags, names and amounts, so
                // the new bill keeps its own key and does not inherit those totals or states.
                GEPSClientUtils.UpdateRecord(SourceRecord, dsBillList.CurrentRecord, "*-[DJID,Referred,DetailExists,SHXPID,SHFJFMCs,FJFJE,SHJE,JE, SHFJFMC, SXBZ, BZRQ, JSBZ]");
                acNewByCloneExecute_CopyFJFRecords(SourceRecord);
            }
            finally
            {
                smModule.ModelIntf.EndPauseEvents();
                smModule.EndLockObservers();
            }
            // Logged only when the copy finished without an exception.
            LogCommand();
        }

        public void acNewByCloneUpdate(object sender, EventArgs e)
        {
            // Enabled only while a new bill may be created and there is a current bill to copy
            // from.
            acNewByClone.Enabled = acNew.Enabled && !CurrentBill.IsEmpty;
        }
        #endregion 复制新增

        protected override IGEPSBill CreateBill(IGSPRecord ABillRecord)
        {
            GEPSSHXPBill Result = new GEPSSHXPBill(this, ABillRecord);
            return Result;
        }

        protected override void OnDetachTriggers()
        {
            // Detaches with the same field names and delegate instances used in OnAfterLoadData.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "SYLX", DoAfterUpdateSYLXHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "JCRQ", DoAfterUpdateJCRQHandler, true);
            //同步单价	
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new string[] { "SHHTID", "GYSID" }, _afterUpdateSHHTIDOrGYSIDHandler, true);

            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // The handlers are created lazily, so a repeated call reuses the same delegates.
            if (DoAfterUpdateSYLXHandler == null)
            {
                DoAfterUpdateSYLXHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateSYLX);
            }

            if (DoAfterUpdateJCRQHandler == null)
            {
                DoAfterUpdateJCRQHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateJCRQ);
            }

            if (_afterUpdateSHHTIDOrGYSIDHandler == null)
            {
                _afterUpdateSHHTIDOrGYSIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateSHHTIDOrGYSID);
            }

            ModelTriggers.Add(new GEPSLinkHT_GYSTrigger(tblBillList.TableIntf, "SHHTID", "GYSID", "",""));
			// When SHHTID or GYSID changes, this trigger is given the CL_SHXP_SHFJF view and its
			// SHHTMXID field to clear.
			ModelTriggers.Add(new GEPSClearDataTrigger(tblBillList.TableIntf,
                    new List<string> { "SHHTID", "GYSID" },
                    new List<IGSPView> { BizDB.TableByName("CL_SHXP_SHFJF") as IGSPView },
                    new List<string> { "SHHTMXID" }));

            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "SYLX", DoAfterUpdateSYLXHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "JCRQ", DoAfterUpdateJCRQHandler, true, true);
            //同步单价	
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, new string[] { "SHHTID", "GYSID" }, _afterUpdateSHHTIDOrGYSIDHandler, true, true);

            // Both filters accept rows whose SYDWID has no GLJGID or one equal to the current org,
            // e.g. OrgID 12 gives "((~SYDWID.GLJGID = 12) or (~SYDWID.GLJGID IS Null))"; the
            // detail version reaches SYDWID through ~SHXPID.
            string filterExpr = string.Format("((~SYDWID.GLJGID = {0}) or (~SYDWID.GLJGID IS Null))", ModuleContext.OrgID);
            string filterExpr_FJF = string.Format("((~SHXPID.~SYDWID.GLJGID = {0}) or (~SHXPID.~SYDWID.GLJGID IS Null))", ModuleContext.OrgID); ;

            // One trigger takes a lookup path and a filter, the other only the table; both are
            // added to ModelTriggers.
            GEPSAssignDefaultCBKMTrigger AssignDefaultCBKMTrigger = new GEPSAssignDefaultCBKMTrigger(
              tblBillList.TableIntf, "~SHHTMXID.~CLID", filterExpr);//默认更新模式
            GEPSAssignDefaultCBKMTrigger UpdateCBKMCodeTrigger = new GEPSAssignDefaultCBKMTrigger(tblBillList.TableIntf);

            // Extends the same filtered trigger to the detail rows, linked back to the header
            // through ~SHXPID.
            AssignDefaultCBKMTrigger.AddDetailTable(tblFJF.TableIntf, "~SHXPID", "~SHHTFJFID.~SHFJFID", filterExpr_FJF, true);

            ModelTriggers.Add(AssignDefaultCBKMTrigger);
            ModelTriggers.Add(UpdateCBKMCodeTrigger);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Set after base initialization, replacing any ConfigPath value the base assigned.
            ConfigPath = "MODULE.SHXP";
        }

        private void DoAfterUpdateSHHTIDOrGYSID(GSP.Core.IGSPField AField, bool AIsExprUpdate)
        {
            // Any change to SHHTID or GYSID drops the header price back to 0.
            AField.Record.SetAsFloat("DJ", 0);
        }

        private bool IsTimeFieldCell(GSPDBCustomGrid AGrid, int ACol, int ARow)
        {
            // Uses the grid's current field, not ACol/ARow, so the answer follows the focused
            // cell; a null field returns false.
            IGSPField field = AGrid.GetCurField();
            if (field != null)
            {
                // The match is case-insensitive against FCSJ, DCSJ, KSJZSJ and WCJZSJ.
                bool result = string.Equals(field.FieldName, "FCSJ", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(field.FieldName, "DCSJ", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(field.FieldName, "KSJZSJ", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(field.FieldName, "WCJZSJ", StringComparison.CurrentCultureIgnoreCase);
                return result;
            }
            else return false;
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, never from a finalizer
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base frame then disposes its own parts.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSHXPFrame));
            this.c1btnNewByClone = new C1.Win.C1Command.C1CommandLink();
            this.C1acNewByClone = new C1.Win.C1Command.C1Command();
            this.acNewByClone = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.smSyncDJ = new Braletor.GEPS.Data.GEPSSubModel();
            this.mdlSyncDJFilter = new Braletor.GEPS.Data.GEPSModel();
            this.dbSyncFilter = new Braletor.GSP.WinForm.GSPDatabase();
            this.tblFJF = new Braletor.GSP.WinForm.GSPTable();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.AutoScroll = true;
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 376);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(710, 18);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(758, 377);
            this.ggBillList.QueryEditHideEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridQueryEditHideHandler(this.grgBillInfo_QueryEditHideEvents);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 341);
            this.grgBillInfo.QueryEditHideEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridQueryEditHideHandler(this.grgBillInfo_QueryEditHideEvents);
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 3;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 8;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 9;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 10;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 11;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 13;
            // 
            // spStrech
            // 
            this.spStrech.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(766, 402);
            // 
            // tsBillList
            // 
            this.tsBillList.AutoScroll = true;
            this.tsBillList.Size = new System.Drawing.Size(758, 377);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Size = new System.Drawing.Size(758, 377);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(0, 0);
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "CL_SHXP";
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btnNewByClone,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1050, 24);
            // 
            // c1CommandHolder1
            // 
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandUndo);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandRedo);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandSave);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandCancel);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandRefresh);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowMenu);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowStart);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowRollBack);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowMonitor);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowHistory);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReportFlowMenu);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandDistribute);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReport);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandDesign);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReportNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReject);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandSetReportRelatoin);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReportHistory);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandClose);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1BatchReportNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1BatchReject);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1DistributeFlowMenu);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1Distribute);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CancelDistribute);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1DistributeHistory);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1pmBillList);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandSwitch);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandNew);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandDelete);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandacExportExcel);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandFirst);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandPrior);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandLast);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.C1acNewByClone);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 4;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 5;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 6;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 7;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 12;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 14;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 15;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 17;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 18;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 16;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.alModule.Actions.Add(this.acNewByClone);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1btnNewByClone
            // 
            this.c1btnNewByClone.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image));
            this.c1btnNewByClone.Command = this.C1acNewByClone;
            this.c1btnNewByClone.SortOrder = 2;
            // 
            // C1acNewByClone
            // 
            this.alModule.SetAction(this.C1acNewByClone, this.acNewByClone);
            this.C1acNewByClone.Image = ((System.Drawing.Image)(resources.GetObject("C1acNewByClone.Image")));
            this.C1acNewByClone.Name = "C1acNewByClone";
            this.C1acNewByClone.Text = "复制新增";
            // 
            // acNewByClone
            // 
            this.acNewByClone.EnableExpr = null;
            this.acNewByClone.Image = ((System.Drawing.Image)(resources.GetObject("acNewByClone.Image")));
            this.acNewByClone.ImageIndex = 65;
            this.acNewByClone.Name = "acNewByClone";
            this.acNewByClone.Owner = this;
            this.acNewByClone.Text = "复制新增";
            this.acNewByClone.ToolTipText = "复制新增";
            this.acNewByClone.VisibleExpr = null;
            this.acNewByClone.Executing += new System.EventHandler(this.acNewByCloneExecute);
            this.acNewByClone.Updating += new System.EventHandler(this.acNewByCloneUpdate);
            // 
            // smSyncDJ
            // 
            this.smSyncDJ.ModuleCode = null;
            this.smSyncDJ.Name = "smSyncDJ";
            this.smSyncDJ.Owner = this;
            this.smSyncDJ.PersistentValue = "SyncDJ.sml";
            // 
            // mdlSyncDJFilter
            // 
            this.mdlSyncDJFilter.ConfigPath = null;
            this.mdlSyncDJFilter.Name = "mdlSyncDJFilter";
            this.mdlSyncDJFilter.Owner = this;
            this.mdlSyncDJFilter.PersistentValue = "SynDJFilter.GSP";
            // 
            // dbSyncFilter
            // 
            this.dbSyncFilter.DatabaseName = "Filter";
            this.dbSyncFilter.Model = this.mdlSyncDJFilter;
            this.dbSyncFilter.Name = "dbSyncFilter";
            this.dbSyncFilter.Owner = this;
            // 
            // tblFJF
            // 
            this.tblFJF.Database = this.dbModule;
            this.tblFJF.Name = "tblFJF";
            this.tblFJF.Owner = this;
            this.tblFJF.TableName = "CL_SHXP_SHFJF";
            // 
            // GEPSSHXPFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSSHXPFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
