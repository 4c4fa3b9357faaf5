/*
 * Lets the user pick changed materials from a multi-select editor and add them as rows of the
 * CL_ZLHT_CLMX detail grid. The lease type comes from module config in OnLoadConfig. It is put
 * into the editor's XML, and Excel import writes it onto each imported row. The editor hands its
 * picks to OnAppendSelectedRecords, which splits them by Type and copies each group into the
 * detail view with a different field mapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.CL;

namespace  Braletor.GEPS.Business.Modules.CLZLHT
{
    // 周转材料租赁合同-材料明细
    [GEPSTypeRegister(GEPSType.PopupForm, Key = "TGEPSCLZLHTCLMXDetailFrame", DisplayName = "周转材料租赁合同-材料明细")]
    public class GEPSCLZLHTCLMXDetailFrame : GEPSBillCLDetailFrame
    {
        // 租赁类型
        private int FZLLX;
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectBGCL;

        /// <summary>
        /// A value set here is replaced if OnLoadConfig runs after it.
        /// </summary>
        public int ZLLX
        {
            get { return FZLLX; }
            set { FZLLX = value; }
        }
        
        public GEPSCLZLHTCLMXDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        private void acSelectBGCL_Executing(object sender, EventArgs e)
        {
            // The lease type becomes the element text, so FZLLX = 1 gives <ZLLX>1</ZLLX> inside
            // the EDITOR.ZLHTCL.BG.MULTI config.
            string AConfigContent = string.Format("<Editor Code=\"EDITOR.ZLHTCL.BG.MULTI\"><ZLLX>{0}</ZLLX></Editor>", FZLLX);
            // The editor is bound to this frame's detail view, and the using block disposes it
            // once Activate returns.
            using (GEPSEditor LEditor = GEPSEditor.CreateEditor(Module, this, Braletor.Common.Xml.XMLUtils.XMLStringToNode(AConfigContent), this.vwBillDetail.ViewIntf))
            {
                // 弹出时的回掉
                LEditor.OnHandleSelectedRecords = OnAppendSelectedRecords;
                
                LEditor.Activate();
            }
        }

        private void OnAppendSelectedRecords(IGSPRecordList ARecords, object para)
        {
            IGSPRecordList LSelectedCLRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList LSelectedJHCLRecords = GSPEngine.Instance().CreateRecordList();

            // 分开已租和计划车的材料，分别拷贝
            for (int i = 0; i < ARecords.Count; i++)
            {
                // 选择的方式
                IGSPRecord LRecord = ARecords[i];
                // Only an exact, case-sensitive "CL" goes to the material list. Any other Type,
                // including null, goes to the plan list.
                if (string.Equals(LRecord.GetAsString("Type"), "CL"))
                {
                    LSelectedCLRecords.Add(LRecord);
                }
                else
                {
                    LSelectedJHCLRecords.Add(LRecord);
                }
            }

            // Each group is copied only if it has rows. Both mappings fill ZLHTCLMXPID from the
            // source ZLHTCLMXID and SL from HTSL. The material group also copies CLID, DWHSID,
            // JCHKSJFTS and CCQTZJFTS, and the plan group copies CLLBID instead.
            if (LSelectedCLRecords.Count > 0)
            {
                // 如果是已租材料
                GEPSClientUtils.CopyRecords(LSelectedCLRecords, vwBillDetail.ViewIntf, "!ZLHTCLMXPID=ZLHTCLMXID; CLID; JCHKSJFTS; CCQTZJFTS; CLBM=BM; DWHSID; ZLLX; JCRQ; CCRQ; TZDJ; SL=HTSL; RZDJ; YZDJ; PCDJ", null);
            }

            if (LSelectedJHCLRecords.Count > 0)
            {
                // 如果是计划材料
                GEPSClientUtils.CopyRecords(LSelectedJHCLRecords, vwBillDetail.ViewIntf, "!ZLHTCLMXPID=ZLHTCLMXID; CLLBID; CLBM=BM; ZLLX; JCRQ; CCRQ; TZDJ; SL=HTSL; RZDJ; YZDJ; PCDJ", null);
            }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();

            // Read after base.OnLoadConfig so the base config is loaded first.
            this.FZLLX = this.GetConfigEnumVal("ZLLX");
        }

        protected override void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
 	        base.acImportExcel_ExecuteInsertRecord(sender, e);

            // Only 0 and 1 are written. For any other configured value, the ZLLX left by the base
            // insert stays as it is.
            if (this.FZLLX == 0)
            {
                e.Record.SetAsInteger("ZLLX", 0);
            }
            else if (this.FZLLX == 1)
            {
                e.Record.SetAsInteger("ZLLX", 1);
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// acSelectBGCL is enabled only while the module can be modified and the bill list Type is
        /// 2. Its Executing event runs acSelectBGCL_Executing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLZLHTCLMXDetailFrame));
            this.acSelectBGCL = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd2.Image")));

            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete2.Image")));

            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect2.Image")));

            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect});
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
            this.tblBillDetail.TableName = "CL_ZLHT_CLMX";
            // 
            // acImportExcel
            // 
            this.acImportExcel.ExecuteInsertRecord += new Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventHandler(this.acImportExcel_ExecuteInsertRecord);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectBGCL);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // acSelectBGCL
            // 
            this.acSelectBGCL.EnableExpr = "@dsModule.CanModify and (@dsBillList.Type = 2)";
            this.acSelectBGCL.Image = ((System.Drawing.Image)(resources.GetObject("acSelectBGCL.Image")));
            this.acSelectBGCL.ImageIndex = 20;
            this.acSelectBGCL.Name = "acSelectBGCL";
            this.acSelectBGCL.Owner = this;
            this.acSelectBGCL.Text = "选择变更材料";
            this.acSelectBGCL.VisibleExpr = null;
            this.acSelectBGCL.Executing += new System.EventHandler(this.acSelectBGCL_Executing);
            // 
            // GEPSCLZLHTCLMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLZLHTCLMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
