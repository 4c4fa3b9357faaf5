using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.CL
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.BusinessProcess, Key = "TGEPSBillCLDetailFrame", DisplayName = "单据细表-材料明细")]
    public class GEPSBillCLDetailFrame : GEPSBillGridDetailFrame, IGSPBeforeUpdateFieldEvent, IGSPAfterUpdateFieldEvent
    {
        protected string _directInputFields;

        private TGSPAfterInsertRecordHandler _afterInsertRecordEvent;

        private double FHSXS;
        /// <summary>
        /// 成本科目字典表
        /// </summary>
        private IGSPTable _cbkmTable = null;

        public GEPSBillCLDetailFrame()
        {
            InitializeComponent();

            _afterInsertRecordEvent = new TGSPAfterInsertRecordHandler(OnAfterInsertRecord);  
        }

        //判断成本科目是否存在
        private object GetImportCBKMID(string AKMMC)
        {
            if (_cbkmTable == null) return null;
            string kmmc = AKMMC == null ? null : AKMMC.Replace("'", "''");
            IGSPRecordList recList = _cbkmTable.CreateRecordList(string.Format("MC='{0}'", kmmc), null);
            if (recList.Count != 1) return null;
            return recList[0].ID;
        }
        private void DoExecuteUpdateField(object sender, GSPExecuteUpdateExcelFieldEventArgs e)
        {
            if (e.Field.FieldName == "CBKMID")
            {
                e.Field.SetAsVariant(GetImportCBKMID(e.FieldValue));
                e.Handled = true;
            }
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            acImportExcel.ExecuteUpdateField += new GSPExecuteUpdateExcelFieldEventHandler(DoExecuteUpdateField);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            bool AExecuteMasterTrigger = true;
            _cbkmTable = this.BizModel.FindTable("", "CB_CBKMZD");

            // 附加新增材料细表触发器
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _afterInsertRecordEvent, false, true);

            //功能：构建自动更新总价使用的触发器
            if (tblBillDetail.TableSchema.FindFieldSchema("CLID") != null)
            {
                TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "CLID", this, AExecuteMasterTrigger, true);
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "CLID", this, AExecuteMasterTrigger, true);
            }

            if (tblBillDetail.TableSchema.FindFieldSchema("DWHSID") != null)
            {
                TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "DWHSID", this, AExecuteMasterTrigger, true);
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "DWHSID", this, AExecuteMasterTrigger, true);
            }
        }

        protected override void OnDetachTriggers()
        {
            //功能：构建自动更新总价使用的触发器
            if (tblBillDetail.TableSchema.FindFieldSchema("CLID") != null)
            {
                TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "CLID", this, true);
                TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "CLID", this, true);
            }
            if (tblBillDetail.TableSchema.FindFieldSchema("DWHSID") != null)
            {
                TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "DWHSID", this, true);
                TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "DWHSID", this, true);
            }
            // 分离新增材料细表触发器
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _afterInsertRecordEvent, true);
            base.OnDetachTriggers();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            //增加直接输入的字段
            _directInputFields = GetConfigStrVal("DirectInputFieldNames", "CLID");

            if (!((Module.ModuleCode == "MODULE.SHGYHT" || Module.ModuleCode == "MODULE.SHGYHTZC") && Caption == "附加费明细"))
            {
                ///Excel导入功能
                this.ExcelImportHelperName = GetConfigStrVal("ExcelImportHelper", "TGEPSCLExcelImportHelper");    
            }
           
        }
        /// <summary>
        /// 开始绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ggBillDetail_BeginBindEvents(object sender, EventArgs e)
        {
            if (this._directInputFields != null)
            {
                BindFieldEditor(_directInputFields, this.acSelect);
            }
        }

        public virtual void OnAfterInsertRecord(IGSPRecord ARecord)
        {
        }

        public override void ggBillDetail_QueryFillChangedEvents(object sender, GridQueryFillChangedArgs e)
        {
            base.ggBillDetail_QueryFillChangedEvents(sender, e);

            if (!ggBillDetail.Actived)
            {
                return;
            }

            var cell = ggBillDetail.GetFieldSetting(e.SrcRect.Left, e.SrcRect.Top);
            if (String.Compare("DWHSID", cell.EditFieldName, true) == 0)
            {
                e.CanFill = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 指定字段更新前后
        /// </summary>
        public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (AField.AsVariant != null)
            {
                if (AField.Record.Table.TableSchema.FindFieldSchema("DWHSID") != null)
                {
                    if (AField.Record.GetMasterRecord("~DWHSID") != null)
                    {
                        FHSXS = AField.Record.GetMasterRecord("~DWHSID").GetAsFloat("HSXS");
                    }
                    else
                        FHSXS = 1;
                }
                else
                    FHSXS = 1;
            }
            else
                FHSXS =1;
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord rec = AField.Record;

            if (rec != null)
            {
                if (AField.FieldName == "CLID")
                {
                    if (rec.FindField("DWHSID") != null)
                        rec.SetIsNull("DWHSID", true);

                    if (rec.Table.Name == "CL_JDJH_MX")
                    {
                        // 清除与资金计划明细的关联
                        rec.SetIsNull("ZJHMXID", true);
                    }

                    if (rec.Table.Name == "CL_CGHT_MX")
                    {
                        //清除与采购计划的关联 
                        rec.SetIsNull("CGJHMXID", true);
                        rec.SetIsNull("WTCGDMXID", true);                        
                    }

                    if (rec.Table.Name == "CL_CGJH_MX")
                    {
                        //清空与需用计划关联
                        rec.SetIsNull("XYJHMXID", true);                        
                    }

                    if (rec.Table.Name == "CL_DHDYD_MX")
                    {
                        //清空与所有计划东西的关联
                        rec.SetIsNull("XYJHMXID", true);
                        rec.SetIsNull("WTCGDMXID", true);
                        rec.SetIsNull("CGJHMXID", true);
                        rec.SetIsNull("ZCMXID", true);
                    }

                    if (rec.Table.Name == "CL_RKD_MX"|| rec.Table.Name== "CL_ZRZCD_MX")
                    {
                        //清空与所有计划东西的关联
                        rec.SetIsNull("XYJHMXID", true);
                        rec.SetIsNull("WTCGDMXID", true);
                        rec.SetIsNull("CGJHMXID", true);
                        rec.SetIsNull("ZCMXID", true);
                        rec.SetIsNull("DHDYDMXID", true);
                        rec.SetIsNull("DJBH", true);
                    }
                    if (rec.Table.Name == "CL_ZLJH_MX") {
                        //清空与所有计划东西的关联
                        rec.SetIsNull("XYJHMXID", true);

                    }
                    if (rec.Table.Name == "CL_ZLHT_CLMX") {
                        //清空与所有计划东西的关联
                        rec.SetIsNull("ZLJHMXID", true);
                        rec.SetIsNull("JHBH", true);
                    }
                }
            }
        }

        #region Designer

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSBillCLDetailFrame));
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1btnSelect = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelect = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggBillDetail_BeginBindEvents);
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
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1ImportExcel.Image")));
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            c1CommandLinkExportExcel,
            c1CommandLinkImportExcel});
            // 
            // acAdd
            // 
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.Text = "增加材料";
            this.acAdd.ToolTipText = "增加材料";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            // 
            // acDelete
            // 
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.Text = "删除材料";
            this.acDelete.ToolTipText = "删除材料";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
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
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择字典材料";
            this.acSelect.ToolTipText = "选择字典材料";
            this.acSelect.VisibleExpr = null;
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd2.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "增加材料";
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelect.Command = this.c1CommandSelect;
            this.c1btnSelect.SortOrder = 2;
            // 
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect2.Image")));
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择字典材料";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete2.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除材料";
            // 
            // GEPSBillCLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSBillCLDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 设计器变量
        /// </summary>
        private IContainer components = null;

        protected internal GSPAction acSelect;
        protected internal C1.Win.C1Command.C1CommandLink c1btnAdd;
        protected internal C1.Win.C1Command.C1CommandLink c1btnSelect;
        protected internal C1.Win.C1Command.C1CommandLink c1btnDelete;
        protected internal C1.Win.C1Command.C1Command c1CommandAdd;
        protected internal C1.Win.C1Command.C1Command c1CommandDelete;
        protected internal C1.Win.C1Command.C1Command c1CommandSelect;


        #endregion
    }
}
