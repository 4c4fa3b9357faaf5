/*
 * Keeps a statement's source-document detail list in step with two per-statement summary views:
 * materials (vwSHMX) and additional fees (vwFJFMX). Selecting documents appends detail rows. Each
 * appended row adds its quantity to summary rows keyed by material or fee plus unit price. A
 * before-delete trigger on the detail table subtracts that quantity again when a row is removed.
 * The trigger is attached after data loads and detached with the same delegate instance. The
 * sub-model smSHMX supplies the CL_SHXP records for the selected IDs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Microsoft.Office.Interop.Word;
using C1.Win.C1Command;
using System.Data.SqlClient;

namespace Braletor.GEPS.Business.Modules.SHDZD

{
	/// <summary>
	/// Registers the frame under the key TGEPSSHDZD_DJMXDetailFrame so the framework can create it
	/// by that key.
	/// </summary>
	[GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSSHDZD_DJMXDetailFrame", DisplayName = "商混对账单--单据明细")]
	public class GEPSSHDZD_DJMXDetailFrame : GEPSBillDJDetailFrame
	{
		/// <summary>
		/// Created once and reused, so that OnDetachTriggers removes the very delegate instance
		/// OnAfterLoadData attached.
		/// </summary>
		private  TGSPBeforeDeleteRecordHandler fHandler;
		private System.ComponentModel.IContainer components;
		protected internal Braletor.GSP.WinForm.GSPTable tblSHMX;
		protected internal Braletor.GSP.WinForm.GSPTable tblFJFMX;
		protected internal Braletor.GSP.WinForm.GSPView vwSHMX;
		protected internal Braletor.GSP.WinForm.GSPView vwFJFMX;
		protected internal Braletor.GEPS.Data.GEPSSubModel smSHMX;
		
		public GEPSSHDZD_DJMXDetailFrame()
		{
			InitializeComponent();
			
		}
		
		/// <summary>
		/// 查看来源单据
		/// </summary>
		protected override void OnBrowseBill()
		{
			// Follows the current detail row's ~SHXPID master link and opens the DJ_SHXP document
			// whose ID is that master's DJID.
			IGSPRecord r =ggBillDetail.GetCurRecord().GetMasterRecord("~SHXPID");
			GEPSModuleUtils.BrowseBill(GEPSModelTypes.DJ_SHXP, new int[] { r.GetAsInteger("DJID") }, this.Module.ModuleContext, null);
		} 
		
		/// <summary>
		/// Builds the SHXPIDs integer-list parameter on smSHMX from every selected record; an empty
		/// selection yields an empty list.
		/// </summary>
		private void AddFilterParameter(IGSPRecordList ASelectedRecords)
        {
            List<int> AIDs = null;

            AIDs = new List<int>();
            for (int i = 0; i < ASelectedRecords.Count; i++)
            {
                AIDs.Add(ASelectedRecords[i].GetAsInteger("SHXPID"));
            }
            GEPSDBUtils.AddIntegerListFilterParameter(this.smSHMX, "SHXPIDs", AIDs, true);

        }
		 
		/// <summary>
		/// Runs on every load, while the handler instance stays the same across loads.
		/// </summary>
		protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
			vwSHMX.Active();
			vwFJFMX.Active();
			
            if (this.fHandler == null)
            {
                this.fHandler = new TGSPBeforeDeleteRecordHandler(SyncSHMXBeforeDeleteDJ);
            }
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(this.tblBillDetail, this.fHandler, true, true);
        } 
        
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(this.tblBillDetail, this.fHandler, true);
            base.OnDetachTriggers();
        }
		 
        protected override void OnSelectBill()
        {
            // Clear sits in finally so the editor is cleared even if Activate throws; the using
            // block then disposes it.
            using (GEPSEditor editor = CreateEditor("edtrSelectSHXP", this.vwBillDetail.ViewIntf))
            {
                try
                {
                    editor.Activate();
                }
                finally
                {
                    editor.Clear();
                }
            }
        }

        /// <summary>
        /// InitializeComponent leaves both summary tables with a null Database; they are bound to
        /// the bill frame's business database here.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
			this.tblSHMX.Database = this.BillFrame.BizDB;
			this.tblFJFMX.Database = this.BillFrame.BizDB;
        }

        /// <summary>
        /// 流水二维表结构不同，无法使用通用的实现。
        /// </summary>
        /// <returns></returns>
        internal protected override string GetDJMXModuleCode()
        {
            string result = "MODULE.SHXP";
            return result;
        }
		
		/// <summary>
		/// AParam must be an IGSPModel; otherwise AModel is null and the TableByName call throws.
		/// </summary>
		public virtual void DoHandleSelectBills(IGSPRecordList ARecords, object AParam)
        {  
			IGSPModel AModel = AParam as IGSPModel;
			IGSPRecord rec;
			IGSPTable tbSHXP;
			// Pushes fee unit prices from the passed model's CL_SHXP_SHFJF rows into the business
			// database before any summary is built.
			IGSPRecordList rdSHFJF=AModel.TableByName("CL_SHXP_SHFJF", "").CreateRecordList("", null);
			DoSynFJFData(rdSHFJF);
			
			// An active sub-model gets the new ID filter and is rebuilt. An inactive one receives
			// the filter before its first activation.
			if (this.smSHMX.Actived)
            {
                this.smSHMX.Active();
                AddFilterParameter(ARecords);
                this.smSHMX.Active();
                this.smSHMX.Rebuild();
            }
            else
            {
            	AddFilterParameter(ARecords);
                this.smSHMX.Active();
            }
			
			tbSHXP=BizDB.TableByName("CL_SHXP");
			for (int i = 0; i < ARecords.Count; i++)
			{
				int SHXPID=ARecords[i].GetAsInteger("SHXPID");
                // Documents already in the detail list are skipped, so selecting the same document
                // twice does not count its quantity twice.
                if (vwBillDetail.Locate("SHXPID", ARecords[i].GetAsInteger("SHXPID")) == null)
                {
                    rec = vwBillDetail.NewRecord();
                    rec.SetAsInteger("SHXPID", ARecords[i].GetAsInteger("SHXPID"));
					IGSPRecord rSHXP;
					rSHXP=tbSHXP.Locate("SHXPID",SHXPID);
					// UpdateRecord is given the DJ;JE field list for the selected record and the
					// located CL_SHXP record. HTDJ is then read from that CL_SHXP record's DJ.
					GEPSClientUtils.UpdateRecord(ARecords[i],rSHXP,"DJ;JE");
					rec.SetAsFloat("HTDJ",rSHXP.GetAsFloat("DJ"));
                    vwBillDetail.Append(rec);
                    // 更新对账单材料明细
                    IGSPRecord r;
					// The summary is fed from the sub-model's copy of the document, which the
					// SHXPIDs filter loaded.
					r = this.smSHMX.TableByName("CL_SHXP", "").FindByID(ARecords[i].GetAsInteger("SHXPID"));
                    SyncSHMX(r);
                }
			}
			
		} 
		
		/// <summary>
		/// Matches rows by SHXPSHFJFID and overwrites DJ only where it differs.
		/// BeginUpdate/EndUpdate are paired by the finally block.
		/// </summary>
		private void DoSynFJFData(IGSPRecordList ARecords)
		{
			try
			{
				this.BizModel.BeginUpdate();
				for (int i = 0; i < ARecords.Count; i++)
				{
					// The business table's record list is created anew for the bound, the
					// comparison and the assignment in each pass.
					for (int j = 0; j < this.BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList("", null).Count; j++)
					{
						if (ARecords[i].GetAsInteger("SHXPSHFJFID") == this.BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList("", null)[j].GetAsInteger("SHXPSHFJFID") && ARecords[i].GetAsFloat("DJ")!=this.BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList("", null)[j].GetAsFloat("DJ"))
						{
							this.BizDB.TableByName("CL_SHXP_SHFJF").CreateRecordList("", null)[j].SetAsFloat("DJ",ARecords[i].GetAsFloat("DJ"));
						}
					}
				}
			}
			finally
			{
				this.BizModel.EndUpdate();
			}
		}
		
        public void SyncSHMX_SyncSHFJF(IGSPRecord ASHXPRecord)
        {
            IGSPRecord rec;
			IGSPRecordList rl;
			rl=ASHXPRecord.GetDetailRecords("CL_SHXP_SHFJF","",false);
			for(int i=0;i<rl.Count;i++)
			{
				rec=this.vwFJFMX.Locate("SHFJFID;HTDJ",new object[]{rl[i].GetAsInteger("SHFJFID"),rl[i].GetAsFloat("DJ")});
				if (rec==null)
				{
					rec=this.vwFJFMX.NewRecord();
					rec.SetAsInteger("SHFJFID",rl[i].GetAsInteger("SHFJFID"));
					rec.SetAsFloat("HTDJ",rl[i].GetAsFloat("DJ"));
					rec.SetAsFloat("TJSL",ASHXPRecord.GetAsFloat("SL"));
					this.vwFJFMX.Append(rec);
				}
				else
				{
					rec.SetAsFloat("TJSL",rec.GetAsFloat("TJSL")+ASHXPRecord.GetAsFloat("SL"));
				}
			}
        }

        private void SyncSHMX(IGSPRecord ADJRecord)
        {
            IGSPRecord rec;
			IGSPRecord rSHHTMX=ADJRecord.GetMasterRecord("~SHHTMXID");
			// Rows merge only when both the material and the price match. For example, material 5
			// at 300 with SL 10 and then 6 gives one row with TJSL 16, while 5 at 320 gets its own
			// row.
			rec = this.vwSHMX.Locate("CLID;HTDJ", new object[] { rSHHTMX.GetAsInteger("CLID"), ADJRecord.GetAsFloat("DJ") });
			if (rec == null)
			{
				rec = this.vwSHMX.NewRecord();
				rec.SetAsInteger("CLID", rSHHTMX.GetAsInteger("CLID"));
				rec.SetAsFloat("HTDJ", ADJRecord.GetAsFloat("DJ"));
				rec.SetAsFloat("TJSL", ADJRecord.GetAsFloat("SL"));
				this.vwSHMX.Append(rec); 
			}
			else
			{
				rec.SetAsFloat("TJSL", rec.GetAsFloat("TJSL") + ADJRecord.GetAsFloat("SL"));
			}
			
			SyncSHMX_SyncSHFJF(ADJRecord);
        }
		
		/// <summary>
		/// Mirrors SyncSHMX_SyncSHFJF: it subtracts the document's SL from each matching fee row
		/// and deletes a row when TJSL reaches exactly 0.
		/// </summary>
		public void SyncSHMXBeforeDeleteDJ_SyncSHFJFWhenDelete(IGSPRecord ASHXPRecord)
        {
            IGSPRecord rec;
			IGSPRecordList rl;
			rl=ASHXPRecord.GetDetailRecords("CL_SHXP_SHFJF","",false);
			for(int i=0;i<rl.Count;i++)
			{
				rec=this.vwFJFMX.Locate("SHFJFID;HTDJ",new object[]{rl[i].GetAsInteger("SHFJFID"),rl[i].GetAsFloat("DJ")});
				if (rec!=null)
				{
					rec.SetAsFloat("TJSL",rec.GetAsFloat("TJSL")-ASHXPRecord.GetAsFloat("SL"));
					if (rec.GetAsFloat("TJSL")==0)
						{
							rec.Delete();
						}
				}
			}
        }

        /// <summary>
        /// ACanDelete is never changed, so deletion always proceeds after the summaries are
        /// reduced.
        /// </summary>
        private void SyncSHMXBeforeDeleteDJ(IGSPRecord ADJRecord, ref bool ACanDelete)
        {
            IGSPRecord rSH;
			IGSPRecord rec;

			rSH = ADJRecord.GetMasterRecord("~SHXPID");
			rec = rSH.GetMasterRecord("~SHHTMXID");
			
			// The same CLID;HTDJ key is used here as when the row was added. Deleting the two
			// documents from the example above leaves 6 and then 0, and at 0 the row is removed.
			rec = this.vwSHMX.Locate("CLID;HTDJ", new object[] { rec.GetValue("CLID"), rSH.GetValue("DJ") });
            if (rec != null)
            {
                rec.SetAsFloat("TJSL", rec.GetAsFloat("TJSL") - rSH.GetAsFloat("SL"));
                if (rec.GetAsFloat("TJSL") == 0)
                {
                    rec.Delete();
                }
            }
			
			SyncSHMXBeforeDeleteDJ_SyncSHFJFWhenDelete(rSH);
        }
		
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSHDZD_DJMXDetailFrame));
			this.vwSHMX = new Braletor.GSP.WinForm.GSPView();
			this.tblSHMX = new Braletor.GSP.WinForm.GSPTable();
			this.tblFJFMX = new Braletor.GSP.WinForm.GSPTable();
			this.vwFJFMX = new Braletor.GSP.WinForm.GSPView();
			this.smSHMX = new Braletor.GEPS.Data.GEPSSubModel();
			this.alModuleDetail.BeginInit();
			this.c1chModuleDetail.BeginInit();
			this.SuspendLayout();
			// 
			// acSelectBill
			// 
			this.acSelectBill.Image = ((System.Drawing.Image)(resources.GetObject("acSelectBill.Image")));
			this.acSelectBill.ImageIndex = 20;

			this.acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseBill.Image")));
			this.acBrowseBill.ImageIndex = 36;

			c1chModuleDetail.SetC1ContextMenu(ggBillDetail, pmBillDetail);
			this.ggBillDetail.PersistentValue = "DJMX.GSF";

            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectBill,
            this.c1btnDelete,
            this.c1btnBrowseBill});
            

			this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);

			this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);


			this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
		
			this.acImportExcel.VisibleExpr = "false";
			this.acExportExcel.VisibleExpr = "";
			this.tblBillDetail.TableName = "CL_SHDZD_DJMX";

			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);

			this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);

			this.c1chModuleDetail.Commands.Add(this.pmBillDetail);

			// 
			// vwSHMX
			// 
			this.vwSHMX.Filter = "BillID = @dsBillList.ID";
			this.vwSHMX.Name = "vwSHMX";
			this.vwSHMX.Owner = this;
			this.vwSHMX.Table = this.tblSHMX;
				// 
				// tblSHMX
				// 
			this.tblSHMX.Database = null;
			this.tblSHMX.Name = "tblSHMX";
			this.tblSHMX.Owner = this;
			this.tblSHMX.TableName = "CL_SHDZD_CLMX";
				// 
				// tblFJFMX
				// 
			this.tblFJFMX.Database = null;
			this.tblFJFMX.Name = "tblFJFMX";
			this.tblFJFMX.Owner = this;
			this.tblFJFMX.TableName = "CL_SHDZD_SHFJF";
				// 
				// vwFJFMX
				// 
			this.vwFJFMX.Filter = "BillID = @dsBillList.ID";
			this.vwFJFMX.Name = "gspView1";
			this.vwFJFMX.Owner = this;
			this.vwFJFMX.Table = this.tblFJFMX;
				// 
				// smSHMX
				// 
			this.smSHMX.ModuleCode = null;
			this.smSHMX.Name = "smSHMX";
			this.smSHMX.Owner = this;
			this.smSHMX.PersistentValue = "MODULE.SHDZD.SHMX";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSSHDZD_DJMXDetailFrame";
			this.alModuleDetail.EndInit();
			this.c1chModuleDetail.EndInit();
			this.ResumeLayout(false);
		}
	}
}
