using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.HSTZ
{
    /// <summary>
    /// 核算台帐-单据细表-带Grid和提供从BizModel取镜像功能
    /// </summary>
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "TGEPSHSTZBillMirrorGridDetailFrame", DisplayName = "核算台帐-单据细表-带Grid和提供从BizModel取镜像功能")]
    public class GEPSHSTZBillMirrorGridDetailFrame : GEPSBillMirrorGridDetailFrame
    {
        private IContainer components = null;
        protected internal Braletor.GEPS.Data.GEPSModel mdlOptions;
        protected internal GSPDatabase dbOptions;
        protected internal GSPTable tblOptions;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsOptions;
        protected internal GSPViewProviderItem vpiOptions;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDisplayAllZero;
        private C1.Win.C1Command.C1CommandControl c1CommandControlDisplayAllZero;
        protected internal GSPDBCheckBox cbDisplayAllZero;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkCKCurKMHSDJ;
        private C1.Win.C1Command.C1Command c1CommandCKCurKMHSDJ;
        public Braletor.GSP.WinForm.Actions.GSPAction acCKCurKMHSDJ;
        private C1.Win.C1Command.C1Command cl;
        private C1.Win.C1Command.C1Command clCKCurKMHSDJ;

        /// <summary>
        /// 核算台帐-单据细表-带Grid和提供从BizModel取镜像功能
        /// </summary>
        public GEPSHSTZBillMirrorGridDetailFrame()
            : base()
        {
            // 该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();
        }
        public virtual bool NeedShow
        {
            get
            {
                if (ConfigNode != null)
                {
                    string sEpxr = GEPSClientUtils.ReadStrFromNode(this, ConfigNode, "ShowExpr", "");
                    if (!(string.IsNullOrEmpty(sEpxr)))
                    {
                        return this.BizDB.Database.EvalExpr(sEpxr).AsBoolean;
                    }
                }
                return true;
            }
        }
        public virtual bool NeedRebuildOnSelected
        {
            get
            {
                if (ConfigNode != null)
                {
                    return GEPSClientUtils.ReadBoolFromNode(this, ConfigNode, "NeedRebuildOnSelected", false);
                }
                return false;
            }
        }
       
        protected override void OnInit()
        {
            base.OnInit();
            this.dsOptions.Active();
            this.vpiData.Filter = "IIF(@dsOptions.DisplayAllZero, True, CBKMZD_IsNotZero.CBKMID[(CBKMID = ?CBKMID) and IsNotZero].Exist)";
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            this.dsOptions.SetAsBoolean("DisplayAllZero", false);
        }

        private void acCKCurKMHSDJ_Executing(object sender, System.EventArgs e)
        {
            IGEPSPopupModule popup = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", this.ModuleContext, "查看当前科目核算单据", false);

            GEPSWebModuleFrame frame = (GEPSWebModuleFrame)popup.Module;
            frame.SetModulePropStrValue("HideCBKMDW", "0");
            frame.SetModulePropStrValue("CXFilterOrgID", this.ModuleContext.OrgID.ToString());
            frame.SetModulePropStrValue("CXIncludeZXM", "false");
            frame.SetModulePropStrValue("CXRQMSType", 0.ToString());

            frame.SetModulePropStrValue("CXYDType_KSNF", this.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            frame.SetModulePropStrValue("CXYDType_JSNF", this.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            frame.SetModulePropStrValue("CXKSYF", this.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            frame.SetModulePropStrValue("CXJSYF", this.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            frame.SetModulePropStrValue("CBKMID", dsData.GetAsInteger("CBKMID").ToString());
            frame.SetModulePropStrValue("CBKMMC", dsData.GetAsString("MC"));
         
            if (((IGEPSFrame)this.Module).ModuleCode.ToUpper().Equals("MODULE.MBZRCBHS"))
            {
                frame.SetModulePropStrValue("CBLXs", "2");
                frame.SetModulePropStrValue("DefaultCBLX", "2");
            }
            else if (((IGEPSFrame)this.Module).ModuleCode.ToUpper().Equals("MODULE.JHCBHS"))
            {
                frame.SetModulePropStrValue("CBLXs", "1");
                frame.SetModulePropStrValue("DefaultCBLX", "1");
            }
            else if (((IGEPSFrame)this.Module).ModuleCode.ToUpper().Equals("MODULE.SRYSHSTZ"))
            {
                frame.SetModulePropStrValue("CBLXs", "0");
                frame.SetModulePropStrValue("DefaultCBLX", "0");
            }
            else
            {
                return;
            }
            frame.SetModulePropStrValue("HideCBLX", "true");
            frame.Width = 1000;
            popup.Show();
            
        }

        private void acCKCurKMHSDJ_Updating(object sender, System.EventArgs e)
        {
            acCKCurKMHSDJ.Enabled = acCKCurKMHSDJ.EnableState && !(((GEPSModuleFrame)BillFrame).HasDataChanged());
        }

        #region 组件设计器生成的代码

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHSTZBillMirrorGridDetailFrame));
            this.mdlOptions = new GEPSModel();
            this.dbOptions = new GSPDatabase();
            this.tblOptions = new GSPTable();
            this.dsOptions = new GEPSDataSource();
            this.vpiOptions = new GSPViewProviderItem();
            this.cbDisplayAllZero = new GSPDBCheckBox();
            this.c1CommandLinkDisplayAllZero = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandControlDisplayAllZero = new C1.Win.C1Command.C1CommandControl();
            this.acCKCurKMHSDJ = new GSPAction();
            this.c1CommandLinkCKCurKMHSDJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCKCurKMHSDJ = new C1.Win.C1Command.C1Command();
            this.cl = new C1.Win.C1Command.C1Command();
            this.clCKCurKMHSDJ = new C1.Win.C1Command.C1Command();
            this.tbxDetail.SuspendLayout();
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
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDisplayAllZero,
            this.c1CommandLinkCKCurKMHSDJ});
            this.tbxDetail.Controls.Add(this.cbDisplayAllZero);
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            this.alModuleDetail.Actions.Add(this.acCKCurKMHSDJ);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1CommandControlDisplayAllZero);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKCurKMHSDJ);
            this.c1chModuleDetail.Commands.Add(this.cl);
            this.c1chModuleDetail.Commands.Add(this.clCKCurKMHSDJ);
            // 
            // mdlOptions
            // 
            this.mdlOptions.ConfigPath = null;
            this.mdlOptions.Name = "mdlOptions";
            this.mdlOptions.Owner = this;
            this.mdlOptions.PersistentValue = "Options.GSP";
            // 
            // dbOptions
            // 
            this.dbOptions.DatabaseName = "DB";
            this.dbOptions.Model = this.mdlOptions;
            this.dbOptions.Name = "dbOptions";
            this.dbOptions.Owner = this;
            // 
            // tblOptions
            // 
            this.tblOptions.Database = this.dbOptions;
            this.tblOptions.Name = "tblOptions";
            this.tblOptions.Owner = this;
            this.tblOptions.TableName = "Options";
            // 
            // dsOptions
            // 
            this.dsOptions.Name = "dsOptions";
            this.dsOptions.Owner = this;
            this.dsOptions.ViewProviders.Insert(0, this.vpiOptions);
            // 
            // vpiOptions
            // 
            this.vpiOptions.Filter = "";
            this.vpiOptions.ForeignKeyFieldName = "";
            this.vpiOptions.MasterPrimaryKeyFieldName = "";
            this.vpiOptions.Name = "vpiOptions";
            this.vpiOptions.Owner = this.dsOptions.ViewProviders;
            this.vpiOptions.ParentKeyFieldName = "";
            this.vpiOptions.PrimaryKeyFieldName = "";
            this.vpiOptions.ViewProvider = this.tblOptions;
            // 
            // cbDisplayAllZero
            // 
            this.cbDisplayAllZero.AutoSize = true;
            this.cbDisplayAllZero.BackColor = System.Drawing.Color.Transparent;
            this.cbDisplayAllZero.DataSource = this.dsOptions;
            this.cbDisplayAllZero.EnableExpr = " not (@dsBillList IS NULL)";
            this.cbDisplayAllZero.FieldName = "DisplayAllZero";
            this.cbDisplayAllZero.Location = new System.Drawing.Point(1, 4);
            this.cbDisplayAllZero.Name = "cbDisplayAllZero";
            this.cbDisplayAllZero.Size = new System.Drawing.Size(102, 16);
            this.cbDisplayAllZero.TabIndex = 1;
            this.cbDisplayAllZero.Text = "显示全部为0项";
            this.cbDisplayAllZero.UseVisualStyleBackColor = false;
            this.cbDisplayAllZero.VisibleExpr = null;
            // 
            // c1CommandLinkDisplayAllZero
            // 
            this.c1CommandLinkDisplayAllZero.Command = this.c1CommandControlDisplayAllZero;
            this.c1CommandLinkDisplayAllZero.OwnerDraw = true;
            // 
            // c1CommandControlDisplayAllZero
            // 
            this.c1CommandControlDisplayAllZero.Control = this.cbDisplayAllZero;
            this.c1CommandControlDisplayAllZero.Name = "c1CommandControlDisplayAllZero";
            // 
            // acCKCurKMHSDJ
            // 
            this.acCKCurKMHSDJ.EnableExpr = "not IsNull(@dsData)";
            this.acCKCurKMHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("acCKCurKMHSDJ.Image")));
            this.acCKCurKMHSDJ.ImageIndex = 36;
            this.acCKCurKMHSDJ.Name = "acCKCurKMHSDJ";
            this.acCKCurKMHSDJ.Owner = this;
            this.acCKCurKMHSDJ.Text = "查看当前科目核算单据";
            this.acCKCurKMHSDJ.VisibleExpr = "not @dsModule.ManualMode";
            this.acCKCurKMHSDJ.Executing += new System.EventHandler(this.acCKCurKMHSDJ_Executing);
            this.acCKCurKMHSDJ.Updating += new System.EventHandler(this.acCKCurKMHSDJ_Updating);
            // 
            // c1CommandLinkCKCurKMHSDJ
            // 
            this.c1CommandLinkCKCurKMHSDJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkCKCurKMHSDJ.Command = this.c1CommandCKCurKMHSDJ;
            this.c1CommandLinkCKCurKMHSDJ.Delimiter = true;
            this.c1CommandLinkCKCurKMHSDJ.OwnerDraw = true;
            this.c1CommandLinkCKCurKMHSDJ.SortOrder = 1;
            // 
            // c1CommandCKCurKMHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKCurKMHSDJ, this.acCKCurKMHSDJ);
            this.c1CommandCKCurKMHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCKCurKMHSDJ.Image")));
            this.c1CommandCKCurKMHSDJ.Name = "c1CommandCKCurKMHSDJ";
            this.c1CommandCKCurKMHSDJ.Text = "查看当前科目核算单据";
            // 
            // cl
            // 
            this.cl.Name = "cl";
            this.cl.Text = "New Command";
            // 
            // clCKCurKMHSDJ
            // 
            this.clCKCurKMHSDJ.Name = "clCKCurKMHSDJ";
            this.clCKCurKMHSDJ.Text = "New Command";
            // 
            // GEPSHSTZBillMirrorGridDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHSTZBillMirrorGridDetailFrame";
            this.tbxDetail.ResumeLayout(false);
            this.tbxDetail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
