/*
 * Manages the detail rows of a settlement bill: each row in SR_GCJS_YSMX belongs to the current
 * bill through GCJSID and points to a budget through YSID. Rows are added in one of two ways.
 * OnAdd creates a row, runs DoAddYS and rolls the row back if no YSID results. The select action
 * lets an editor append rows itself, and the FInSelectMode flag stops OnAdd's logic from running
 * for those rows. AssignDefaultYYS then links budgets that are not of the settlement type into
 * SR_GCJS_YYSMX. Deleting a settlement-type row also saves the bill and deletes its budget.
 */
using System;

using System.Collections.Generic;


using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;



using C1.Win.C1Command;






using Braletor.GSP.Core;

using Braletor.GSP.WinForm;

using Braletor.GSP.WinForm.Actions;



using Braletor.GEPS.Data;

using Braletor.GEPS.Common;

using Braletor.GEPS.Controls;

using Braletor.GEPS.ClientFramework.Core;

using Braletor.GEPS.ClientFramework.Editors;


using Braletor.GEPS.ClientFramework.Templates;

using Braletor.GEPS.Business;


using Braletor.GEPS.Business.Modules.YS;




namespace Braletor.GEPS.Business.Modules.GCJS

{
    /// <summary>

    /// 工程结算预算书细表Frame

    /// </summary>

    [GEPSTypeRegister("TGEPSGCJSYSSDetailFrame", "工程结算预算书细表Frame", GEPSType.eMainInn)]

    public class GEPSGCJSYSSDetailFrame : GEPSYSSLBDetailFrame

    {

        /// <summary>
        /// True only while the select editor is active; OnAdd reads it so rows appended during
        /// selection skip DoAddYS and the rollback check.
        /// </summary>
        private bool FInSelectMode = false;



        public GEPSGCJSYSSDetailFrame()

        {

            InitializeComponent();

        }



        private void acSelectYSExecute(object sender, EventArgs e)

        {

            FInSelectMode = true;

            GEPSEditor editor = this.CreateEditor("edtrSelectYYYS", vwBillDetail.ViewIntf);

            try

            {

                // The snapshot is taken before Activate so the loop below can find the newly
                // appended rows by comparing against it; rows that existed before get no second
                // link.
                List<IGSPRecord> oldRecords = new List<IGSPRecord>(vwBillDetail.ViewIntf.CreateRecordList(String.Empty, null));

                editor.Activate();

                // The editor appends the picked budgets' rows itself, not through OnAdd.
                foreach (IGSPRecord selectRecord in vwBillDetail.ViewIntf.CreateRecordList(String.Empty, null))

                {

                    if (!oldRecords.Contains(selectRecord)) AssignDefaultYYS(selectRecord);

                }

                this.LogCommand();

            }

            finally

            {

                // Resetting the flag in finally means a failing editor cannot leave later manual
                // adds stuck in select mode.
                editor.Dispose();

                FInSelectMode = false;

            }

        }



        private void acSumDataExecute(object sender, EventArgs e)

        {

            // Every row the view shows, which the filter limits to the current bill, is
            // batch-removed before the sum handler runs with smSumData's OrgID, SGHTID and
            // NewGCJSID parameters.
            BizModel.ModelIntf.BatchRemoveRecord(vwBillDetail.ViewIntf.CreateRecordList(String.Empty, null));

            GEPSSRDJSumDataHandler.Execute(this.Module, smSumData);

        }



        public override void OnAdd()

        {

            // Kept so a failed add can restore the previously current row.
            IGSPRecord oldRecord = dsBillDetail.CurrentRecord;

            IGSPRecord record = tblBillDetail.NewRecord();

            record.SetAsInteger("GCJSID", this.CurrentBill.ID);

            tblBillDetail.Append(record);

            this.LogCommand();

            // The new row must be current before DoAddYS, because values written through
            // dsBillDetail, such as YSID in SyncYSModel, land on the current row.
            dsBillDetail.CurrentRecord = record;

            if (!FInSelectMode)

            {

                DoAddYS();

                // A YSID that is still null after DoAddYS is the only failure signal checked here;
                // the row is then removed again.
                if (record.GetDataIsNull("YSID"))

                {

                    // 如果新增预算失败，退回单据分录改动

                    dsBillDetail.CurrentRecord = oldRecord;

                    tblBillDetail.Remove(record);

                    this.LogCommand();

                }

                else

                {

                    AssignDefaultYYS(record);

                    this.LogCommand();

                }

            }

        }





