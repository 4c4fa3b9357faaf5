/*
 * Shows the rating rows for the company selected in the master list and keeps that company's HZDW
 * record in step with its newest rating (PDDJ and PDZT). OnInit uses the module-state flag
 * PJIsDeployed to pick the detail table and grid layout: HZDW_PDXX when the flag is set,
 * HZDW_SelfPJ when it is not. Only in the HZDW_SelfPJ case does OnAfterLoadData attach insert,
 * delete and field-update triggers, which all lead to DoUpdateHZDWFields. OnDetachTriggers removes
 * them under the same flag check. The interface callbacks go to DoUpdate, which reads HZDW_PJXX
 * instead, and two toolbar actions open the selected bill or a history sub-form.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.Business.Modules.GYSPJ;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business.Modules.GYSML
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSHZDW_PDXXDetailFrame", GEPSType.ModuleOtherFrame)]
    public class GEPSHZDW_PDXXDetailFrame: GEPSModuleGridDetailFrame, IGSPAfterUpdateFieldEvent,IGSPAfterDeleteRecordEvent
    {

        #region other
        /// <summary>
        /// Tells DoUpdateHZDWFields which trigger fired; only dtAdd changes its flow.
        /// </summary>
        public enum ModuleState { dtNone, dtAdd, dtDel, dtUpdate };

        /// <summary>
        /// The delegates are kept in fields so that OnDetachTriggers can pass the same instances it
        /// attached. They are created once, so repeated loads reuse them.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateFieldsHandler = null;
        private TGSPAfterInsertRecordHandler _afterInsertSelfPJXXHandler = null;
        private TGSPAfterDeleteRecordHandler _afterDelSeflPJXXHandler = null;

        private System.ComponentModel.IContainer components = null;
        protected internal GSPAction acBrowsePDXX;
        private C1CommandLink c1CommandLink4;
        private C1CommandLink c1CommandLink5;
        protected internal GSPFieldValueItem gspFieldValueItem1;
        protected internal GSPFieldValueItem gspFieldValueItem2;
        private C1Command c1CommandBrowsePDXX;
        private C1CommandLink c1CommandLink1;
        private GSPAction acBrowseLSXX;
        private C1Command c1CommandacBrowseLSXX;
        private C1CommandLink c1CommandLink2;

        [DesignerSerializationVisibility((DesignerSerializationVisibility.Hidden))]
        [Browsable(false)]
        public IGSPTable HZDWTable
        {
            get { return BizModel.TableByName("HZDW"); }
        }

        [DesignerSerializationVisibility((DesignerSerializationVisibility.Hidden))]
        [Browsable(false)]
        public IGSPTable PJXXTable
        {
            get { return BizModel.TableByName("HZDW_PJXX"); }
        }

        [DesignerSerializationVisibility((DesignerSerializationVisibility.Hidden))]
        [Browsable(false)]
        public IGSPTable SelfPJXXTable
        {
            get { return BizModel.TableByName("HZDW_SelfPJ"); }
        }
        #endregion

        public GEPSHZDW_PDXXDetailFrame():base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the bill named by the current detail row's DJLX and DJID. GYSHandler is passed so
        /// it can adjust the frame that opens.
        /// </summary>
        private  void acBrowsePDXX_Executing(object sender, EventArgs e)
        {
            string djlx = dsModuleDetail.GetAsString("DJLX");
            int[] djids = new int[] { dsModuleDetail.GetAsInteger("DJID") };
            GEPSModuleUtils.BrowseBill(djlx, djids, this.ModuleContext, GYSHandler, "MODULE*", false, true);
        }

        private void acBrowseLSXX_Executing(object sender, EventArgs e)
        {
            // The cast requires MasterFrame to be a GEPSHZDWFrame. The Updating handler keeps this
            // action disabled while the master list has no current record.
            GEPSHZDWLSXXSubForm.Execute(Module, ((GEPSHZDWFrame)(this.MasterFrame)).dsList.CurrentRecord.GetAsInteger("HZDWID"));
        }

        private void acBrowseLSXX_Updating(object sender, EventArgs e)
        {
            acBrowseLSXX.Enabled = acBrowseLSXX.EnableState && ((GEPSHZDWFrame)(this.MasterFrame)).dsList.CurrentRecord != null ;
        }

        /// <summary>
        /// For the two known frame types, this narrows the layout and clears the first view
        /// provider's filter so the opened bill is shown without filtering. Any other module is
        /// left unchanged.
        /// </summary>
        public void GYSHandler(IGEPSBillModule iBillModule)
        {

            if (iBillModule is GEPSGYSCPWithLBFrame)
            {
                GEPSGYSCPWithLBFrame frmGYSCPWithLB = iBillModule as GEPSGYSCPWithLBFrame;
                frmGYSCPWithLB.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
                frmGYSCPWithLB.DataSourceBillList.ViewProviders[0].Filter = "";
            }
            else if (iBillModule is GEPSGYSPJWithLBFrame)
            {
                GEPSGYSPJWithLBFrame frmGEPSGYSPJWithLB = iBillModule as GEPSGYSPJWithLBFrame;
                frmGEPSGYSPJWithLB.GetggGYSLB.Visible = false;
                frmGEPSGYSPJWithLB.DataSourceBillList.ViewProviders[0].Filter = "";
            }
        }

        /// <summary>
        /// 更新HZDW的评定结果以及评定等级
        /// </summary>
        private void DoUpdate(IGSPRecord ARecord)
        {
            // Loads the HZDW_PJXX rows for this company, newest PDRQ first, so row 0 is the latest
            // rating.
            IGSPTable pxxTable = PJXXTable.ExecuteSQL(string.Format("SELECT * FROM HZDW_PJXX WHERE HZDWID = {0} ORDER BY PDRQ Desc;", ARecord.GetAsInteger("HZDWID")));
            object selfdjs_hzdwid = ARecord.GetAsInteger("HZDWID");
            IGSPRecord hzdwRecord = HZDWTable.Locate("HZDWID", selfdjs_hzdwid);
            // If the company is not in the loaded HZDW table, nothing is changed.
            if (hzdwRecord == null)
            {
                return;
            }
            // PDZT is first reset to HG and then replaced only if the newest row has a non-null
            // PDZT. PDDJ is copied even when it is null. With no rows, PDDJ is cleared and PDZT
            // stays HG.
            object hzdwdjs = GEPSModelTypes.HZDW_PDZT_HG;
            hzdwRecord.SetValue("PDZT", hzdwdjs);
            if (pxxTable.RecordCount > 0)
            {
                hzdwdjs = pxxTable.GetRecords(0).GetValue("PDZT");
                if (!pxxTable.GetRecords(0).GetIsNull("PDZT"))
                {
                    hzdwRecord.SetValue("PDZT", hzdwdjs);
                }
                hzdwdjs = pxxTable.GetRecords(0).GetValue("PDDJ");
                hzdwRecord.SetValue("PDDJ", hzdwdjs);
            }
            else
            {
                hzdwRecord.SetIsNull("PDDJ", true);
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Project-level modules use HZDW_PDXX, so the HZDW_SelfPJ triggers are not needed
            // there.
            if (IsDeployedPJ())
            {
                return;
            }
            if (_afterUpdateFieldsHandler == null)
            {
                _afterUpdateFieldsHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateFieldHandler);
            }
            if (_afterInsertSelfPJXXHandler == null)
            {
                _afterInsertSelfPJXXHandler = new TGSPAfterInsertRecordHandler(DoInsertSelfPJXXHandler);
            }
            if (_afterDelSeflPJXXHandler == null)
            {
                _afterDelSeflPJXXHandler = new TGSPAfterDeleteRecordHandler(DoDelSeflPJXXHandler);
            }
            // Only edits to PDRQ, PDDJ or PDZT trigger a refresh of the master fields.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(SelfPJXXTable, new String[] { "PDRQ", "PDDJ", "PDZT" }, _afterUpdateFieldsHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(SelfPJXXTable, _afterInsertSelfPJXXHandler, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(SelfPJXXTable, _afterDelSeflPJXXHandler, true, true);
        }


        /// <summary>
        /// 是否是项目级的企业
        /// </summary>
        private bool IsDeployedPJ()
        {
            // Reads the first module-state record, so ModuleState must hold at least one record.
            return Module.ModuleState.GetRecords(0).GetAsBoolean("PJIsDeployed");
        }



        void DoDelSeflPJXXHandler(IGSPRecord ARecord)
        {
            DoUpdateHZDWFields(ARecord, ModuleState.dtDel);
        }

        void DoInsertSelfPJXXHandler(IGSPRecord ARecord)
        {
            DoUpdateHZDWFields(ARecord, ModuleState.dtAdd);
        }

        void DoAfterUpdateFieldHandler(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord record = AField.Record;
            DoUpdateHZDWFields(record, ModuleState.dtUpdate);
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        void SetDefaultValue(IGSPRecord ARecord)
        {
            // Default state: no grade (PDDJ null) and PDZT set to HG.
            ARecord.SetIsNull("PDDJ", true);
            ARecord.SetAsInteger("PDZT", GEPSModelTypes.HZDW_PDZT_HG);
        }

        int GetMaxSeqNo()
        {
            // Returns the largest _SeqNo in HZDW_SelfPJ plus one. For example, if the values are
            // 1, 2 and 5, the result is 6.
            int maxSeqNo = SelfPJXXTable.EvalExpr("_SeqNo[].Max").AsInteger + 1;
            return maxSeqNo;
        }

        /// <summary>
        /// 更新HZDW评定等级和评定结果
        /// </summary>
        void DoUpdateHZDWFields(IGSPRecord record, ModuleState state)
        {
            // Finds the master HZDW record for the changed row; if it is not loaded, the method
            // returns without changes.
            int id = record.GetAsInteger("HZDWID");
            IGSPRecord mstRecord = HZDWTable.Locate("HZDWID", id);
            if (mstRecord == null)
            {
                return;
            }
            // With no HZDW_SelfPJ rows left under the master, the master falls back to its default
            // values.
            IGSPRecordList recordList = mstRecord.GetDetailRecords("HZDW_SelfPJ", "~HZDWID");
            if (recordList.Count == 0)
            {
                SetDefaultValue(mstRecord);
                return;
            }
            // Queries the stored HZDW_SelfPJ rows for this master, newest PDRQ first.
            IGSPTable table = this.BizModel.ExecuteSQL(string.Format("select * from HZDW_SelfPJ where hzdwid={0} order by PDRQ desc", mstRecord.ID));
            if (state == ModuleState.dtAdd)
            {
                // A new row gets the next sequence number. If its PDRQ equals the newest stored
                // date, the master is reset to defaults and the method stops.
                int maxSeqNo = GetMaxSeqNo();
                record.SetAsInteger("_SeqNo", maxSeqNo);

                if (table.RecordCount > 0 && table.GetRecords(0).GetAsFloat("PDRQ") == record.GetAsFloat("PDRQ"))
                {
                    SetDefaultValue(mstRecord);
                    return;

                }
            }
            // With no stored rows, the master keeps its current values.
            if (table.RecordCount == 0)
            {
                return;
            }
            double pdrq = table.GetRecords(0).GetAsFloat("PDRQ");
            // When several rows share the newest date, the one with the highest _SeqNo wins. For
            // example, two rows dated the same day with _SeqNo 3 and 7 give the values of row 7.
            // Otherwise row 0 of the date-sorted query is used.
            if (table.EvalExpr(string.Format("(PDRQ[PDRQ={0}].COUNT)", pdrq)).AsInteger > 1)
            {
   
                // HZDWID and PDRQ are passed as named parameters through the expression context.
                IGSPTable sameDayTable = GSPExprEngine.ExecuteSQL(BizModel.ModelIntf, "select * from HZDW_SelfPJ where HZDWID=@HZDWID and PDRQ=@PDRQ order by _SeqNo desc",
                    new GEPSParamExprContext(null, BizModel.ModelIntf, new Dictionary<string, object> { { "HZDWID", mstRecord.ID }, { "PDRQ", pdrq } }));
                mstRecord.SetValue("PDDJ", sameDayTable.GetRecords(0).GetValue("PDDJ"));
                mstRecord.SetValue("PDZT", sameDayTable.GetRecords(0).GetValue("PDZT"));
            }
            else
            {
                mstRecord.SetValue("PDDJ", table.GetRecords(0).GetValue("PDDJ"));
                mstRecord.SetValue("PDZT", table.GetRecords(0).GetValue("PDZT"));
            }
        }

        protected override void OnDetachTriggers()

        {
            // Uses the same flag check as OnAfterLoadData, so only triggers that were actually
            // attached are detached, before the base class detaches its own.
            if (!Module.ModuleState.GetRecords(0).GetAsBoolean("PJIsDeployed"))
            {
                TriggerInstaller.DetachAfterUpdateFieldTrigger(SelfPJXXTable, new String[] { "PDRQ", "PDDJ", "PDZT" }, this._afterUpdateFieldsHandler);
                TriggerInstaller.DetachAfterInsertRecordTrigger(SelfPJXXTable, this._afterInsertSelfPJXXHandler);
                TriggerInstaller.DetachAfterDeleteRecordTrigger(SelfPJXXTable, this._afterDelSeflPJXXHandler);
            }
            base.OnDetachTriggers();

        }


        protected override void OnInit()
        {
            base.OnInit();
            if (IsDeployedPJ())
            {
                // Sets both the detail table and the grid layout file, which InitializeComponent
                // leaves empty.
                tblModuleDetail.TableName = "HZDW_PDXX";
                ggModuleDetail.PersistentValue = "PDXX.GSF";
            }
            else
            {
                tblModuleDetail.TableName = "HZDW_SelfPJ";
                ggModuleDetail.PersistentValue = "PDXX_Self.GSF";
            }
        }

        #region IGSPAfterUpdateFieldEvent 成员
        /// <summary>
        /// This IGSPAfterUpdateFieldEvent callback refreshes the master through DoUpdate
        /// (HZDW_PJXX), not through DoUpdateHZDWFields.
        /// </summary>
        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            DoUpdate(AField.Record);
        }
        #endregion

        #region IGSPAfterDeleteRecordEvent 成员

        /// <summary>
        /// After a record is deleted, the master is recomputed from whatever rows remain in
        /// HZDW_PJXX.
        /// </summary>
        public void OnAfterDeleteRecord(IGSPRecord ARecord)
        {
            DoUpdate(ARecord);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container before the base frame releases its own resources.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHZDW_PDXXDetailFrame));
            this.gspFieldValueItem1 = new GSPFieldValueItem();
            this.gspFieldValueItem2 = new GSPFieldValueItem();
            this.acBrowsePDXX = new GSPAction();
            this.c1CommandLink4 = new C1CommandLink();
            this.c1CommandLink5 = new C1CommandLink();
            this.c1CommandBrowsePDXX = new C1Command();
            this.c1CommandLink1 = new C1CommandLink();
            this.acBrowseLSXX = new GSPAction();
            this.c1CommandacBrowseLSXX = new C1Command();
            this.c1CommandLink2 = new C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // vwModuleDetail
            // 
            this.vwModuleDetail.Filter = "(HZDWID=@dsList.HZDWID)";
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 2;
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1CommandImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Text = "新增评价信息";
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Text = "删除评价项目";
            // 
            // tbxDetailPopupMenu
            // 
            this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkImportExcel,
            this.c1CommandLinkExportExcel});
            // 
            // tbxDetailToolbar
            // 
            this.tbxDetailToolbar.Border.BottomEdge = false;
            this.tbxDetailToolbar.Border.LeftEdge = false;
            this.tbxDetailToolbar.Border.RightEdge = false;
            this.tbxDetailToolbar.Border.TopEdge = false;
            this.tbxDetailToolbar.Border.Width = 0;
            this.tbxDetailToolbar.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLink4,
            this.c1CommandLink5,
            this.c1CommandLink1,
            this.c1CommandLink2});
            this.tbxDetailToolbar.Location = new System.Drawing.Point(0, 316);
            this.tbxDetailToolbar.Size = new System.Drawing.Size(742, 24);
            // 
            // acAdd
            // 
            this.acAdd.EnableExpr = "@dsModule.CanModify and not IsNull(@dsList) and not @dsModule.EntProject";
            this.acAdd.FieldValues.Add(this.gspFieldValueItem1);
            this.acAdd.FieldValues.Add(this.gspFieldValueItem2);
            this.acAdd.Text = "新增评价信息";
            this.acAdd.ToolTipText = "新增评价信息";
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = "";
            this.acDelete.EnableExpr = "@dsModule.CanModify and not @dsModule.EntProject";
            this.acDelete.Text = "删除评价项目";
            this.acDelete.ToolTipText = "删除评价项目";
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.TableName = "";
            // 
            // ggModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggModuleDetail, this.tbxDetailPopupMenu);
            this.ggModuleDetail.PersistentValue = "";
            this.ggModuleDetail.Size = new System.Drawing.Size(742, 316);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBrowsePDXX);
            this.alModuleDetail.Actions.Add(this.acBrowseLSXX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandBrowsePDXX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacBrowseLSXX);
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "HZDWIDID";
            this.gspFieldValueItem1.FieldVal = "@dsList.ID";
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "PDRQ";
            this.gspFieldValueItem2.FieldVal = "Today";
            // 
            // acBrowsePDXX
            // 
            this.acBrowsePDXX.EnableExpr = "not IsNull(@dsModuleDetail)";
            this.acBrowsePDXX.Image = ((System.Drawing.Image)(resources.GetObject("acBrowsePDXX.Image")));
            this.acBrowsePDXX.ImageIndex = 37;
            this.acBrowsePDXX.Name = "acBrowsePDXX";
            this.acBrowsePDXX.Owner = this;
            this.acBrowsePDXX.Text = "查看评价信息";
            this.acBrowsePDXX.VisibleExpr = null;
            this.acBrowsePDXX.Executing += new System.EventHandler(this.acBrowsePDXX_Executing);
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLink4.Command = this.c1CommandAdd;
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLink5.Command = this.c1CommandDelete;
            this.c1CommandLink5.SortOrder = 1;
            // 
            // c1CommandBrowsePDXX
            // 
            this.alModuleDetail.SetAction(this.c1CommandBrowsePDXX, this.acBrowsePDXX);
            this.c1CommandBrowsePDXX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandBrowsePDXX.Image")));
            this.c1CommandBrowsePDXX.Name = "c1CommandBrowsePDXX";
            this.c1CommandBrowsePDXX.Text = "查看评价信息";
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLink1.Command = this.c1CommandBrowsePDXX;
            this.c1CommandLink1.SortOrder = 2;
            // 
            // acBrowseLSXX
            // 
            this.acBrowseLSXX.EnableExpr = null;
            this.acBrowseLSXX.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseLSXX.Image")));
            this.acBrowseLSXX.ImageIndex = 37;
            this.acBrowseLSXX.Name = "acBrowseLSXX";
            this.acBrowseLSXX.Owner = this;
            this.acBrowseLSXX.Text = "查看历史评价信息";
            this.acBrowseLSXX.VisibleExpr = null;
            this.acBrowseLSXX.Executing += new System.EventHandler(this.acBrowseLSXX_Executing);
            this.acBrowseLSXX.Updating += new System.EventHandler(this.acBrowseLSXX_Updating);
            // 
            // c1CommandacBrowseLSXX
            // 
            this.alModuleDetail.SetAction(this.c1CommandacBrowseLSXX, this.acBrowseLSXX);
            this.c1CommandacBrowseLSXX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacBrowseLSXX.Image")));
            this.c1CommandacBrowseLSXX.Name = "c1CommandacBrowseLSXX";
            this.c1CommandacBrowseLSXX.Text = "查看历史评价信息";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLink2.Command = this.c1CommandacBrowseLSXX;
            this.c1CommandLink2.SortOrder = 3;
            // 
            // GEPSHZDW_PDXXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHZDW_PDXXDetailFrame";
            this.Size = new System.Drawing.Size(742, 340);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
