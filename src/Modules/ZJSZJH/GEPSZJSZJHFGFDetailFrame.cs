/*
 * Fills and maintains the supplier payment detail grid of a bill. The user picks HZDW records, and
 * DoHandleSelectedGYS asks the server, through a FGFXX sub-model, for their figures from the month
 * before the bill's NF/YF. SyncFGFMX then merges each returned row into the local HZDW and HT
 * lookup tables, the ZJ_SZJH_FGFZFMX detail table and its ZJ_SZJH_FGFZFMX_HTMX contract rows. On
 * every bill change, RefreshTitle points the FGFZFMXBT heading rows at the current bill.
 */
namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
    using C1.Win.C1Command;
    using Braletor.GEPS.Business;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Controls;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false), GEPSTypeRegister(GEPSType.BillDetailFrame, Key="TGEPSZJSZJHFGFDetailFrame", DisplayName="资金收支计划分供方明细")]
    public class GEPSZJSZJHFGFDetailFrame : GEPSBillGridDetailFrame
    {
        private IContainer components;
        private GSPAction acSelectFGF;
        private C1Command c1CommandDelete;
        private C1Command c1CommandSelectFGF;
        private C1CommandLink c1btnSelectFGF;
        private C1CommandLink c1btnDelete;
        /// <summary>
        /// Heading table bound as view provider 0; it has no database until OnInit assigns the
        /// frame's BizDB.
        /// </summary>
        private GSPTable tblTitle;
        private GSPViewProviderItem vpiTitle;
        /// <summary>
        /// Contract rows, filtered to the current bill through their parent detail row, shown as
        /// view provider 2.
        /// </summary>
        private GSPTable tblHTDetail;
        private GSPViewProviderItem vpiHTDetail;

        public GEPSZJSZJHFGFDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The grid mixes heading, detail and contract rows, so delete is allowed only when the
        /// current row comes from tblBillDetail and the base enable state also holds.
        /// </summary>
        private void acDelete_Updating(object sender, EventArgs e)
        {
            this.acDelete.Enabled = this.acDelete.EnableState && (this.dsBillDetail.CurrentRecord != null) && this.dsBillDetail.CurrentRecord.Table.Name.Equals(this.tblBillDetail.TableName);
        }

        /// <summary>
        /// Joins the HZDWID of each record after a leading -1, so IDs 5 and 8 give "-1;5;8" and an
        /// empty list gives just "-1".
        /// </summary>
        private string BuildStrHZDWIDs(IGSPRecordList AHZDWRecords)
        {
            string str = "-1";
            for (int i = 0; i < AHZDWRecords.Count; i++)
            {
                str = str + ";" + AHZDWRecords[i].GetAsString("HZDWID");
            }
            return str;
        }

        /// <summary>
        /// The period is one month before the bill's NF/YF; AddMonths rolls the year, so YF 1
        /// queries month 12 of NF-1. BZJGID is read from the bill master reached through ~DJID.
        /// </summary>
        private IGSPModel GetFGFXXModel(List<int> AHZDWIDs)
        {
            GEPSSubModel model = new GEPSSubModel();
            model.PersistentValue = "MODULE.ZJJH.FGFXX";
            DateTime time = new DateTime(this.SZJHRecord.GetAsInteger("NF"), this.SZJHRecord.GetAsInteger("YF"), 1).AddMonths(-1);
            GEPSDBUtils.AddIntegerListFilterParameter(model, "HZDWIDs", AHZDWIDs, true);
            GEPSDBUtils.AddIntegerFilterParameter(model, "NF", time.Year, true);
            GEPSDBUtils.AddIntegerFilterParameter(model, "YF", time.Month, true);
            GEPSDBUtils.AddIntegerFilterParameter(model, "OrgID", base.ModuleContext.OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(model, "BZJGID", base.CurrentBill.DataRecord.GetMasterRecord("~DJID").GetAsInteger("BZJGID"), true);
            model.Active();
            return model.ModelIntf;
        }

        private IGSPRecord GetSZJHRecord()
        {
            return base.CurrentBill.DataRecord;
        }

        /// <summary>
        /// Base handling runs first, then the heading rows are re-pointed at the new bill.
        /// </summary>
        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            this.RefreshTitle(record);
        }

        /// <summary>
        /// Only after base init is BizDB reachable, so the heading table's database is set here
        /// rather than in InitializeComponent.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            this.tblTitle.Database = ((GEPSFrame) base.BillFrame).BizDB;
            this.tbxDetail.Visible = base.ModuleContext.EntProject;
        }

        /// <summary>
        /// The selected records supply only their HZDWID values; the remote data drives every row
        /// that gets added.
        /// </summary>
        public void DoHandleSelectedGYS(IGSPRecordList AHZDWRecords, object AParam)
        {
            IGSPModel model = this.GetFGFXXModel(GEPSUtils.StrToIntArray(this.BuildStrHZDWIDs(AHZDWRecords), ';'));
            this.SyncFGFMX(model);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(GEPSZJSZJHFGFDetailFrame));
            this.acSelectFGF = new GSPAction();
            this.c1CommandDelete = new C1Command();
            this.c1CommandSelectFGF = new C1Command();
            this.c1btnSelectFGF = new C1CommandLink();
            this.c1btnDelete = new C1CommandLink();
            this.tblTitle = new GSPTable();
            this.vpiTitle = new GSPViewProviderItem();
            this.tblHTDetail = new GSPTable();
            this.vpiHTDetail = new GSPViewProviderItem();
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnSelectFGF, this.c1btnDelete });
            this.tbxDetail.Location = new Point(0, 0xf3);
            this.tbxDetail.Size = new Size(0x1a2, 0x18);
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel });
            this.tblBillDetail.TableName = "ZJ_SZJH_FGFZFMX";
            this.dsBillDetail.ViewProviders.Insert(0, this.vpiTitle);
            this.dsBillDetail.ViewProviders.Insert(2, this.vpiHTDetail);
            this.vpiBillDetail.MasterIndex = 0; // a payee under its type's row (BTID), its contracts under it
            this.vpiHTDetail.MasterIndex = 1;
            this.acDelete.Text = "删除分供商";
            this.acDelete.Updating += new EventHandler(this.acDelete_Updating);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new Size(0x1a2, 0xcc);
            this.alModuleDetail.Actions.Add(this.acSelectFGF);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFGF);
            this.acSelectFGF.EnableExpr = "@dsModule.CanModify";
            this.acSelectFGF.Image = (Image) manager.GetObject("acSelectFGF.Image");
            this.acSelectFGF.ImageIndex = 20;
            this.acSelectFGF.Name = "acSelectFGF";
            this.acSelectFGF.Owner = this;
            this.acSelectFGF.Text = "选择分供商";
            this.acSelectFGF.VisibleExpr = null;
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image) manager.GetObject("c1CommandDelete.Image");
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除分供商";
            this.alModuleDetail.SetAction(this.c1CommandSelectFGF, this.acSelectFGF);
            this.c1CommandSelectFGF.Image = (Image) manager.GetObject("c1CommandSelectFGF.Image");
            this.c1CommandSelectFGF.Name = "c1CommandSelectFGF";
            this.c1CommandSelectFGF.Text = "选择分供商";
            this.c1btnSelectFGF.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectFGF.Command = this.c1CommandSelectFGF;
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            this.tblTitle.Database = null;
            this.tblTitle.Name = "tblTitle";
            this.tblTitle.Owner = this;
            this.tblTitle.TableName = "FGFZFMXBT";
            this.vpiTitle.Filter = "";
            this.vpiTitle.ForeignKeyFieldName = "";
            this.vpiTitle.MasterPrimaryKeyFieldName = "";
            this.vpiTitle.Name = "vpiTitle";
            this.vpiTitle.Owner = this.dsBillDetail.ViewProviders;
            this.vpiTitle.ParentKeyFieldName = "";
            this.vpiTitle.PrimaryKeyFieldName = "";
            this.vpiTitle.ViewProvider = this.tblTitle;
            this.tblHTDetail.Database = null;
            this.tblHTDetail.Name = "tblHTDetail";
            this.tblHTDetail.Owner = this;
            this.tblHTDetail.TableName = "ZJ_SZJH_FGFZFMX_HTMX";
            this.vpiHTDetail.Filter = "~SZJHFGFZFMXID.BillID = @dsBillList.ID";
            this.vpiHTDetail.ForeignKeyFieldName = "";
            this.vpiHTDetail.MasterPrimaryKeyFieldName = "";
            this.vpiHTDetail.Name = "vpiHTDetail";
            this.vpiHTDetail.Owner = this.dsBillDetail.ViewProviders;
            this.vpiHTDetail.ParentKeyFieldName = "";
            this.vpiHTDetail.PrimaryKeyFieldName = "";
            this.vpiHTDetail.ViewProvider = this.tblHTDetail;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSZJSZJHFGFDetailFrame";
            base.Size = new Size(0x1a2, 0x10b);
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// With no bill, SZJHID is set to -1; the update has no WHERE clause, so every FGFZFMXBT
        /// row gets the same value.
        /// </summary>
        private void RefreshTitle(IGSPRecord ASZJHRecord)
        {
            int num = 0;
            if (ASZJHRecord == null)
            {
                num = -1;
            }
            else
            {
                num = ASZJHRecord.ID;
            }
            // The matching End call sits in finally, so the pause is lifted even if the SQL fails.
            this.BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                this.BizModel.ExecuteSQL(string.Format("Update FGFZFMXBT Set SZJHID={0}", num));
            }
            finally
            {
                this.BizModel.ModelIntf.EndPauseCommand();
            }
        }

        /// <summary>
        /// A remote row with a null HTID and all four amounts at zero is skipped. Otherwise it is
        /// matched on parent detail ID plus HTID, created under AFGFID if absent, and overwritten
        /// with remote values.
        /// </summary>
        private void SyncFGFHTMX(IGSPRecord ARemoteRecord, IGSPTable ATbleHTMX, int AFGFID)
        {
            if (!ARemoteRecord.GetIsNull("HTID") || ((((ARemoteRecord.GetAsFloat("LJGJJE") != 0.0) || (ARemoteRecord.GetAsFloat("LJJSJE") != 0.0)) || (ARemoteRecord.GetAsFloat("LJZFJE") != 0.0)) || (ARemoteRecord.GetAsFloat("HTJE") != 0.0)))
            {
                IGSPRecord record = ATbleHTMX.Locate("SZJHFGFZFMXID;HTID", new object[] { AFGFID, ARemoteRecord.GetValue("HTID") });
                if (record == null)
                {
                    record = ATbleHTMX.NewRecord();
                    record.SetAsInteger("SZJHFGFZFMXID", AFGFID);
                    ATbleHTMX.Append(record);
                }
                GEPSClientUtils.UpdateRecord(ARemoteRecord, record);
            }
        }

        /// <summary>
        /// The lookups run first so that the local HZDW and HT tables already hold each ID the
        /// detail and contract rows refer to.
        /// </summary>
        private void SyncFGFMX(IGSPModel ARemoteModel)
        {
            IGSPTable tblRemote = ARemoteModel.TableByName("FGFZFXX", "");
            IGSPTable table = this.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "");
            IGSPTable tblHTMX = this.BizModel.TableByName("ZJ_SZJH_FGFZFMX_HTMX", "");
            IGSPTable tblHZDW = this.BizModel.TableByName("HZDW", "");
            IGSPTable tblHT = this.BizModel.TableByName("HT", "");
            for (int i = 0; i < tblRemote.RecordCount; i++)
            {
                this.SyncHZDW(tblRemote.GetRecords(i), tblHZDW);
                this.SyncHT(tblRemote.GetRecords(i), tblHT);
                // Detail rows are keyed by bill, supplier and BTID. Selecting the same supplier
                // again reuses the existing row, leaving its own fields unchanged while its
                // contract rows are still refreshed.
                IGSPRecord record = table.Locate("SZJHID;GYSID;BTID", new object[] { this.SZJHRecord.ID, tblRemote.GetRecords(i).GetAsInteger("HZDWID"), tblRemote.GetRecords(i).GetAsInteger("BTID") });
                if (record == null)
                {
                    record = table.NewRecord();
                    record.SetAsInteger("SZJHID", this.SZJHRecord.ID);
                    // The mapping copies HZDWID into GYSID and BTID into both BTID and LX.
                    GEPSClientUtils.UpdateRecord(tblRemote.GetRecords(i), record, "GYSID=HZDWID;BTID;LX=BTID");
                    table.Append(record);
                }
                this.SyncFGFHTMX(tblRemote.GetRecords(i), tblHTMX, record.ID);
            }
        }

        /// <summary>
        /// Rows without an HTID add nothing. A missing contract is inserted under the remote HTID
        /// as its ID, and an existing one is overwritten.
        /// </summary>
        private void SyncHT(IGSPRecord ARemoteRecord, IGSPTable ATblHT)
        {
            if (!ARemoteRecord.GetIsNull("HTID"))
            {
                IGSPRecord record = ATblHT.FindByID(ARemoteRecord.GetAsInteger("HTID"));
                if (record == null)
                {
                    this.BizModel.ModelIntf.BeginPauseCommand();
                    try
                    {
                        record = ATblHT.NewRecord();
                        GEPSClientUtils.UpdateRecord(ARemoteRecord, record);
                        record.ID = ARemoteRecord.GetAsInteger("HTID");
                        ATblHT.Append(record);
                    }
                    finally
                    {
                        this.BizModel.ModelIntf.EndPauseCommand();
                    }
                }
                else
                {
                    GEPSClientUtils.UpdateRecord(ARemoteRecord, record);
                }
            }
        }

        /// <summary>
        /// Inserts under the remote HZDWID as ID, or refreshes an existing row. Either way it
        /// returns the local record.
        /// </summary>
        private IGSPRecord SyncHZDW(IGSPRecord ARemoteRecord, IGSPTable ATblHZDW)
        {
            IGSPRecord record = ATblHZDW.FindByID(ARemoteRecord.GetAsInteger("HZDWID"));
            if (record == null)
            {
                this.BizModel.ModelIntf.BeginPauseCommand();
                try
                {
                    record = ATblHZDW.NewRecord();
                    GEPSClientUtils.UpdateRecord(ARemoteRecord, record);
                    record.ID = ARemoteRecord.GetAsInteger("HZDWID");
                    ATblHZDW.Append(record);
                }
                finally
                {
                    this.BizModel.ModelIntf.EndPauseCommand();
                }
                return record;
            }
            GEPSClientUtils.UpdateRecord(ARemoteRecord, record);
            return record;
        }

        /// <summary>
        /// The bill master record, read fresh from CurrentBill on each access.
        /// </summary>
        private IGSPRecord SZJHRecord
        {
            get
            {
                return this.GetSZJHRecord();
            }
        }
    }
}
