/*
 * Shows the detail rows of a temporary machinery settlement bill (JX_LSJSD_DJMX) and, through
 * tblJXMX and vwJXMX, its machinery rows (JX_LSJSD_JXMX). Picking source bills runs
 * GEPSLSJXJSDMXBuilder, which adds detail rows, copies machinery and fee lines, and adds up
 * quantities. Deleting a detail row goes through a before-delete trigger that undoes that work.
 * The trigger is attached after each data load and removed in OnDetachTriggers.
 */
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Modules.LSJXJSD
{
    [GEPSTypeRegister("TGEPSLSJXJSDDJMXFrame", "临时机械设备结算单-单据明细", GEPSType.TGEPSBillDetail)]
    public class GEPSLSJXJSDDJMXFrame : Braletor.GEPS.Business.Modules.Common.GEPSBillDJDetailFrame
    {
        /// <summary>
        /// Created once and kept, so the attach and detach calls pass the same delegate instance.
        /// </summary>
        private TGSPBeforeDeleteRecordHandler _DoUpdateResouceBeforeDelHandler;
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.GSPTable tblJXMX;
        private Braletor.GSP.WinForm.GSPView vwJXMX;

        public GEPSLSJXJSDDJMXFrame()
            : base()
        {
            InitializeComponent();
        }
        
        protected override void OnInit()
        {
            // The designer leaves tblJXMX.Database null. It is bound here, after the base
            // initialisation, so vwJXMX has a database when OnLoadData activates it.
            base.OnInit();

            //关联基础库
            tblJXMX.Database = this.BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // vwJXMX is filtered in the designer by BillID = @dsBillList.ID, so activating it
            // after the base load shows the machinery rows for the current bill.
            vwJXMX.Active();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            if (_DoUpdateResouceBeforeDelHandler == null)
            {
                _DoUpdateResouceBeforeDelHandler = new TGSPBeforeDeleteRecordHandler(DoUpdateResouceBeforeDel);
            }

            // This runs on every load, but the delegate it passes is always the cached one, which
            // OnDetachTriggers later removes.
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail.TableIntf, _DoUpdateResouceBeforeDelHandler, true, true);
        }

        /// <summary>
        /// <para>脱开业务库触发器和数据库触发器</para>
        /// <para>在触发器的Detach事件执行,该事件执行时tblBillDetail.TableIntf还存在</para>
        /// <para>该事件在BeforeDetachTrigger所有控件的触发器之前</para>
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail.TableIntf, _DoUpdateResouceBeforeDelHandler, true);
            base.OnDetachTriggers();
        }

        public virtual void DoHandleSelectDJs(IGSPRecordList ARecords, object AParam)
        {
            // Passes the picked source records, the current settlement's record, the editable
            // detail view and the machinery view to the builder, which adds the new detail rows
            // and copies machinery and fee lines.
            GEPSLSJXJSDMXBuilder.Execute<GEPSLSJXJSDMXBuilder>(ARecords, BillFrame.CurrentBill.DataRecord, tblBillDetail.ViewIntf, tblJXMX.ViewIntf);
        }

        protected internal override string GetDJMXModuleCode()
        {
            return "MODULE.LSJXSYD";
        }

        protected IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord)
        {
            // Follows the detail row's LSSYDID reference to its DJID, then looks that ID up in the
            // DJ table; the builder has a matching lookup that reaches DJ through the settlement
            // record's database.
            IGSPRecord vDJRecord = BizDB.TableByName("DJ").FindByID(ADJMXRecord.EvalExpr("~LSSYDID.DJID").AsInteger);
            return vDJRecord;
        }

        protected override void OnSelectBill()
        {
            // The editor is disposed when the using block ends. If CreateEditor returns null,
            // nothing opens.
            using (GEPSEditor c = this.CreateEditor("edtrSelectBill", tblBillDetail.ViewIntf))
            {
                if (c != null)
                    c.Activate();
            }
        }

        protected override void OnBrowseBill()
        {
            // Works from the grid's current detail row; the linked DJ record's DJLX and DJID pick
            // the bill to browse.
            IGSPRecord vDJRecord = GetXTDJRecord(ggBillDetail.GetCurRecord());
            GEPSModuleUtils.BrowseBill(vDJRecord.GetAsString("DJLX"),
                                        new int[] {vDJRecord.GetAsInteger("DJID")},
                                        ModuleContext, null);
        }

        /// <summary>
        /// ACanDelete is never changed, so this handler does not block the deletion. It only
        /// reverses what the builder added for this row's LSSYDID.
        /// </summary>
        private void DoUpdateResouceBeforeDel(IGSPRecord ARecord, ref bool ACanDelete)
        {
            //更新单据结算标志
            GetXTDJRecord(ARecord).SetAsBoolean("JSBZ", false);

            //清空从单据引用到机械的结算工作量
            IGSPRecord vRecord;
            IGSPRecordList vRecords = GSPEngine.Instance().CreateRecordList();
            // Machinery rows of this settlement, selected by LSJSDID equal to the current bill ID.
            IGSPRecordList vJXRecords = tblJXMX.CreateRecordList(string.Format("LSJSDID = {0}"
              , BillFrame.CurrentBill.ID), null);
            IGSPTable vTable = BizDB.TableByName("JX_LSSYD_MX");
            for (int vIndex = 0; vIndex < vJXRecords.Count; ++vIndex)
            {
                // Sums GZL over the source bill's JX_LSSYD_MX lines that match this machinery row
                // on JXID, GZNR, JFDW and DJ. This is the same sum that the builder's
                // UpdateAfterSynDJMX adds to TJGZL when the bill is picked.
                double vTJGZL = vTable.EvalExpr(string.Format(@"GZL[(LSSYDID = {0}) and (JXID = {1}) and (GZNR = '{2}') and (JFDW = '{3}') and (DJ = {4})].Sum",
                    ARecord.GetAsInteger("LSSYDID"), vJXRecords[vIndex].GetAsInteger("JXID"), vJXRecords[vIndex].GetAsString("GZNR"), vJXRecords[vIndex].GetAsString("JFDW"),
                    vJXRecords[vIndex].GetAsFloat("DJ"))).AsFloat;
                // Example: a TJGZL of 30 with a matching sum of 10 leaves 20, while a row fed only
                // by this bill, with a TJGZL of 10, drops to 0.
                vJXRecords[vIndex].SetAsFloat("TJGZL", vJXRecords[vIndex].GetAsFloat("TJGZL") - vTJGZL);
            }

            // Rows whose TJGZL is now exactly 0 are gathered and removed in one batch; rows still
            // fed by other picked bills stay.
            for (int vIndex = vJXRecords.Count - 1; vIndex >= 0; --vIndex)
            {
                if (vJXRecords[vIndex].GetAsFloat("TJGZL") == 0)
                {
                    vRecords.Add(vJXRecords[vIndex]);
                }
            }
            BizModel.ModelIntf.BatchRemoveRecord(vRecords);
            //清空从单据引用到机械其它费用的费用
            vJXRecords = BizDB.TableByName("JX_LSSYD_FYMX").CreateRecordList(string.Format(@"LSSYDID={0}", ARecord.GetAsInteger("LSSYDID")), null);
            // This settlement's fee rows, matched below by LSSYDFYMXID against the source bill's
            // fee lines. Only matches are deleted, and fee lines without a match are skipped.
            IGSPView vViewObj = BizDB.TableByName("JX_LSJSD_QTFYMX").CreateStaticView(string.Format(@"LSJSDID={0}", BillFrame.CurrentBill.ID), null);
            for (int vIndex = 0; vIndex < vJXRecords.Count; ++vIndex)
            {
                vRecord = vViewObj.Locate("LSSYDFYMXID", new object[] { vJXRecords[vIndex].GetAsInteger("LSSYDFYMXID") });
                if (vRecord != null)
                {
                    vRecord.Delete();
                }
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSLSJXJSDDJMXFrame));
            this.tblJXMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwJXMX = new Braletor.GSP.WinForm.GSPView();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // C1SelectBill
            // 
            ((Braletor.GSP.WinForm.Actions.Action)(this.acSelectBill)).Image = ((System.Drawing.Image)(resources.GetObject("acSelectBill.Image")));
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            this.C1SelectBill.Image = ((System.Drawing.Image)(resources.GetObject("C1SelectBill1.Image")));
            // 
            // c1acDelete
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.c1acDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acDelete.Image")));
            // 
            // c1acBrowseBill
            // 
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            this.c1acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("c1acBrowseBill1.Image")));
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.PersistentValue = "DJMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.c1btnSelectBill,
                this.c1btnDelete,
                this.c1btnBrowseBill});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            //
            //pmBillDetail
            //
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.c1CommandLinkExportExcel,
                this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "JX_LSJSD_DJMX";
            // 
            // acExportExcel
            // 
            this.acExportExcel.VisibleExpr = "";
            //
            //c1chModuleDetail
            //
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.C1SelectBill);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            // 
            // tblJXMX
            // 
            this.tblJXMX.Database = null;
            this.tblJXMX.Name = "tblJXMX";
            this.tblJXMX.Owner = this;
            this.tblJXMX.TableName = "JX_LSJSD_JXMX";
            // 
            // vwJXMX
            // 
            this.vwJXMX.Filter = "BillID = @dsBillList.ID";
            this.vwJXMX.Name = "vwJXMX";
            this.vwJXMX.Owner = this;
            this.vwJXMX.Table = this.tblJXMX;
            // 
            // GEPSLSJXJSDDJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = ((System.Windows.Forms.AutoScaleMode)(System.Windows.Forms.AutoScaleMode.Font));
            this.Name = "GEPSLSJXJSDDJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