        private void AssignDefaultYYS(IGSPRecord AYSMXRecord)

        {

            // Rows without a YSID get no link row.
            if (AYSMXRecord.GetDataIsNull("YSID")) return;

            // 如果不是结算预算，将预算添加到原预算明细

            IGSPRecord ysRecord = AYSMXRecord.GetMasterRecord("~YSID");

            // For example, a budget whose LX differs from YS_LX_JSYS gets one SR_GCJS_YYSMX row,
            // pairing this detail row's ID (GCJSYSMXID) with the budget's ID.
            if (ysRecord.GetAsInteger("LX") != GEPSModelTypes.YS_LX_JSYS)

            {

                IGSPTable AYSMX_YYSMXTable = this.BizDB.TableByName("SR_GCJS_YYSMX");

                IGSPRecord YSMX_YYSMXRecord = AYSMX_YYSMXTable.NewRecord();

                YSMX_YYSMXRecord.SetAsInteger("GCJSYSMXID", AYSMXRecord.ID);

                YSMX_YYSMXRecord.SetAsInteger("YSID", ysRecord.ID);

                AYSMX_YYSMXTable.Append(YSMX_YYSMXRecord);

            }

        }





        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public GSPAction acSumDataAction

        {

            get { return acSumData; }

        }



        private void DoBeforeDeleteYS(IGSPRecordList ADeleteYSRecords)

        {

        }



        protected override IGSPRecord GetCurrentFileRecord()

        {

            // Returns null when there is no current row or its YSID is null; otherwise it follows
            // YSID and then FileID to the master record.
            IGSPRecord fileRecord = null;

            if (dsBillDetail.CurrentRecord != null && !dsBillDetail.CurrentRecord.GetDataIsNull("YSID"))

            {

                fileRecord = dsBillDetail.CurrentRecord.GetMasterRecord("~YSID.~FileID");

            }

            return fileRecord;

        }





        protected override int GetCurrentYSID()

        {

            // -1 means there is no current row or its YSID is null.
            int ysID = -1;

            if (dsBillDetail.CurrentRecord != null && !dsBillDetail.CurrentRecord.GetDataIsNull("YSID"))

            {

                ysID = dsBillDetail.CurrentRecord.GetAsInteger("YSID");

            }

            return ysID;

        }



        protected override void OnInitialize()

        {

            base.OnInitialize();

            this.ConfigPath = "MODULE.GCJS";

            this.YSModuleCode = "MODULE.SRYS";

            // The handler hooked here deletes the row itself; OnDone unhooks it.
            acDelete.AutoExecuteTarget = false;

            acDelete.Executing += new EventHandler(acDelete_Executing);

        }



        void acDelete_Executing(object sender, EventArgs e)

        {

            if (dsBillDetail.CurrentRecord == null) return;

            // A row counts as a settlement budget only when the referenced LX equals YS_LX_JSYS
            // and BZMK is false; only then is the budget deleted along with the row.
            bool isJSYS = (dsBillDetail.CurrentRecord.EvalExpr("~YSID.LX").AsInteger == GEPSModelTypes.YS_LX_JSYS) && !dsBillDetail.CurrentRecord.EvalExpr("~YSID.BZMK").AsBoolean;

            int ysid = 0;

            if (isJSYS)

            {

                // YSID is read before Delete, while the row is still current.
                ysid = dsBillDetail.GetAsInteger("YSID");

                dsBillDetail.CurrentRecord.Delete();

                this.LogCommand();

                BillFrame.Save(null); // 删除最后一条分录的时候，需要先保存刷新分录，否则删除预算时先保存，刷新分录会出错。

                GEPSYSBZFrame.DeleteYS(this.YSModuleCode, this.ModuleContext, ysid, true, null);

            }

            else

            {

                dsBillDetail.CurrentRecord.Delete();

                this.LogCommand();

            }

        }



        protected override void OnDone()

        {

            acDelete.Executing -= new EventHandler(acDelete_Executing);

            base.OnDone();

        }





