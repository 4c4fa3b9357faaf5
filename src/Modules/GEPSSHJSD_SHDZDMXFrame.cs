/*
 * A settlement-bill grid detail frame that lists statement records, lets the user pick statements
 * and keeps a ticket-detail table and the bills' JSBZ flags in step with those rows. Selected
 * statements go through DoHandleSelectBills, which appends rows for statements not yet listed and
 * sets JSBZ on the related bills. Once data is loaded, triggers on the detail table copy each
 * inserted statement's tickets into the ticket table and clear JSBZ before a row is deleted.
 * OnInit binds the ticket table and the bill table to the bill frame's database, and OnLoadData
 * then activates them.
 */
namespace Braletor.GEPS.Business.Modules
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Editors;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Common;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.ftFrameBase, Key="TGEPSSHJSD_SHDZDMXFrame", DisplayName="材料商混结算单-商混对帐单明细"), ToolboxItem(false)]
    public class GEPSSHJSD_SHDZDMXFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// The trigger handlers are created once and kept, so OnDetachTriggers passes the same
        /// instances that OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _DoSynSHXPAddHandler = null;
        private TGSPBeforeDeleteRecordHandler _DoSynSHXPDelHandler = null;
        protected GSPAction acSelect;
        protected GSPAction acView;
        protected C1CommandLink c1CommandLink1;
        protected C1Command c1CommandSelect;
        protected C1CommandLink c1CommandLink2;
        protected C1CommandLink c1CommandLink3;
        protected C1Command c1CommandView;
        protected C1Command c1CommandDelete;
        protected C1CommandLink c1CommandLinkSelect;
        protected C1CommandLink c1CommandLinkDelete;
        protected C1CommandLink c1CommandLinkView;
        protected GSPTable tblSHXP;
        protected GSPTable tblXTDJ;
        protected GSPView vwSHXP;

        public GEPSSHJSD_SHDZDMXFrame()
        {
            this.InitializeComponent();
        }

        private void acSelect_Executing(object sender, EventArgs e)
        {
            // The editor wraps the detail view and is disposed as soon as Activate returns.
            using (GEPSEditor editor = base.CreateEditor("edtrSelectDZDJ", this.vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }

        private void acView_Executing(object sender, EventArgs e)
        {
            // Opens the bill behind the current row's statement, reached through its SHDZDID link
            // to DJID; acView is enabled only while the detail dataset is not null.
            GEPSModuleUtils.BrowseBill(GEPSModelTypes.DJ_SHDZD, new int[] { this.ggBillDetail.GetCurRecord().EvalExpr("~SHDZDID.DJID").AsInteger }, base.Module.ModuleContext, null, "MODULE*", false, true, "", false, true, ViewMode.Default, false, "", false, null);
        }

        public virtual void DoHandleSelectBills(IGSPRecordList ARecords, object AParam)
        {
            IGSPRecordList addedRows = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < ARecords.Count; i++)
            {
                // Statements already in the grid are skipped, and so are repeats within the
                // selection once the first copy is appended. For example, picking three statements
                // where one is already listed adds two rows.
                if (this.vwBillDetail.Locate("SHDZDID", ARecords[i].GetAsInteger("SHDZDID")) == null)
                {
                    IGSPRecord row = this.vwBillDetail.NewRecord();
                    row.SetAsInteger("SHDZDID", ARecords[i].GetAsInteger("SHDZDID"));
                    row.SetAsInteger("SHJSDID", base.BillFrame.CurrentBill.ID);
                    this.vwBillDetail.Append(row);
                    addedRows.Add(row);
                }
            }
            // JSBZ is set only for the rows added here, not for rows that were already present.
            this.SetBillJSBZBatch(addedRows, true);
        }

        private void DoSynSHXPAdd(IGSPRecord ARecord)
        {
            IGSPRecordList aRecordList = GSPEngine.Instance().CreateRecordList();
            // Reads the statement's ticket-detail rows that match the inserted row's SHDZDID.
            IGSPView statementTickets = base.BizDB.TableByName("CL_SHDZD_DJMX").CreateStaticView(string.Format("SHDZDID = {0}", ARecord.GetAsInteger("SHDZDID")), null);
            for (int i = 0; i < statementTickets.RecordCount; i++)
            {
                // The key pairs the ticket with this settlement bill, so a ticket that appears on
                // two statements is inserted only once per bill.
                if (this.vwSHXP.Locate("SHXPID;SHJSDID", new object[] { statementTickets.GetRecords(i).GetAsInteger("SHXPID"), base.BillFrame.CurrentBill.ID }) == null)
                {
                    IGSPRecord ticket = statementTickets.GetRecords(i).GetMasterRecord("~SHXPID");
                    IGSPRecord ticketRow = this.vwSHXP.NewRecord();
                    ticketRow.SetAsInteger("SHJSDID", base.BillFrame.CurrentBill.ID);
                    ticketRow.SetAsInteger("SHJSDDZDMXID", ARecord.GetAsInteger("SHJSDDZDMXID"));
                    ticketRow.SetAsInteger("SHXPID", statementTickets.GetRecords(i).GetAsInteger("SHXPID"));
                    // HTDJ takes the ticket's DJ price.
                    ticketRow.SetAsFloat("HTDJ", ticket.GetAsFloat("DJ"));
                    ticketRow.SetAsFloat("FJFDJ", ticket.GetAsFloat("FJFDJ"));
                    aRecordList.Add(ticketRow);
                }
            }
            // All new ticket rows are inserted in one batch, which is empty when every ticket is
            // already present.
            base.BizModel.ModelIntf.BatchInsertRecord(aRecordList, null);
        }

        private void DoSynSHXPDel(IGSPRecord ARecord, ref bool ACanDelete)
        {
            // ACanDelete is left unchanged, so the delete goes ahead after JSBZ is cleared.
            this.SetBillJSBZ(ARecord, false);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager1 = new ComponentResourceManager(typeof(GEPSSHJSD_SHDZDMXFrame));
            this.tblSHXP = new GSPTable();
            this.vwSHXP = new GSPView();
            this.tblXTDJ = new GSPTable();
            this.acSelect = new GSPAction();
            this.acView = new GSPAction();
            this.c1CommandLinkSelect = new C1CommandLink();
            this.c1CommandSelect = new C1Command();
            this.c1CommandLinkDelete = new C1CommandLink();
            this.c1CommandDelete = new C1Command();
            this.c1CommandLinkView = new C1CommandLink();
            this.c1CommandView = new C1Command();
            this.c1CommandLink1 = new C1CommandLink();
            this.c1CommandLink2 = new C1CommandLink();
            this.c1CommandLink3 = new C1CommandLink();
            base.alModuleDetail.BeginInit();
            base.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            base.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "SHDZDMX.GSF";
            base.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkSelect, this.c1CommandLinkDelete, this.c1CommandLinkView });
            base.alModuleDetail.SetAction(base.c1CommandExportExcel, this.acExportExcel);
            base.alModuleDetail.SetAction(base.c1ImportExcel, this.acImportExcel);
            base.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { base.c1CommandLinkExportExcel, base.c1CommandLinkImportExcel, this.c1CommandLink1, this.c1CommandLink2, this.c1CommandLink3 });
            this.tblBillDetail.TableName = "CL_SHJSD_DZDMX";
            this.acAdd.Text = "增加单据";
            this.acAdd.ToolTipText = "增加单据";
            this.acDelete.Text = "删除单据";
            this.acDelete.ToolTipText = "删除单据";
            base.alModuleDetail.Actions.Add(this.acSelect);
            base.alModuleDetail.Actions.Add(this.acView);
            base.c1chModuleDetail.Commands.Add(base.c1CommandExportExcel);
            base.c1chModuleDetail.Commands.Add(base.c1ImportExcel);
            base.c1chModuleDetail.Commands.Add(base.pmBillDetail);
            base.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            base.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            base.c1chModuleDetail.Commands.Add(this.c1CommandView);
            this.tblSHXP.Database = null;
            this.tblSHXP.Name = "tblSHXP";
            this.tblSHXP.Owner = this;
            this.tblSHXP.TableName = "CL_SHJSD_SHXPMX";
            this.vwSHXP.Filter = "";
            this.vwSHXP.Name = "vwSHXP";
            this.vwSHXP.Owner = this;
            this.vwSHXP.Table = this.tblSHXP;
            this.tblXTDJ.Database = null;
            this.tblXTDJ.Name = "tblXTDJ";
            this.tblXTDJ.Owner = this;
            this.tblXTDJ.TableName = "DJ";
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = (Image) manager1.GetObject("acSelect.Image");
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择单据";
            this.acSelect.ToolTipText = "选择单据";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += new EventHandler(this.acSelect_Executing);
            this.acView.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acView.Image = (Image) manager1.GetObject("acView.Image");
            this.acView.ImageIndex = 0x24;
            this.acView.Name = "acView";
            this.acView.Owner = this;
            this.acView.Text = "查看单据";
            this.acView.ToolTipText = "查看单据";
            this.acView.VisibleExpr = null;
            this.acView.Executing += new EventHandler(this.acView_Executing);
            this.c1CommandLinkSelect.ButtonLook = ButtonLookFlags.Image | ButtonLookFlags.Text;
            this.c1CommandLinkSelect.Command = this.c1CommandSelect;
            base.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = (Image) manager1.GetObject("c1CommandSelect.Image");
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择单据";
            this.c1CommandLinkDelete.ButtonLook = ButtonLookFlags.Image | ButtonLookFlags.Text;
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkDelete.SortOrder = 1;
            base.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image) manager1.GetObject("c1CommandDelete.Image");
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Shortcut = Shortcut.CtrlD;
            this.c1CommandDelete.Text = "删除单据";
            this.c1CommandLinkView.ButtonLook = ButtonLookFlags.Image | ButtonLookFlags.Text;
            this.c1CommandLinkView.Command = this.c1CommandView;
            this.c1CommandLinkView.SortOrder = 2;
            base.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = (Image) manager1.GetObject("c1CommandView.Image");
            this.c1CommandView.Name = "c1CommandView";
            this.c1CommandView.Text = "查看单据";
            this.c1CommandLink1.Command = this.c1CommandSelect;
            this.c1CommandLink1.SortOrder = 2;
            this.c1CommandLink2.Command = this.c1CommandSelect;
            this.c1CommandLink2.SortOrder = 3;
            this.c1CommandLink3.Command = this.c1CommandView;
            this.c1CommandLink3.SortOrder = 4;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.Name = "GEPSSHJSD_SHDZDMXFrame";
            base.alModuleDetail.EndInit();
            base.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Reloading reuses the existing handlers instead of creating new ones.
            if (this._DoSynSHXPAddHandler == null)
            {
                this._DoSynSHXPAddHandler = new TGSPAfterInsertRecordHandler(this.DoSynSHXPAdd);
            }
            if (this._DoSynSHXPDelHandler == null)
            {
                this._DoSynSHXPDelHandler = new TGSPBeforeDeleteRecordHandler(this.DoSynSHXPDel);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblBillDetail, this._DoSynSHXPAddHandler, true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(this.tblBillDetail, this._DoSynSHXPDelHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Triggers are detached before the base call, in the reverse order of OnAfterLoadData,
            // where the base call runs first.
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblBillDetail, this._DoSynSHXPAddHandler, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(this.tblBillDetail, this._DoSynSHXPDelHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Both tables must have a database before OnLoadData activates them.
            this.tblXTDJ.Database = ((GEPSFrame) base.BillFrame).BizDB;
            this.tblSHXP.Database = ((GEPSFrame) base.BillFrame).BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.vwSHXP.Active();
            this.tblXTDJ.Active();
        }

        private void SetBillJSBZ(IGSPRecord ADJMXRecord, bool AIsJS)
        {
            // Sets the flag first on the statement's own bill, then on the bill of each ticket
            // listed under that statement.
            IGSPRecord billRecord = this.tblXTDJ.FindByID(ADJMXRecord.EvalExpr("~SHDZDID.DJID").AsInteger);
            billRecord.SetAsBoolean("JSBZ", AIsJS);
            IGSPRecordList detailRecords = ADJMXRecord.GetMasterRecord("~SHDZDID").GetDetailRecords("CL_SHDZD_DJMX", "", false);
            for (int i = 0; i < detailRecords.Count; i++)
            {
                billRecord = this.tblXTDJ.FindByID(detailRecords[i].EvalExpr("~SHXPID.DJID").AsInteger);
                billRecord.SetAsBoolean("JSBZ", AIsJS);
            }
        }

        private void SetBillJSBZBatch(IGSPRecordList ADJMXRecords, bool AIsJS)
        {
            for (int i = 0; i < ADJMXRecords.Count; i++)
            {
                this.SetBillJSBZ(ADJMXRecords[i], AIsJS);
            }
        }
    }
}
