/*
 * Fills a monthly statistics bill's detail grid from the smHZData sub-model, using the bill's NF
 * and YF. SetBillRecord must run before ActiveHZSubModel or InitXMDetailRecord, because both read
 * the bill record. In project mode the sub-model is limited to the module's own organisation, and
 * its results overwrite individual detail rows by position. Otherwise the summary action replaces
 * the whole detail view with copies of every result row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ServiceAgent;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.AQ.YAQHBJCYHZGTJ
{
	[ToolboxItem(false)]
	[GEPSTypeRegister("TGEPSYAQHBJCYHZGTJMXFrame", "月安全环保检查隐患整改统计-明细", GEPSType.Frame | GEPSType.MustNew)]
	public class GEPSYAQHBJCYHZGTJMXFrame : GEPSBillGridDetailFrame
	{
        /// <summary>
        /// Bill header set by SetBillRecord. It supplies NF, YF and ID, and the summary action
        /// stays disabled while it is null.
        /// </summary>
        private IGSPRecord FBillRecord;

		public GEPSYAQHBJCYHZGTJMXFrame()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Outside project mode JGIDs is not set here, so the sub-model keeps whatever value it
        /// already holds.
        /// </summary>
        private void ActiveHZSubModel()
        {
            if (ModuleContext.EntProject)
            {
                smHZData.Arguments.SetValue<int[]>("JGIDs", new int[] { ModuleContext.OrgID });
            }
            smHZData.Arguments.SetValue<int>("NF", FBillRecord.GetAsInteger("NF"));
            smHZData.Arguments.SetValue<int>("YF", FBillRecord.GetAsInteger("YF"));
            if (smHZData.Actived)
                smHZData.Rebuild();
            else
                smHZData.Active();
        }


        /// <summary>
        /// Pairs rows by index: ARecords[I] takes its values from result row I, so the result needs
        /// at least as many rows as ARecords. Empty input or an empty result returns before
        /// anything is logged.
        /// </summary>
        private void DoGenerateData(IGSPRecordList ARecords, GEPSSubModel ASubModel)
        {
            if (ARecords.Count == 0) return;
            IGSPRecordList LSubRecordList = ASubModel.TableByName("HZResult", "").
                CreateRecordList();
            if (LSubRecordList.Count == 0) return;
            for (int I = 0; I < ARecords.Count; I++)
            {
                GEPSClientUtils.UpdateRecord(LSubRecordList[I], ARecords[I]);
            }
            LogCommand();
        }


        #region Actions
        private void acSummayReported_Executing(object sender, EventArgs e)
        {
            ActiveHZSubModel();
            IGSPRecordList LList = GEPSUtils.CreateRecordList();
            if (ModuleContext.EntProject)
            {
                // In project mode only the current detail row is overwritten, from the first
                // result row.
                LList.Add(dsBillDetail.CurrentRecord);
                DoGenerateData(LList, smHZData);
            }
            else
            {
                // The view is cleared first, so each result row becomes a new detail row stamped
                // with this bill's ID.
                vwBillDetail.ViewIntf.Clear();
                IGSPTable LHZTable = smHZData.TableByName("HZResult", "");
                GEPSClientUtils.CopyRecords(LHZTable.CreateRecordList(), tblBillDetail.TableIntf,
                    "YAQHBJCYHZGTJID=" + FBillRecord.ID + "; *");
                LogCommand();
            }
        }
        private void acSummayReported_Updating(object sender, EventArgs e)
        {
            acSummayReported.Enabled = FBillRecord != null && CanModify;
        }


        #endregion


        public void SetBillRecord(IGSPRecord ARecord)
        {
            FBillRecord = ARecord;
        }

        /// <summary>
        /// Runs only in project mode. It appends one detail row for the module's own organisation,
        /// linked to the bill ID, and fills it from the first result row.
        /// </summary>
        public void InitXMDetailRecord()
        {
            if (ModuleContext.EntProject)
            {
                ActiveHZSubModel();
                IGSPRecordList LList = GEPSUtils.CreateRecordList();
                IGSPRecord LRecord = tblBillDetail.NewRecord();
                LRecord.SetAsInteger("JGID", this.ModuleContext.OrgID);
                LRecord.SetAsInteger("BillID", FBillRecord.ID);
                tblBillDetail.Append(LRecord);
                LList.Add(LRecord);
                DoGenerateData(LList, smHZData);
            }
        }

        protected override void  OnInit()
        {
            base.OnInit();

            // The toolbar is hidden only for a project that is not a parent project.
            tbxDetail.Visible = !ModuleFrame.ModuleContext.EntProject ||
                ModuleFrame.ModuleContext.EntParentProject;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggBillDetail.Active = true;
        }


        #region 自动生成代码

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSYAQHBJCYHZGTJMXFrame));
            this.acSummayReported = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.smHZData = new Braletor.GEPS.Data.GEPSSubModel();
            this.c1acSummayReported = new C1.Win.C1Command.C1Command();
            this.c1btnSummayReported = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSummayReported});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "AQ_YAQHBJCYHZGTJ_MX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSummayReported);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1acSummayReported);
            // 
            // acSummayReported
            // 
            this.acSummayReported.EnableExpr = "True";
            this.acSummayReported.Image = ((System.Drawing.Image)(resources.GetObject("acSummayReported.Image")));
            this.acSummayReported.ImageIndex = 16;
            this.acSummayReported.Name = "acSummayReported";
            this.acSummayReported.Owner = this;
            this.acSummayReported.Text = "汇总数据";
            this.acSummayReported.VisibleExpr = null;
            this.acSummayReported.Executing += new System.EventHandler(this.acSummayReported_Executing);
            this.acSummayReported.Updating += new System.EventHandler(this.acSummayReported_Updating);
            // 
            // smHZData
            // 
            this.smHZData.ModuleCode = null;
            this.smHZData.Name = "smHZData";
            this.smHZData.Owner = this;
            this.smHZData.PersistentValue = "HZData.sml";
            // 
            // c1acSummayReported
            // 
            this.alModuleDetail.SetAction(this.c1acSummayReported, this.acSummayReported);
            this.c1acSummayReported.Image = ((System.Drawing.Image)(resources.GetObject("c1acSummayReported.Image")));
            this.c1acSummayReported.Name = "c1acSummayReported";
            this.c1acSummayReported.Text = "汇总数据";
            // 
            // c1btnSummayReported
            // 
            this.c1btnSummayReported.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSummayReported.Command = this.c1acSummayReported;
            // 
            // GEPSYAQHBJCYHZGTJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSYAQHBJCYHZGTJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

		private IContainer components;
		private GSPAction acSummayReported;
		private GEPSSubModel smHZData;
		private C1Command c1acSummayReported;
		private C1CommandLink c1btnSummayReported;

        #endregion
	}
}
