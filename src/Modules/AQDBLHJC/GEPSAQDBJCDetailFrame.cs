/*
 * Shows an inspection bill's items in two linked grids: ggJCX over table AQ_DBJC_JCX, filtered by
 * the bill list's ID, and ggJCXMX over AQ_DBJC_JCXM, filtered by the current ggJCX row's ID. After
 * each data load, triggers are attached to both tables. Editing DFL recomputes PDFZ from BZF, and
 * editing PDFZ recomputes DFL, with FInTrigger keeping the two from feeding each other. Inserting
 * an item copies the matching AQ_ZRHF_JCXM rows into AQ_DBJC_JCXM. A toolbar action marks the
 * selected detail rows' DCBZ, and two grid events share FSelectedItem to append "%" to typed DFL
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using DevExpress.XtraEditors;


namespace Braletor.GEPS.Business.Modules.AQDBLHJC
{
    /// <summary>
    /// 安全达标联合检查-明细
    /// </summary>
    /// <seealso cref="GEPSBillDetailFrame"/>

    [ToolboxItem(false),
    GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSAQDBJCDetailFrame", DisplayName = "安全达标联合检查-明细")]
    public class GEPSAQDBJCDetailFrame : GEPSBillDetailFrame
    {
        public GEPSAQDBJCDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set by whichever DFL or PDFZ handler runs first. When that handler's write to the other
        /// field raises the other handler, that handler sees true, clears it and returns without
        /// writing back. OnAfterLoadData resets it.
        /// </summary>
        private bool FInTrigger;//是否进入触发器编辑标志，true:表示已进入一次触发器编辑
        /// <summary>
        /// Set by a drop-down selection and read and cleared by the next QueryEditHide, so one
        /// selection exempts only that edit from the "%" suffix.
        /// </summary>
        private bool FSelectedItem;  //是否执行了EditHideEvents事件
        /// <summary>
        /// Delegates are built once and kept so that OnDetachTriggers passes the same instances
        /// that OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateDFLHandler;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdatePDFZHandler;
        private TGSPAfterInsertRecordHandler _DoAfterInsertDBJCJCXHandler;

        #region 窗体内容触发器
        /// <summary>
        /// 赋分值触发器
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="AIsExprUpdate"></param>
        private void DoAfterUpdateDFL(IGSPField AField, bool AIsExprUpdate)
        {
            if (FInTrigger)
            {
                FInTrigger = false;
                return;
            }
            FInTrigger = true;
            IGSPRecord record = AField.Record;
            // A DFL of -1 or null clears PDFZ instead of computing it.
            if (AField.AsFloat == -1 || AField.IsNull)      //设置扣分值为不得分
                record.FindField("PDFZ").IsNull = true;
            else
            {
                // Rounds to two decimals by formatting and re-parsing. For example, DFL 0.333 with
                // BZF 7 gives 2.331, formatted as "2.33", so PDFZ becomes 2.33.
                double value = AField.AsFloat * record.GetAsFloat("BZF");
                record.SetAsFloat("PDFZ", Convert.ToDouble(value.ToString("0.00")));        // 设置扣分值为评定值
            }
        }

        private void DoAfterUpdatePDFZ(IGSPField AField, bool AIsExprUpdate)
        {
            if (FInTrigger)
            {
                FInTrigger = false;
                return;
            }
            FInTrigger = true;
            IGSPRecord record = AField.Record;
            // A zero BZF would make the division below meaningless, so in that case, as with a
            // null PDFZ, DFL is cleared.
            if (AField.IsNull || record.GetAsFloat("BZF") == 0)     //设置扣分率为不得分
                record.FindField("DFL").IsNull = true;
            else
            {
                // For example, PDFZ 7.5 with BZF 10 gives 0.75, which is stored after the same
                // two-decimal rounding.
                double value = AField.AsFloat / record.GetAsFloat("BZF");
                record.SetAsFloat("DFL", Convert.ToDouble(value.ToString("0.00")));  // 设置扣分率为评定值
            }
        }

        /// <summary>
        /// 新增检查项时从责任划分检查项目生成检查项目
        /// </summary>
        /// <param name="ARecord"></param>
        private void DoAfterInsertDBJCJCX(IGSPRecord ARecord)
        {
            IGSPTable ysJCXMTable = BizDB.TableByName("AQ_ZRHF_JCXM");
            IGSPTable jcJCXMTable = BizDB.TableByName("AQ_DBJC_JCXM");
            // Builds a filter such as "ZRHFJCXID = 12" from the new item's ZRHFJCXID and reads
            // every matching AQ_ZRHF_JCXM row.
            IGSPRecordList jclist = ysJCXMTable.CreateRecordList(string.Format("{0} = {1}", "ZRHFJCXID", ARecord.GetAsInteger("ZRHFJCXID")), null);
            IGSPRecordList array = GEPSUtils.CreateRecordList();
            for (int i = 0; i < jclist.Count; i++)
            {
                IGSPRecord record = jcJCXMTable.NewRecord();
                record.SetAsInteger("ZRHFJCXMID", jclist[i].GetAsInteger("ZRHFJCXMID"));
                // Each copied row is tied to the newly inserted item through its ID.
                record.SetAsInteger("DBJCJCXID", ARecord.ID);
                record.SetAsString("ZGLD", jclist[i].GetAsString("ZGLD"));
                record.SetAsString("ZRR", jclist[i].GetAsString("ZRR"));
                record.SetAsString("XGZRR", jclist[i].GetAsString("XGZRR"));
                array.Add(record);
            }
            // The batch insert is skipped when no source rows matched, but LogCommand still runs.
            if (array.Count > 0)
                BizDB.Model.ModelIntf.BatchInsertRecord(array, null);
            LogCommand();
        }
        #endregion

        #region 菜单导出到整改项

        private void acImportToZGX_Executing(object sender, EventArgs e)
        {
            // Works on the rows selected in the detail grid. With none selected it returns without
            // logging.
            IGSPRecordList dbArray = ggJCXMX.GetSelectedRecords();
            if (dbArray.Count == 0)
            {
                return;                                         //没有选中，直接退出
            }

            // 有数据被选中
            for (int i = 0; i < dbArray.Count; i++)
            {
                // Only rows whose DCBZ is not already true are written, so rows already marked are
                // left unchanged.
                if (dbArray[i].GetAsBoolean("DCBZ") != true)
                    dbArray[i].SetAsBoolean("DCBZ", true);
            }

            // 记录命令
            LogCommand();
        }
        #endregion

        #region 事件处理函数
        /// <summary>
        /// 赛选完检查情况，显示“%”出来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ggJCXMX_QueryEditHideEvents(object sender, GSP.WinForm.Grids.GridQueryEditHideEventArgs e)
        {
            //如果不是选中下拉列表中的项目
            if (!FSelectedItem && ((GSP.WinForm.Grids.CellEventArgs)e).Field.FieldName == "DFL")
            {
                // Applies only to the DFL column when the text was typed rather than picked from
                // the list. Empty text and "-1" are left as they are; otherwise "85" becomes
                // "85%", while text already holding "%" is kept.
                if (e.EditText != "" && e.EditText != "-1")
                {
                    if (e.EditText.IndexOf("%") >= 0)   //表示值中已经包含了"%"
                        return;
                    e.EditText += "%";
                }
            }
            // Cleared on every call, including the early return's path above? No: the early return
            // skips this, so FSelectedItem stays as it was when the text already contained "%".
            FSelectedItem = false;
        }

        private void ggJCXMX_DropDownListSelectedEvents(object sender, GSP.WinForm.Grids.GridDropDownListSelectedEventArgs e)
        {
            FSelectedItem = true;
        }
        #endregion

        #region 重写GEPSBillDetailFrame的方法
        /// <summary>
        /// 定义如何导出到Excle及打印
        /// </summary>
        /// <param name="reportDefine"></param>
        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            // ggJCX is registered both as a detail grid and as the master of ggJCXMX, so both
            // levels take part in export and printing.
            reportDefine.DefineDetailGrid(ggJCX);
            reportDefine.DefineMasterDetailGrid(ggJCX, ggJCXMX);
            base.OnDefineReport(reportDefine);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves both tables without a database; they get the bill frame's BizDB
            // here, after base.OnInit.
            tblJCX.Database = this.BillFrame.BizDB;
            tblJCXM.Database = this.BillFrame.BizDB;
        }

        /// <summary>
        /// 定制安装触发器
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            FInTrigger = false;
            if (_DoAfterUpdateDFLHandler == null)
                _DoAfterUpdateDFLHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDFL);
            if (_DoAfterUpdatePDFZHandler == null)
                _DoAfterUpdatePDFZHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdatePDFZ);
            if (_DoAfterInsertDBJCJCXHandler == null)
                _DoAfterInsertDBJCJCXHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertDBJCJCX);
            // Attached after every load using the cached delegates. DFL and PDFZ triggers go on
            // the detail table interface, and the insert trigger on tblJCX.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblJCXM.TableIntf, "DFL", _DoAfterUpdateDFLHandler,true,true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblJCXM.TableIntf, "PDFZ", _DoAfterUpdatePDFZHandler, true,true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblJCX, _DoAfterInsertDBJCJCXHandler,true,true);
        }

        protected override void OnDetachTriggers()
        {
            // Detached with the same delegate instances before the base detach runs.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblJCXM.TableIntf, "DFL", _DoAfterUpdateDFLHandler,true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblJCXM.TableIntf, "PDFZ", _DoAfterUpdatePDFZHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblJCX, _DoAfterInsertDBJCJCXHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Both grids are activated only after the base load has run.
            ggJCX.Active = true;
            ggJCXMX.Active = true;
        }

        public override void OnModifyRightChanged()
        {
            base.OnModifyRightChanged();
            // Repaints the detail grid so that it reflects the changed modify right.
            this.ggJCXMX.Invalidate();
        }
        #endregion 重写GEPSBillDetailFrame的方法

        #region Windows Forms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from
            // finalization.
            if (disposing)
            {                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQDBJCDetailFrame));
            this.tblJCX = new Braletor.GSP.WinForm.GSPTable();
            this.dsJCX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJCX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCXM = new Braletor.GSP.WinForm.GSPTable();
            this.dsJCXM = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJCXMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acImportToZGX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1ToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnImportToZGX = new C1.Win.C1Command.C1CommandLink();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.ggJCXMX = new GEPS.Controls.GEPSGrid();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.ggJCX = new Braletor.GEPS.Controls.GEPSGrid();
            this.c1acImportToZGX = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acImportToZGX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1acImportToZGX);
            // 
            // tblJCX
            // 
            this.tblJCX.Database = null;
            this.tblJCX.Name = "gspTable1";
            this.tblJCX.Owner = this;
            this.tblJCX.TableName = "AQ_DBJC_JCX";
            // 
            // dsJCX
            // 
            this.dsJCX.Name = "dsJCX";
            this.dsJCX.Owner = this;
            this.dsJCX.ViewProviders.Insert(0, this.vpiJCX);
            // 
            // vpiJCX
            // 
            this.vpiJCX.Filter = "DBJCID=@dsBillList.ID";
            this.vpiJCX.ForeignKeyFieldName = "";
            this.vpiJCX.IsDefault = false;
            this.vpiJCX.MasterPrimaryKeyFieldName = "";
            this.vpiJCX.Name = "vpiJCX";
            this.vpiJCX.Owner = this.dsJCX.ViewProviders;
            this.vpiJCX.ParentKeyFieldName = "JCGFJCXPID";
            this.vpiJCX.PrimaryKeyFieldName = "JCGFJCXID";
            this.vpiJCX.ViewProvider = this.tblJCX;
            // 
            // tblJCXM
            // 
            this.tblJCXM.Database = null;
            this.tblJCXM.Name = "tblJCXM";
            this.tblJCXM.Owner = this;
            this.tblJCXM.TableName = "AQ_DBJC_JCXM";
            // 
            // dsJCXM
            // 
            this.dsJCXM.Name = "dsJCXM";
            this.dsJCXM.Owner = this;
            this.dsJCXM.ViewProviders.Insert(0, this.vpiJCXMX);
            // 
            // vpiJCXMX
            // 
            this.vpiJCXMX.Filter = "DBJCJCXID=@dsJCX.ID";
            this.vpiJCXMX.ForeignKeyFieldName = "";
            this.vpiJCXMX.MasterPrimaryKeyFieldName = "";
            this.vpiJCXMX.Name = "vpiJCXMX";
            this.vpiJCXMX.Owner = this.dsJCXM.ViewProviders;
            this.vpiJCXMX.ParentKeyFieldName = "";
            this.vpiJCXMX.PrimaryKeyFieldName = "";
            this.vpiJCXMX.ViewProvider = this.tblJCXM;
            // 
            // acImportToZGX
            // 
            this.acImportToZGX.EnableExpr = "@dsModule.CanModify and (not isnull(@DSJCXM) )";
            this.acImportToZGX.Image = ((System.Drawing.Image)(resources.GetObject("acImportToZGX.Image")));
            this.acImportToZGX.ImageIndex = 6;
            this.acImportToZGX.Name = "acImportToZGX";
            this.acImportToZGX.Owner = this;
            this.acImportToZGX.Text = "导出到整改项";
            this.acImportToZGX.VisibleExpr = null;
            this.acImportToZGX.Executing += new System.EventHandler(this.acImportToZGX_Executing);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.AccessibleName = "Tool Bar";
            this.c1ToolBar1.CommandHolder = this.c1chModuleDetail;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnImportToZGX});
            this.c1ToolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.c1ToolBar1.Location = new System.Drawing.Point(0, 360);
            this.c1ToolBar1.Movable = false;
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.c1ToolBar1.Size = new System.Drawing.Size(642, 24);
            this.c1ToolBar1.Text = "c1ToolBar1";
            this.c1ToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1btnImportToZGX
            // 
            this.c1btnImportToZGX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnImportToZGX.Command = this.c1acImportToZGX;
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.ggJCXMX);
            this.pnlClient.Controls.Add(this.splitterControl1);
            this.pnlClient.Controls.Add(this.ggJCX);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(642, 360);
            this.pnlClient.TabIndex = 4;
            // 
            // ggJCXMX
            // 
            this.ggJCXMX.AutoClipbrd = true;
            this.ggJCXMX.ConfigPath = null;
            this.ggJCXMX.DataSource = this.dsJCXM;
            this.ggJCXMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggJCXMX.EnableExpr = null;
            this.ggJCXMX.GridName = null;
            this.ggJCXMX.imageList = null;
            this.ggJCXMX.InLoadRowState = false;
            this.ggJCXMX.Location = new System.Drawing.Point(308, 0);
            this.ggJCXMX.Name = "ggJCXMX";
            this.ggJCXMX.Owner = this;
            this.ggJCXMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.UserDefine;
            this.ggJCXMX.PersistentValue = "JCXM.GSF";
            this.ggJCXMX.ReadonlyExpr = null;
            this.ggJCXMX.Size = new System.Drawing.Size(334, 360);
            this.ggJCXMX.TabIndex = 5;
            this.ggJCXMX.Text = "gepsGrid2";
            this.ggJCXMX.VisibleExpr = null;
            this.ggJCXMX.DropDownListSelectedEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridDropDownListSelectedHandler(this.ggJCXMX_DropDownListSelectedEvents);
            this.ggJCXMX.QueryEditHideEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridQueryEditHideHandler(this.ggJCXMX_QueryEditHideEvents);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(302, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(6, 360);
            this.splitterControl1.TabIndex = 4;
            this.splitterControl1.TabStop = false;
            // 
            // ggJCX
            // 
            this.ggJCX.AutoClipbrd = true;
            this.ggJCX.ConfigPath = null;
            this.ggJCX.DataSource = this.dsJCX;
            this.ggJCX.Dock = System.Windows.Forms.DockStyle.Left;
            this.ggJCX.EnableExpr = null;
            this.ggJCX.GridName = null;
            this.ggJCX.imageList = null;
            this.ggJCX.InLoadRowState = false;
            this.ggJCX.Location = new System.Drawing.Point(0, 0);
            this.ggJCX.Name = "ggJCX";
            this.ggJCX.Owner = this;
            this.ggJCX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.UserDefine;
            this.ggJCX.PersistentValue = "JCX.GSF";
            this.ggJCX.ReadonlyExpr = null;
            this.ggJCX.Size = new System.Drawing.Size(302, 360);
            this.ggJCX.TabIndex = 3;
            this.ggJCX.Text = "ggJCX";
            this.ggJCX.VisibleExpr = null;
            // 
            // c1acImportToZGX
            // 
            this.alModuleDetail.SetAction(this.c1acImportToZGX, this.acImportToZGX);
            this.c1acImportToZGX.Image = ((System.Drawing.Image)(resources.GetObject("c1acImportToZGX.Image")));
            this.c1acImportToZGX.Name = "c1acImportToZGX";
            this.c1acImportToZGX.Text = "导出到整改项";
            // 
            // GEPSAQDBJCDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.c1ToolBar1);
            this.Name = "GEPSAQDBJCDetailFrame";
            this.Size = new System.Drawing.Size(642, 384);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 组件和变量
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// tblJCX, dsJCX and vpiJCX feed ggJCX; tblJCXM, dsJCXM and vpiJCXMX feed ggJCXMX.
        /// </summary>
        private GSPTable tblJCX;
        private GEPS.Data.GEPSDataSource dsJCX;
        private GSPViewProviderItem vpiJCX;
        private GSPTable tblJCXM;
        private GEPS.Data.GEPSDataSource dsJCXM;
        private GSPViewProviderItem vpiJCXMX;
        /// <summary>
        /// Runs acImportToZGX_Executing and is linked to the c1acImportToZGX toolbar command in
        /// InitializeComponent.
        /// </summary>
        private Braletor.GSP.WinForm.Actions.GSPAction acImportToZGX;
        private GEPSToolBar c1ToolBar1;
        private C1.Win.C1Command.C1CommandLink c1btnImportToZGX;
        private Panel pnlClient;
        private C1.Win.C1Command.C1Command c1acImportToZGX;
        private GEPSGrid ggJCXMX;
        private SplitterControl splitterControl1;
        private GEPSGrid ggJCX;
        #endregion
    }
}
