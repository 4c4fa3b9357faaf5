/*
 * Shows the cost-account carry-forward detail grid over CB_CBKMZD, backed by a mirror model
 * (smData), and lets the user delete carry-forward cost rows. After each mirror reload, the
 * CB_CBZ_JZMX sync trigger is attached. In manual mode, a JE trigger is also attached, which
 * copies JE edits from the grid into the mirror's CB_CBZ_JZMX record. Deleting rows, or closing an
 * editor with Save, reloads the mirror so the grid shows the change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework;
using C1.C1Excel;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.MSProject;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business.Modules.CBZ {
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.GEPSControl, Key = "TGEPSCBZ_JZDetailFrame", DisplayName = "成本账结转")]
    public class GEPSCBZ_JZDetailFrame : GEPSCBZMirrorGridDetailFrame {
        #region 构建方法
        public GEPSCBZ_JZDetailFrame() {
            InitializeComponent();
        }
        #endregion

        //方法：删除结转成本科目

        private void acDelete_Executing(object sender, EventArgs e) {
            IGSPRecord ARecord = null;
            // Selected rows with a null CBZJZMXID are skipped. Each other row is looked up by that
            // ID in the business model's CB_CBZ_JZMX table and deleted.
            IGSPRecordList records = ggData.GetSelectedRecords();
            for (int i = 0; i < records.Count; i++) {
                if (!records[i].GetIsNull("CBZJZMXID")) {
                    ARecord = BizModel.TableByName("CB_CBZ_JZMX").FindByID(records[i].GetAsInteger("CBZJZMXID"));
                    ARecord.Delete();
                }
            }
            LogCommand();

            // Reloading lets the grid show the deletions, and through OnAfterReloadMirrorModel it
            // attaches the triggers again.
            ReloadMirrorModel();
        }

        #region 成本账人工账调整
        //重载函数：获取修改修改合价公式数据的视图
        public IGSPView GetModifyView() {
            // The filter is built from the current bill's ID, so the view holds only that bill's
            // rows. For example, bill 12 gives "BillID = 12".
            return BizModel.TableByName("CB_CBZ_JZMX").CreateView(string.Format("BillID = {0}", CurrentBill.ID));
        }
        
        //重载函数：窗口关闭时处理
        public override void AfterCloseEditor(GEPSCloseEditorType closeEditorType, string editorIdentity) {
            base.AfterCloseEditor(closeEditorType, editorIdentity);
            // Only a Save close reloads the mirror; any other close type leaves the grid as it
            // was.
            if (closeEditorType == GEPSCloseEditorType.Save) {
                ReloadMirrorModel();
            }
        }

        protected override void OnAfterReloadMirrorModel() {
            base.OnAfterReloadMirrorModel();

            AttachSyncTableTrigger("CB_CBZ_JZMX");

            // The JE trigger is attached only when the owning frame, cast to GEPSCBZFrame, is in
            // manual mode.
            if (((GEPSCBZFrame)BillFrame).ManualMode) {
                AttachManualModeEvents();
            }
        }

        //方法：挂接人工账触发器
        private void AttachManualModeEvents() {
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "JE", new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(DoAfterUpdateJEField)), true, true);
        }
        //方法：修改金额处理
        public void DoAfterUpdateJEField(IGSPField AField, bool AIsExprUpdate) {
            IGSPRecord ARecord = null;
            // The edited field's value is written to the smData CB_CBZ_JZMX record with the same
            // CBZJZMXID. Rows with a null ID are ignored.
            if (!AField.Record.GetIsNull("CBZJZMXID")) {
                ARecord = smData.TableByName("CB_CBZ_JZMX").FindByID(AField.Record.GetAsInteger("CBZJZMXID"));
                ARecord.SetValue(AField.FieldName, AField.AsVariant);
            }
        }
        #endregion

        #region 设计器，请勿修改
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelect;
        private Braletor.GSP.WinForm.Actions.GSPAction acDelete;
        private C1.Win.C1Command.C1CommandLink c1linkSelectCBKM;
        private C1.Win.C1Command.C1Command clSelectCBKM;
        private C1.Win.C1Command.C1CommandLink c1linkDeleteCBKM;
        private C1.Win.C1Command.C1Command c1DeleteCBKM;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCBZ_JZDetailFrame));
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1linkSelectCBKM = new C1.Win.C1Command.C1CommandLink();
            this.clSelectCBKM = new C1.Win.C1Command.C1Command();
            this.c1linkDeleteCBKM = new C1.Win.C1Command.C1CommandLink();
            this.c1DeleteCBKM = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandLinkCKCurKMHSDJ
            // 
            this.c1CommandLinkCKCurKMHSDJ.SortOrder = 2;
            // 
            // c1CommandCKCurKMHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKCurKMHSDJ, this.acCKCurKMHSDJ);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1linkSelectCBKM,
            this.c1linkDeleteCBKM,
            this.c1CommandLinkCKCurKMHSDJ});
            this.tbxDetail.Location = new System.Drawing.Point(0, 286);
            // 
            // tblData
            // 
            this.tblData.TableName = "CB_CBKMZD";
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            // 
            // ggData
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            this.ggData.PersistentValue = "JZDetail.GSF";
            // 
            // c1ExportCommand
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // smData
            // 
            this.smData.PersistentValue = "JZMirror.smi";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acDelete);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKCurKMHSDJ);
            this.c1chModuleDetail.Commands.Add(this.clSelectCBKM);
            this.c1chModuleDetail.Commands.Add(this.c1DeleteCBKM);
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = null;
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择成本科目";
            this.acSelect.VisibleExpr = "@dsModule.ManualMode";
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "@dsModule.CanModify and (@dsData <> Null)";
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除成本科目";
            this.acDelete.VisibleExpr = "@dsModule.ManualMode";
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            // 
            // c1linkSelectCBKM
            // 
            this.c1linkSelectCBKM.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1linkSelectCBKM.Command = this.clSelectCBKM;
            // 
            // clSelectCBKM
            // 
            this.alModuleDetail.SetAction(this.clSelectCBKM, this.acSelect);
            this.clSelectCBKM.Image = ((System.Drawing.Image)(resources.GetObject("clSelectCBKM.Image")));
            this.clSelectCBKM.Name = "clSelectCBKM";
            this.clSelectCBKM.Text = "选择成本科目";
            // 
            // c1linkDeleteCBKM
            // 
            this.c1linkDeleteCBKM.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1linkDeleteCBKM.Command = this.c1DeleteCBKM;
            this.c1linkDeleteCBKM.SortOrder = 1;
            // 
            // c1DeleteCBKM
            // 
            this.alModuleDetail.SetAction(this.c1DeleteCBKM, this.acDelete);
            this.c1DeleteCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1DeleteCBKM.Image")));
            this.c1DeleteCBKM.Name = "c1DeleteCBKM";
            this.c1DeleteCBKM.Text = "删除成本科目";
            // 
            // GEPSCBZ_JZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCBZ_JZDetailFrame";
            this.PersistentValue = "JZMirror.smi";
            this.TableName = "CB_CBKMZD";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