        protected override void SyncYSModel(IGSPRecord AYSRecord, IGSPModel ASSDJModel)

        {

            base.SyncYSModel(AYSRecord, ASSDJModel);

            // YSID is filled only when it is empty, so an existing link is never overwritten; the
            // bill is then saved.
            if (dsBillDetail.GetDataIsNull("YSID"))

            {

                dsBillDetail.SetAsInteger("YSID", AYSRecord.ID);

            }

            this.LogCommand();

            BillFrame.Save(null);

        }



        protected override void Dispose(bool disposing)

        {

            // components is disposed only on the explicit disposing path, before the base frame
            // releases its own resources.
            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        #region 窗体设计器生成的代码



        private System.ComponentModel.IContainer components;

        protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelectYS;

        public Braletor.GSP.WinForm.Actions.GSPAction acSumData;

        protected internal GEPSSubModel smSumData;

        private C1Command c1DJHZ;

        private C1Command c1XZDJ;

        private C1CommandLink c1DJHZLink;

        private C1CommandLink c1XZDJLink;

        private GSPDBParam gspdbParam1;

        private GSPDBParam gspdbParam2;

        private GSPDBParam gspdbParam3;



        private void InitializeComponent()

        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGCJSYSSDetailFrame));

            this.acSelectYS = new Braletor.GSP.WinForm.Actions.GSPAction();

            this.acSumData = new Braletor.GSP.WinForm.Actions.GSPAction();

            this.smSumData = new Braletor.GEPS.Data.GEPSSubModel();

            this.gspdbParam1 = new Braletor.GSP.WinForm.GSPDBParam();

            this.gspdbParam2 = new Braletor.GSP.WinForm.GSPDBParam();

            this.gspdbParam3 = new Braletor.GSP.WinForm.GSPDBParam();

            this.c1DJHZLink = new C1.Win.C1Command.C1CommandLink();

            this.c1DJHZ = new C1.Win.C1Command.C1Command();

            this.c1XZDJLink = new C1.Win.C1Command.C1CommandLink();

            this.c1XZDJ = new C1.Win.C1Command.C1Command();

            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();

            this.SuspendLayout();

            // 

            // splitter1

            // 

            this.splitter1.Size = new System.Drawing.Size(950, 3);

            // 

            // c1xzysLink

            // 

            this.c1xzysLink.SortOrder = 2;

            // 

            // c1xzys

            // 

            this.alModuleDetail.SetAction(this.c1xzys, this.acAddYS);

            this.c1xzys.Image = ((System.Drawing.Image)(resources.GetObject("c1xzys.Image")));

            this.c1xzys.Text = "新增结算预算";

            // 

            // c1scysLink

            // 

            this.c1scysLink.SortOrder = 3;

            // 

            // c1scys

            // 

            this.alModuleDetail.SetAction(this.c1scys, this.acDelete);

            this.c1scys.Image = ((System.Drawing.Image)(resources.GetObject("c1scys.Image")));

            // 

            // c1bjysLink

            // 

            this.c1bjysLink.SortOrder = 4;

            // 

            // c1bjys

            // 

            this.alModuleDetail.SetAction(this.c1bjys, this.acEditYS);

            this.c1bjys.Image = ((System.Drawing.Image)(resources.GetObject("c1bjys.Image")));

            // 

            // c1ckysLink

            // 

            this.c1ckysLink.SortOrder = 5;

            // 

            // c1ckys

            // 

            this.alModuleDetail.SetAction(this.c1ckys, this.acViewYS);

            this.c1ckys.Image = ((System.Drawing.Image)(resources.GetObject("c1ckys.Image")));

            // 

            // c1bjyysLink

            // 

            this.c1bjyysLink.SortOrder = 6;

            // 

            // c1bjyys

            // 

            this.alModuleDetail.SetAction(this.c1bjyys, this.acEditYYS);

            this.c1bjyys.Image = ((System.Drawing.Image)(resources.GetObject("c1bjyys.Image")));

            // 

            // c1ckyysLink

            // 

            this.c1ckyysLink.SortOrder = 7;

            // 

            // c1ckyys

            // 

            this.alModuleDetail.SetAction(this.c1ckyys, this.acViewYYS);

            this.c1ckyys.Image = ((System.Drawing.Image)(resources.GetObject("c1ckyys.Image")));

