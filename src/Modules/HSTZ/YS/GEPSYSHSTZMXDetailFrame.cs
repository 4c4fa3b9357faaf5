/*
 * A WinForms detail frame that shows the current bill's cost-subject rows in a mirror grid over
 * CB_HSTZ_MX, with toolbar actions to delete the selected subjects and to open a popup of
 * accounting documents for the current subject. After an editor closes, detail rows with no HSDXID
 * are either given the first CB_KFTHSDX record's HSDXID or deleted. The command is then logged,
 * and the frame reloads if the editor was cancelled. Deleting removes matching detail rows, then
 * logs and reloads once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.HSTZ.YS
{
    [ToolboxItem(false)]
    [GEPSTypeRegisterAttribute("TGEPSYSHSTZMXDetailFrame", GEPSType.Data)]
    public class GEPSYSHSTZMXDetailFrame : GEPSBillMirrorGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private GSPAction acSelect;
        private C1CommandLink c1CommandLink1;
        private C1Command c1Select;
        private C1CommandLink c1CommandLink2;
        private C1Command c1Delete;
        public GSPAction acDelete;
        private C1CommandLink c1CommandLink3;
        private C1Command clCKCurKMHSDJ;
        private GSPAction acCKCurHSDJ;

        public GEPSYSHSTZMXDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        public virtual bool NeedShow
        {
            get
            {
                // When a ShowExpr is configured, the database evaluates it as a boolean. With no
                // config node, or an empty expression, the frame is shown.
                if (ConfigNode != null)
                {
                    string strValue = GEPSClientUtils.ReadStrFromNode(this, ConfigNode, "ShowExpr", "");
                    if (!string.IsNullOrEmpty(strValue)) return this.BizDB.Database.EvalExpr(strValue).AsBoolean;
                }
                return true;
            }
        }

        public virtual bool NeedRebuildOnSelected
        {
            get
            {
                // Defaults to false both when there is no config node and when the key is absent.
                return (ConfigNode != null) ? GEPSClientUtils.ReadBoolFromNode(this, ConfigNode, "NeedRebuildOnSelected",false) : false;
            }
        }

        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            // Runs after the base reload, so the trigger is attached again on every reload of the
            // mirror model.
            AttachSyncTableTrigger("CB_HSTZ_MX");
        }

        public IGSPView GetModifyView()
        {
            // The filter is built from the current bill's ID; for bill 42 it reads "BillID =42".
            return BizModel.TableByName("CB_HSTZ_MX").CreateView(String.Format("BillID ={0}", CurrentBill.ID));
        }

        public override void AfterCloseEditor(GEPSCloseEditorType closeEditorType, string editorIdentity)
        {
            base.AfterCloseEditor(closeEditorType, editorIdentity);
            IGSPTable tbHstzmx = BizModel.FindTable("", "CB_HSTZ_MX");
            IGSPTable tbKFTHSDX = BizModel.FindTable("", "CB_KFTHSDX");
            // With at least one CB_KFTHSDX record, null-HSDXID rows of this bill take the first
            // record's HSDXID. With none, those rows are deleted instead of being left without a
            // value.
            if (tbKFTHSDX.RecordCount > 0)
                tbHstzmx.ExecuteSQL(String.Format("Update CB_HSTZ_MX Set HSDXID = {0} where (HSDXID is Null) and (BillID = {1})",
                    tbKFTHSDX.GetRecords(0).GetAsInteger("HSDXID"), CurrentBill.ID));
            else
                tbHstzmx.ExecuteSQL(String.Format("Delete from CB_HSTZ_MX where (HSDXID is Null) and (BillID = {0})",
                    CurrentBill.ID));
            BizModel.LogCommand();
            // The SQL changes are logged first. Only a cancelled editor forces a reload of the
            // mirror model.
            if(closeEditorType==GEPSCloseEditorType.Cancel)
                ReloadMirrorModel();
        }

        protected virtual void DoDelete()
        {
            IGSPRecordList rList = ggData.GetSelectedRecords();
            for (int i = 0; i < rList.Count; i++)
            {
                // Selected rows with a null CBKMID are skipped.
                if (!rList[i].GetIsNull("CBKMID"))
                {
                    // The filter matches every detail row of this bill with that CBKMID, so one
                    // grid row can remove several records.
                    IGSPRecordList subRecords = BizModel.TableByName("CB_HSTZ_MX").CreateRecordList(
                        String.Format("(CBKMID={0}) and (BillID={1})",
                        rList[i].GetAsInteger("CBKMID"), CurrentBill.ID));
                    BizModel.ModelIntf.BatchRemoveRecord(subRecords);
                }
            }
            // The log and the reload run once, after all selected rows have been processed.
            LogCommand();
            ReloadMirrorModel();
        }

        private void acDelete_Executing(object sender, EventArgs e)
        {
            DoDelete();
        }

        protected virtual void setCKHSDJParameters(GEPSWebModuleFrame webframe)
        {
            webframe.SetModulePropStrValue("HideCBKMDW", "0");
            webframe.SetModulePropStrValue("CXFilterOrgID", ModuleContext.OrgID.ToString());
            webframe.SetModulePropStrValue("CXIncludeZXM", "false");
            webframe.SetModulePropStrValue("CXRQMSType", "0");
            // Start and end year are both the bill's NF, and start and end month are both its YF,
            // so the query covers the bill's single month.
            webframe.SetModulePropStrValue("CXYDType_KSNF", CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webframe.SetModulePropStrValue("CXYDType_JSNF", CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webframe.SetModulePropStrValue("CXKSYF", CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webframe.SetModulePropStrValue("CXJSYF", CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            // The subject ID and name come from the grid's current row.
            webframe.SetModulePropStrValue("CBKMID", dsData.GetAsInteger("CBKMID").ToString());
            webframe.SetModulePropStrValue("CBKMMC", dsData.GetAsString("MC"));
            // 预算模块特殊设置
            if (this.Module.ModuleCode.ToUpper().Equals("MODULE.MBZRCBHS"))
            {
                webframe.SetModulePropStrValue("CBLXs", "2");
                webframe.SetModulePropStrValue("DefaultCBLX", "2");
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.JHCBHS"))
            {
                webframe.SetModulePropStrValue("CBLXs", "1");
                webframe.SetModulePropStrValue("DefaultCBLX", "1");
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.SRYSHSTZ"))
            {
                webframe.SetModulePropStrValue("CBLXs", "0");
                webframe.SetModulePropStrValue("DefaultCBLX", "0");
            }
            // HideCBLX is set for every module code. Codes matching none of the three branches
            // leave CBLXs and DefaultCBLX unset.
            webframe.SetModulePropStrValue("HideCBLX", "true");
        }

        private void acCKCurHSDJ_Executing(object sender, EventArgs e)
        {
            IGEPSPopupModule popModule = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", ModuleContext, "查看当前科目核算单据", false);            
            GEPSWebModuleFrame webframe = (GEPSWebModuleFrame)popModule.Module; 
            // Properties are set on the frame before the popup is shown.
            setCKHSDJParameters(webframe);
            webframe.Width = 1000;
            popModule.Show();
        }

        private void acCKCurHSDJ_Updating(object sender, EventArgs e)
        {
            // The enable expression's state is combined with an unsaved-changes check, so the
            // popup is unavailable while the bill has edits.
            acCKCurHSDJ.Enabled = acCKCurHSDJ.EnableState && !BillFrame.HasDataChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid data comes from CB_CBKMZD. Only acDelete and acCKCurHSDJ get Executing handlers
        /// here, and each C1Command is bound to its action through alModuleDetail.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSYSHSTZMXDetailFrame));
            this.acSelect = new GSPAction();
            this.acDelete = new GSPAction();
            this.c1CommandLink1 = new C1CommandLink();
            this.c1Select = new C1Command();
            this.c1CommandLink2 = new C1CommandLink();
            this.c1Delete = new C1Command();
            this.c1CommandLink3 = new C1CommandLink();
            this.clCKCurKMHSDJ = new C1Command();
            this.acCKCurHSDJ = new GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CommandLink1,
                this.c1CommandLink2,
                this.c1CommandLink3});
            this.tbxDetail.Location = new Point(0, 318);
            this.tbxDetail.Size = new Size(587, 24);
            // 
            // tblData
            // 
            this.tblData.TableName = "CB_CBKMZD";
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1ExportCommandLink});
            // 
            // ggData
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            this.ggData.Size = new Size(587, 284);
            // 
            // c1ExportCommand
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // smData
            // 
            this.smData.PersistentValue = "MXMirror.smi";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acDelete);
            this.alModuleDetail.Actions.Add(this.acCKCurHSDJ);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1Select);
            this.c1chModuleDetail.Commands.Add(this.c1Delete);
            this.c1chModuleDetail.Commands.Add(this.clCKCurKMHSDJ);
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择成本科目";
            this.acSelect.VisibleExpr = null;
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "@dsModule.CanModify and (@dsData <> null)";
            this.acDelete.Image = ((Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除成本科目";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new EventHandler(this.acDelete_Executing);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.c1CommandLink1.Command = this.c1Select;
            this.c1CommandLink1.OwnerDraw = true;
            // 
            // c1Select
            // 
            this.alModuleDetail.SetAction(this.c1Select, this.acSelect);
            this.c1Select.Image = ((Image)(resources.GetObject("c1Select.Image")));
            this.c1Select.Name = "c1Select";
            this.c1Select.Text = "选择成本科目";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.c1CommandLink2.Command = this.c1Delete;
            this.c1CommandLink2.OwnerDraw = true;
            this.c1CommandLink2.SortOrder = 1;
            // 
            // c1Delete
            // 
            this.alModuleDetail.SetAction(this.c1Delete, this.acDelete);
            this.c1Delete.Image = ((Image)(resources.GetObject("c1Delete.Image")));
            this.c1Delete.Name = "c1Delete";
            this.c1Delete.Text = "删除成本科目";
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.c1CommandLink3.Command = this.clCKCurKMHSDJ;
            this.c1CommandLink3.OwnerDraw = true;
            this.c1CommandLink3.SortOrder = 2;
            // 
            // clCKCurKMHSDJ
            // 
            this.alModuleDetail.SetAction(this.clCKCurKMHSDJ, this.acCKCurHSDJ);
            this.clCKCurKMHSDJ.Image = ((Image)(resources.GetObject("clCKCurKMHSDJ.Image")));
            this.clCKCurKMHSDJ.Name = "clCKCurKMHSDJ";
            this.clCKCurKMHSDJ.Text = "查看当前科目核算单据";
            // 
            // acCKCurHSDJ
            // 
            this.acCKCurHSDJ.EnableExpr = "not IsNull(@dsData)";
            this.acCKCurHSDJ.Image = ((Image)(resources.GetObject("acCKCurHSDJ.Image")));
            this.acCKCurHSDJ.ImageIndex = 36;
            this.acCKCurHSDJ.Name = "acCKCurHSDJ";
            this.acCKCurHSDJ.Owner = this;
            this.acCKCurHSDJ.Text = "查看当前科目核算单据";
            this.acCKCurHSDJ.VisibleExpr = "not @dsModule.ManualMode";
            this.acCKCurHSDJ.Executing += new EventHandler(this.acCKCurHSDJ_Executing);
            this.acCKCurHSDJ.Updating += new EventHandler(this.acCKCurHSDJ_Updating);
            // 
            // GEPSYSHSTZMXDetailFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GEPSYSHSTZMXDetailFrame";
            this.PersistentValue = "MXMirror.smi";
            this.Size = new Size(587, 342);
            this.TableName = "CB_CBKMZD";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
