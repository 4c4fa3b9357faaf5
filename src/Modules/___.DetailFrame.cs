/*
 * Detail frame for outbound-bill material lines. After a save that needs batch data refreshed, it
 * reloads smUpdatePC for the saved bill and merges the results into BizModel: detail rows,
 * reference tables, and the bill's CL_ZKMX lines. On data load it registers a trigger that assigns
 * default cost accounts to CL_CKD_MX rows that match an organisation and material-category filter.
 * When the current record changes, it enables or disables the grid column titled conDYJX. Before
 * saving, it validates quantities when the bill carries RWID or BWMC.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Business.Modules
{
	[GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSCLCKDDetailFrame", DisplayName = "出库单明细")]
    public class GEPSCLCKDDetailFrame : GEPSCLCKCLMXDetailFrame
    {
        #region 定义常量
        /// <summary>
        /// Caption used to find the grid column that dsBillDetail_RecordChanged toggles.
        /// </summary>
        protected const string conDYJX = "对应机械";
        #endregion

        #region 定义控件
        protected GSPAction acViewBWJHXGL;
        #endregion

        private bool FXGJXColHideInitied;

        public GEPSCLCKDDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing unless NeedUpdateCLPC is set and a bill record exists. It loads smUpdatePC
        /// filtered by the bill ID, activating it the first time and rebuilding it later, then
        /// merges the data and discards the pending command.
        /// </summary>
        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            if (!NeedUpdateCLPC)
            {
                return;
            }

            if (CurrentBill.DataRecord == null)
            {
                return;
            }

            GEPSDBUtils.AddFilterParameter(smUpdatePC, "BillID", CurrentBill.DataRecord.ID.ToString(), GEPDataType.String);
            if (smUpdatePC.Actived)
            {
                smUpdatePC.Rebuild();
            }
            else
            {
                smUpdatePC.Active();
            }
            DoUpdatePC(smUpdatePC, BizModel, CurrentBill.DataRecord, tblBillDetail.TableName);
            ModuleFrame.DiscardCommand();
        }

        /// <summary>
        /// Source rows update destination rows only when a row with the same ID already exists
        /// there; source rows with no match are skipped in these update loops.
        /// </summary>
        private void DoUpdatePC(GSPModelProvider ASrcModel, GSPModelProvider ADstModel, IGSPRecord ACurBillRecord, string AMXTableName, bool AIsZK = true)
        {
            IGSPTable srcTable = ASrcModel.TableByName(AMXTableName);
            IGSPTable dstTalbe = ADstModel.TableByName(AMXTableName);
            IGSPRecord dstRec = null;
            //更新出库单数据
            GEPSClientUtils.SyncModuleModel(ADstModel, dstTalbe, srcTable.CreateRecordList());
            for (int i = 0; i < srcTable.RecordCount; i++)
            {
                dstRec = dstTalbe.FindByID(srcTable.GetRecords(i).ID);
                if (dstRec != null)
                {
                    GEPSClientUtils.UpdateRecord(srcTable.GetRecords(i), dstRec);
                }
            }
            // The reference tables are copied whole, using a field spec that starts with each
            // table's key field.
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("HZDW").CreateRecordList(), ADstModel.TableByName("HZDW"),
                "!HZDWID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("DJ").CreateRecordList(), ADstModel.TableByName("DJ"),
                "!DJID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_CLZD").CreateRecordList(), ADstModel.TableByName("CL_CLZD"),
                "!CLID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_DWHSZD").CreateRecordList(), ADstModel.TableByName("CL_DWHSZD"),
                "!DWHSID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_JGTCD_MX").CreateRecordList(), ADstModel.TableByName("CL_JGTCD_MX"),
                "!CLJGTCDMXID; *", null);

            //更新出库单明细数据
            string sZKZCSQL = AIsZK ? "CL_ZKMX" : "CL_ZCMX";
            // Picks CL_ZKMX when AIsZK is true (the default, and the only case OnAfterSave uses),
            // otherwise CL_ZCMX. With DJID 42 the statement is "delete from CL_ZKMX where
            // (DJID=42)". The bill's old lines are cleared before the source lines are copied in.
            ADstModel.ExecuteSQL(string.Format("delete from {0} where (DJID={1})", sZKZCSQL, ACurBillRecord.GetAsInteger("DJID")));

            srcTable = ASrcModel.TableByName(sZKZCSQL);
            dstTalbe = ADstModel.TableByName(sZKZCSQL);
            string ZKZCMXID = AIsZK ? "ZKMXID" : "ZCMXID";

            GEPSClientUtils.CopyRecords(srcTable.CreateRecordList(),
                dstTalbe, string.Format("!{0};*", ZKZCMXID), null);
            // A second pass then overwrites the matching destination rows field by field from the
            // source.
            for (int i = 0; i < srcTable.RecordCount; i++)
            {
                dstRec = dstTalbe.FindByID(srcTable.GetRecords(i).ID);
                if (dstRec != null)
                {
                    GEPSClientUtils.UpdateRecord(srcTable.GetRecords(i), dstRec);
                }
            }
            
        }
        protected override void OnInit()
        {
            base.OnInit();
             
            // Projects that are not EntProject load a different grid layout file.
            if (ModuleContext != null && !ModuleContext.EntProject)
            {
                this.ggBillDetail.PersistentValue = "CLMX_GS.GSF";
            }
        }
      
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The trigger only covers rows whose ~CKDID.~LYDWID.GLJGID equals the current
            // organisation or is null, and whose material category LX is neither 4 nor 8.
            string sFilter = String.Format("((~CKDID.~LYDWID.GLJGID = {0}) or (~CKDID.~LYDWID.GLJGID IS Null))",
                   ModuleContext.OrgID);

            sFilter += " and (~CLID.~CLLBID.LX <> 4) and (~CLID.~CLLBID.LX <> 8)";

            GEPSAssignDefaultCBKMTrigger AssignDefaultCBKMTrigger = new GEPSAssignDefaultCBKMTrigger(BillFrame.MainTable.TableIntf, "", "");
            AssignDefaultCBKMTrigger.AddDetailTable(BizDB.TableByName("CL_CKD_MX"), "~BillID",
                "~CLID", sFilter, true);
            ModelTriggers.Add(AssignDefaultCBKMTrigger);
        }
 
        private void dsBillDetail_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // Scans the columns from last to first and matches captions from the first title row,
            // so title cell i must belong to column setting i.
            for (int i = ggBillDetail.GridSetting.ColSettings.Count - 1; i >= 0; i--)
            {
                if (Braletor.Common.GrandStrUtils.SameText(ggBillDetail.GridSetting.TitleRows[0].Cells[i].Caption, conDYJX))
                {
                    // When the record or its CLID is null the scan continues without change.
                    // Otherwise the column is enabled only if the same CKDID has a line with
                    // category LX 16, and the method returns after the first match.
                    if ((e.Record != null) && (e.Record.FindField("CLID").Value != null))
                    {
                        IGSPTable detailBzTable = BizModel.TableByName("CL_CKD_MX").
                            ExecuteSQL(String.Format("select * from CL_CKD_MX where (CKDID={0}) and (~CLID.~CLLBID.LX = 16)",
                            e.Record.EvalExpr("CKDID").AsInteger), false);
                        if (detailBzTable != null && detailBzTable.RecordCount != 0)
                        {
                            this.ggBillDetail.GridSetting.ColSettings[i].Enabled = true;
                            this.ggBillDetail.ReBind(true, true);
                        }
                        else
                        {
                            this.ggBillDetail.GridSetting.ColSettings[i].Enabled = false;
                            this.ggBillDetail.ReBind(true, true);
                        }
                        return;
                    }
                }
            }
        }
        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            // Runs only outside browse state with at least one detail row. In that case canSave is
            // replaced by the CKSL quantity check when RWID or BWMC is set, and otherwise left as
            // it was.
            if ((BillFrame.DataStateModulePream != DataState.dsBrowse) && (DetailView.RecordCount != 0))
            {
                if (!CurrentBill.DataRecord.GetIsNull("RWID") || !CurrentBill.DataRecord.GetIsNull("BWMC"))
                {
                    canSave = GEPSCLHelper.CheckCLXE(BillFrame, DetailView, "CKSL");
                }
            }
        }

        /// <summary>
        /// Returns the detail record under the cursor. AParam is ignored.
        /// </summary>
        public IGSPRecord GetEditRecord(Object AParam)
        {
            return dsBillDetail.CurrentRecord;
        }

        public IGSPRecordList GetSelectRecords(Object AParam)
        {
            return ggBillDetail.GetSelectedRecords();
        }

        /// <summary>
        /// Creates the extra action, wires the commands, and subscribes the record-changed handler
        /// that toggles the column.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLCKDDetailFrame));
            this.acViewBWJHXGL = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect});
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            this.alModuleDetail.Actions.Add(this.acViewBWJHXGL);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
             this.acViewBWJHXGL.EnableExpr = null;
            this.acViewBWJHXGL.Image = ((System.Drawing.Image)(resources.GetObject("acViewBWJHXGL.Image")));
            this.acViewBWJHXGL.ImageIndex = 19;
            this.acViewBWJHXGL.Name = "acViewBWJHXGL";
            this.acViewBWJHXGL.Owner = this;
            this.acViewBWJHXGL.Text = "查看部位计划相关量";
            this.acViewBWJHXGL.VisibleExpr = null;
            this.dsBillDetail.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsBillDetail_RecordChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSCLCKDDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