            // 

            // c1lcyysLink

            // 

            this.c1lcyysLink.SortOrder = 8;

            // 

            // c1lcyys

            // 

            this.alModuleDetail.SetAction(this.c1lcyys, this.acSaveAsYYS);

            this.c1lcyys.Image = ((System.Drawing.Image)(resources.GetObject("c1lcyys.Image")));

            // 

            // acEditYS

            // 

            this.acEditYS.EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillDetail)";

            // 

            // acSaveAsYYS

            // 

            this.acSaveAsYYS.EnableExpr = "not IsNull(@dsBillDetail)and(@dsBillDetail.FileID<>Null)";

            // 

            // acEditYYS

            // 

            this.acEditYYS.EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillDetail)and(@dsBillDetail.FileID<>Null)";

            // 

            // acViewYYS

            // 

            this.acViewYYS.EnableExpr = "not IsNull(@dsBillDetail)and(@dsBillDetail.FileID<>Null)";

            // 

            // acAddYS

            // 

            this.acAddYS.EnableExpr = "not @dsModule.IsPopupModule and @dsModule.CanModuleModify and (@dsBillList<>Null) and" +

                " @dsModule.CanModify";

            this.acAddYS.Text = "新增结算预算";

            // 

            // c1chModuleDetail

            // 

            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);

            // 

            // ggBillDetail

            // 

            this.ggBillDetail.Size = new System.Drawing.Size(950, 332);

            // 

            // tbxDetail

            // 

            this.tbxDetail.Border.BottomEdge = false;

            this.tbxDetail.Border.LeftEdge = false;

            this.tbxDetail.Border.RightEdge = false;

            this.tbxDetail.Border.TopEdge = false;

            this.tbxDetail.Border.Width = 0;

            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {

            this.c1DJHZLink,

            this.c1XZDJLink,

            this.c1xzysLink,

            this.c1scysLink,

            this.c1bjysLink,

            this.c1ckysLink,

            this.c1bjyysLink,

            this.c1ckyysLink,

            this.c1lcyysLink});

            this.tbxDetail.Location = new System.Drawing.Point(0, 335);

            this.tbxDetail.Size = new System.Drawing.Size(950, 24);

            // 

            // c1CommandExportExcel

            // 

            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);

            // 

            // c1ImportExcel

            // 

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

            this.tblBillDetail.TableName = "SR_GCJS_YSMX";

            // 

            // vwBillDetail

            // 

            this.vwBillDetail.Filter = "GCJSID = @dsBillList.ID";

            // 

            // acAdd

            // 

            this.acAdd.EnableExpr = "@dsModule.CanModify";

            this.acAdd.Text = "新增结算预算";

            this.acAdd.ToolTipText = "新增结算预算";

            // 

            // acImportExcel

            // 

            this.acImportExcel.EnableExpr = "@dsModule.CanModify";

            // 

            // alModuleDetail

            // 

            this.alModuleDetail.Actions.Add(this.acSelectYS);

            this.alModuleDetail.Actions.Add(this.acSumData);

            // 

            // c1chModuleDetail

            // 

            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);

            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);

            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);

            this.c1chModuleDetail.Commands.Add(this.c1NewUser);

            this.c1chModuleDetail.Commands.Add(this.c1DeleteUser);

            this.c1chModuleDetail.Commands.Add(this.c1SZMM);

            this.c1chModuleDetail.Commands.Add(this.c1SZQM);

            this.c1chModuleDetail.Commands.Add(this.c1XZGW);

            this.c1chModuleDetail.Commands.Add(this.c1SCGW);

            this.c1chModuleDetail.Commands.Add(this.c1xzys);

            this.c1chModuleDetail.Commands.Add(this.c1scys);

            this.c1chModuleDetail.Commands.Add(this.c1bjys);

            this.c1chModuleDetail.Commands.Add(this.c1ckys);

            this.c1chModuleDetail.Commands.Add(this.c1bjyys);

            this.c1chModuleDetail.Commands.Add(this.c1ckyys);

            this.c1chModuleDetail.Commands.Add(this.c1lcyys);

            this.c1chModuleDetail.Commands.Add(this.c1DJHZ);

            this.c1chModuleDetail.Commands.Add(this.c1XZDJ);

            // 

            // acSelectYS

            // 

            this.acSelectYS.EnableExpr = "@dsModule.CanModify";

            this.acSelectYS.Image = ((System.Drawing.Image)(resources.GetObject("acSelectYS.Image")));

            this.acSelectYS.ImageIndex = 20;

            this.acSelectYS.Name = "acSelectYS";

            this.acSelectYS.Owner = this;

            this.acSelectYS.Text = "选择已有预算";

            this.acSelectYS.VisibleExpr = null;

            this.acSelectYS.Executing += new System.EventHandler(this.acSelectYSExecute);

            // 

            // acDelete

            // 

            this.acDelete.EnableExpr = "@dsModule.CanModify";

            // 

            // acSumData

            // 

            this.acSumData.EnableExpr = "@dsModule.CanModify";

            this.acSumData.Image = ((System.Drawing.Image)(resources.GetObject("acSumData.Image")));

            this.acSumData.ImageIndex = 15;

            this.acSumData.Name = "acSumData";

            this.acSumData.Owner = this;

            this.acSumData.Text = "汇总本/下级数据";

            this.acSumData.VisibleExpr = null;

            this.acSumData.Executing += new System.EventHandler(this.acSumDataExecute);

            // 

            // smSumData

            // 

            this.smSumData.ModuleCode = null;

            this.smSumData.Name = "a762f0e5-63d4-4a00-ad48-30ab1277b9f1";

            this.smSumData.Owner = this;

            this.smSumData.Parameters.Add(this.gspdbParam1);

            this.smSumData.Parameters.Add(this.gspdbParam2);

            this.smSumData.Parameters.Add(this.gspdbParam3);

            this.smSumData.PersistentValue = "Module.GCJS.SumData";

            // 

            // gspdbParam1

            // 

            this.gspdbParam1.Code = "OrgID";

            this.gspdbParam1.GEPDataType = Braletor.GSP.Core.GEPDataType.eInteger;

            this.gspdbParam1.Name = "gspdbParam1";

            this.gspdbParam1.Owner = this;

            this.gspdbParam1.Value = "@dsModule.OrgID";

            // 

            // gspdbParam2

            // 

            this.gspdbParam2.Code = "SGHTID";

            this.gspdbParam2.GEPDataType = Braletor.GSP.Core.GEPDataType.eInteger;

            this.gspdbParam2.Name = "gspdbParam2";

            this.gspdbParam2.Owner = this;

            this.gspdbParam2.Value = "@dsBillList.SGHTID";

            // 

            // gspdbParam3

            // 

            this.gspdbParam3.Code = "NewGCJSID";

            this.gspdbParam3.GEPDataType = Braletor.GSP.Core.GEPDataType.eInteger;

            this.gspdbParam3.Name = "gspdbParam3";

            this.gspdbParam3.Owner = this;

            this.gspdbParam3.Value = "@dsBillList.ID";

            // 

            // c1DJHZLink

            // 

            this.c1DJHZLink.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));

            this.c1DJHZLink.Command = this.c1DJHZ;

            // 

            // c1DJHZ

            // 

            this.alModuleDetail.SetAction(this.c1DJHZ, this.acSumData);

            this.c1DJHZ.Image = ((System.Drawing.Image)(resources.GetObject("c1DJHZ.Image")));

            this.c1DJHZ.Name = "c1DJHZ";

            this.c1DJHZ.Text = "汇总本/下级数据";

            // 

            // c1XZDJLink

            // 

            this.c1XZDJLink.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));

            this.c1XZDJLink.Command = this.c1XZDJ;

            this.c1XZDJLink.SortOrder = 1;

            // 

            // c1XZDJ

            // 

            this.alModuleDetail.SetAction(this.c1XZDJ, this.acSelectYS);

            this.c1XZDJ.Image = ((System.Drawing.Image)(resources.GetObject("c1XZDJ.Image")));

            this.c1XZDJ.Name = "c1XZDJ";

            this.c1XZDJ.Text = "选择已有预算";

            // 

            // GEPSGCJSYSSDetailFrame

            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);

            this.Name = "GEPSGCJSYSSDetailFrame";

            this.Size = new System.Drawing.Size(950, 359);

            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();

            this.ResumeLayout(false);



        }



        #endregion



    }

}
