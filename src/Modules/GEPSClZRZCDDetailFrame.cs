/*
 * Material detail grid of a bill. After data loads, it installs a trigger that fills default cost
 * items for CL_ZRZCD_MX rows, and it suspends that trigger around Excel import when an org option
 * asks for it. Before a non-draft save it checks quantities. Each change of the current detail row
 * makes the column titled conDYJX editable or read-only, depending on whether the bill has any
 * material of category type 16.
 */
using System.Windows.Forms;
using Braletor.Common;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules
{
    #region GEPSCLZRZCDDetailFrame Class
    /// <summary>
    /// 直入直出单-材料明细
    /// </summary>
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSCLZRZCDDetailFrame", DisplayName = "直入直出单-材料明细")]
    public class GEPSCLZRZCDDetailFrame : GEPSBillCLDetailFrame
    {
        #region 构造函数
        /// <summary>
        /// 直入直出单-材料明细(GEPSCLZRZCDDetailFrame)的构造函数.
        /// </summary>
        public GEPSCLZRZCDDetailFrame()
        {
            InitializeComponent();
        }
        #endregion

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // With OrgID 12 the filter reads ((~ZRZCDID.~LYDWID.GLJGID = 12) or
            // (~ZRZCDID.~LYDWID.GLJGID IS Null)), then adds the exclusions of category types 4 and
            // 8.
            string defaultcbkm_filter = string.Format
                ("((~ZRZCDID.~LYDWID.GLJGID = {0}) or (~ZRZCDID.~LYDWID.GLJGID IS Null))", ModuleContext.OrgID);
            //手动处理机械类别、租赁类别按目前规则不给取单位工料机编码
            defaultcbkm_filter = defaultcbkm_filter + " and (~CLID.~CLLBID.LX <> 4) and (~CLID.~CLLBID.LX <> 8)";
            // The trigger is created here, so OnImportExcel relies on data having been loaded
            // first.
            _CBKMGJTrigger = new GEPSAssignDefaultCBKMTrigger(BillFrame.MainTable.TableIntf, "", "");
            // Detail rows are tied to the bill by ~BillID and matched on ~CLID, using the filter
            // built above.
            _CBKMGJTrigger.AddDetailTable(BizDB.TableByName("CL_ZRZCD_MX"), "~BillID", "~CLID", defaultcbkm_filter, true);
            ModelTriggers.Add(_CBKMGJTrigger);
        }
        private void dsBillDetail_RecordChanged(object sender, Braletor.GSP.WinForm.RecordChangeEventArgs e)
        {
            //显示对应机械列
            for (int i = ggBillDetail.GridSetting.ColSettings.Count - 1; i >= 0; i--)
            {
                if (GrandStrUtils.SameText(ggBillDetail.GridSetting.TitleRows[0].Cells[i].Caption, conDYJX, true))
                {
                    // With no current row or no CLID, the scan moves on to earlier columns instead
                    // of touching this one.
                    if (e.Record == null
                        || e.Record.FindField("CLID").Value == null)
                        continue;

                    // Looks for rows of the same bill (ZRZCDID) whose material category type is
                    // 16. One or more such rows make the column editable, and none makes it
                    // read-only.
                    IGSPTable table = BizModel.TableByName("CL_ZRZCD_MX", "").ExecuteSQL(
                       string.Format("select * from CL_ZRZCD_MX where (ZRZCDID={0}) and (~CLID.~CLLBID.LX = 16)",
                                     e.Record.EvalExpr("ZRZCDID").AsInteger), false);
                    if (table != null && table.RecordCount != 0)
                    {
                        //单据中存在机械材料时，才允许编辑对应机械列
                        ggBillDetail.GridSetting.ColSettings[i].Enabled = true;
                        //刷新显示
                        ggBillDetail.ReBind(true, true);
                    }
                    else
                    {
                        //设置为只读
                        ggBillDetail.GridSetting.ColSettings[i].Enabled = false;
                        //刷新显示
                        ggBillDetail.ReBind(true, true);
                    }
                    return;
                }
            }
        }

        protected override void OnImportExcel()
        {
            // When WZZJGJKM_DJ is set, imported rows skip the default cost-item trigger, and the
            // finally block reattaches it even if the import throws.
            if (ModuleFrame.OrgOption.GetAsBoolean("WZZJGJKM_DJ"))
            {
                try
                {
                    _CBKMGJTrigger.DetachTriggers();
                    base.OnImportExcel();
                }
                finally
                {
                    _CBKMGJTrigger.AttachTriggers(); 
                }
            }
            else
            {
                base.OnImportExcel();
            }
        }

        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            // canSave stays as passed in for other modules, draft bills, empty detail lists, or
            // bills with both RWID and BWMC null. Only otherwise does CheckCLXE decide, using
            // BZSL.
            if (Module.ModuleCode != "MODULE.CLZRZCD")
                return;
            else
            if (BillFrame.DataStateModulePream == DataState.Draft)
                return;    
            if (DetailView.RecordCount == 0)
                return;
            if (
                        CurrentBill.DataRecord.GetIsNull("RWID")
                     && CurrentBill.DataRecord.GetIsNull("BWMC")
                )
                return;
            canSave = GEPSCLHelper.CheckCLXE(BillFrame, DetailView, "BZSL");
        }

        protected override void OnInit()
        {
            base.OnInit();
            if (!ModuleContext.EntProject)
            {
                // Outside an enterprise project, the grid layout is stored under Detail_GS.gsf
                // instead.
                this.ggBillDetail.PersistentValue = "Detail_GS.gsf";
            }
        }

        public IGSPRecord GetEditRecord(object para)
        {
            // para is not used; the current row of dsBillDetail is returned.
            return dsBillDetail.CurrentRecord;
        }

        public IGSPRecordList GetSelectRecords(object para)
        {
            return ggBillDetail.GetSelectedRecords();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLZRZCDDetailFrame));
            this.acViewBWJHXGL = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelect
            // 
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect2.Image")));
            // 
            // ggBillDetail
            // 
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
            this.tblBillDetail.TableName = "CL_ZRZCD_MX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acViewBWJHXGL);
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
            // acViewBWJHXGL
            // 
            this.acViewBWJHXGL.EnableExpr = null;
            this.acViewBWJHXGL.Image = ((System.Drawing.Image)(resources.GetObject("acViewBWJHXGL.Image")));
            this.acViewBWJHXGL.ImageIndex = 36;
            this.acViewBWJHXGL.Name = "acViewBWJHXGL";
            this.acViewBWJHXGL.Owner = this;
            this.acViewBWJHXGL.Text = "查看部位计划相关量";
            this.acViewBWJHXGL.VisibleExpr = null;
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsBillDetail_RecordChanged);
            // 
            // GEPSCLZRZCDDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSCLZRZCDDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #region Private Data Fields
        internal const string conDYJX = "对应机械";

        protected Braletor.GSP.WinForm.Actions.GSPAction acViewBWJHXGL;
        private bool FXGJXColHideInitied = false;
        private GEPSAssignDefaultCBKMTrigger _CBKMGJTrigger;
        #endregion
    }
    #endregion
}
