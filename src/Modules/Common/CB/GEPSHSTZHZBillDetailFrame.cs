/*
 * Adds a show-all option to a bill detail frame. A checkbox bound to a one-table options dataset
 * decides whether the CBKMZD view lists every row or only rows whose CBKMID has an IsNotZero entry
 * in CBKMZD_IsNotZero. OnInit activates the options data and installs the filter, and each bill
 * change turns the option off again. The frame also sets up the MODULE.CKSJHSDJ popup from the
 * current bill's period and the current CBKMZD row.
 */
namespace Braletor.GEPS.Business.Modules.Common.CB
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.GEPSTypeUnknown, Key = "TGEPSHSTZHZBillDetailFrame", DisplayName = "核算台帐汇总细表")]
    public class GEPSHSTZHZBillDetailFrame : GEPSCBBillDetailFrame
    {
        private IContainer components;
        protected internal GSPDBCheckBox cbDisplayAllZero;
        private C1CommandLink c1CommandLinkDisplayAllZero;
        private C1CommandControl c1CommandDisplayAllZero;
        private GSPViewProviderItem vpiOptions;
        protected internal GEPSModel mdlOptions;
        protected internal GSPDatabase dbOptions;
        protected internal GSPTable tblOptions;
        protected internal GEPSDataSource dsOptions;

        public GEPSHSTZHZBillDetailFrame()
        {
            this.InitializeComponent();
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            // This runs after the base handler, so every newly shown bill starts with the option
            // off and the view filtered.
            this.dsOptions.SetAsBoolean("DisplayAllZero", false);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The options dataset is activated before the filter is set because the filter
            // expression reads @dsOptions.DisplayAllZero.
            this.dsOptions.Active();
            // When the option is true, the IIF yields True and every row passes. When it is false,
            // a row passes only if CBKMZD_IsNotZero holds a record with the same CBKMID and
            // IsNotZero set.
            this.vpiCBKMZD.Filter = "IIF(@dsOptions.DisplayAllZero, True, CBKMZD_IsNotZero.CBKMID[(CBKMID = ?CBKMID) and IsNotZero].Exist)";
        }

        protected override IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            return GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", base.ModuleContext, "查看当前科目核算单据", false);
        }

        protected override void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
            base.SetCKHSDJParameters(webModuleFrame);
            webModuleFrame.SetModulePropStrValue("HideCBKMDW", "0");
            webModuleFrame.SetModulePropStrValue("CXFilterOrgID", base.ModuleContext.OrgID.ToString());
            webModuleFrame.SetModulePropStrValue("CXIncludeZXM", "false");
            webModuleFrame.SetModulePropStrValue("CXRQMSType", 0.ToString());
            // Start and end year both come from NF, and start and end month both come from YF, so
            // the query covers exactly the bill's month; a bill with YF 5 sends 5 for both months.
            webModuleFrame.SetModulePropStrValue("CXYDType_KSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webModuleFrame.SetModulePropStrValue("CXYDType_JSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webModuleFrame.SetModulePropStrValue("CXKSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webModuleFrame.SetModulePropStrValue("CXJSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMID", this.dsCBKMZD.GetAsInteger("CBKMID").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMMC", this.dsCBKMZD.GetAsString("MC"));
            // The module code is upper-cased before the comparison, so its case does not matter.
            // Each known code sets both the allowed CBLX and the default CBLX to 2, 1 or 0.
            if (this.Module.ModuleCode.ToUpper().Equals("MODULE.MBZRCBHS"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", 2.ToString());
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", 2.ToString());
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.JHCBHS"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", 1.ToString());
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", 1.ToString());
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.SRYSHSTZ"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", 0.ToString());
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", 0.ToString());
            }
            else
            {
                // Any other module code leaves here, so HideCBLX is not sent and the popup width
                // stays unchanged.
                return;
            }
            webModuleFrame.SetModulePropStrValue("HideCBLX", "true");
            webModuleFrame.Width = 0x3e8;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mdlOptions = new GEPSModel();
            this.dbOptions = new GSPDatabase();
            this.tblOptions = new GSPTable();
            this.dsOptions = new GEPSDataSource();
            this.vpiOptions = new GSPViewProviderItem();
            this.cbDisplayAllZero = new GSPDBCheckBox();
            this.c1CommandLinkDisplayAllZero = new C1CommandLink();
            this.c1CommandDisplayAllZero = new C1CommandControl();
            this.pnlDetailFrame.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            this.tbxDetail.SuspendLayout();
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkDisplayAllZero, this.c1CommandLinkCKHSDJ });
            this.tbxDetail.Controls.Add(this.cbDisplayAllZero);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMZD, this.pmCBKMZD);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggHSDX, this.pmCBKMZD);
            this.pmCBKMZD.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportCBKMZD });
            this.alModuleDetail.SetAction(this.c1CommandCKHSDJ, this.acCKHSDJ);
            this.c1CommandLinkCKHSDJ.SortOrder = 1;
            this.c1chModuleDetail.Commands.Add(this.pmCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKHSDJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDisplayAllZero);
            this.mdlOptions.ConfigPath = null;
            this.mdlOptions.Name = "mdlOptions";
            this.mdlOptions.Owner = this;
            this.mdlOptions.PersistentValue = "Options.GSP";
            this.dbOptions.DatabaseName = "DB";
            this.dbOptions.Model = this.mdlOptions;
            this.dbOptions.Name = "dbOptions";
            this.dbOptions.Owner = this;
            this.tblOptions.Database = this.dbOptions;
            this.tblOptions.Name = "tblOptions";
            this.tblOptions.Owner = this;
            this.tblOptions.TableName = "Options";
            this.dsOptions.Name = "dsOptions";
            this.dsOptions.Owner = this;
            this.dsOptions.ViewProviders.Insert(0, this.vpiOptions);
            this.cbDisplayAllZero.AutoSize = true;
            this.cbDisplayAllZero.BackColor = System.Drawing.Color.Transparent;
            this.cbDisplayAllZero.DataSource = this.dsOptions;
            this.cbDisplayAllZero.EnableExpr = "not (@dsBillList IS NULL)";
            this.cbDisplayAllZero.FieldName = "DisplayAllZero";
            this.cbDisplayAllZero.Location = new System.Drawing.Point(1, 4);
            this.cbDisplayAllZero.Name = "cbDisplayAllZero";
            this.cbDisplayAllZero.Size = new System.Drawing.Size(0x66, 0x10);
            this.cbDisplayAllZero.TabIndex = 4;
            this.cbDisplayAllZero.Text = "显示全部为0项";
            this.cbDisplayAllZero.UseVisualStyleBackColor = false;
            this.cbDisplayAllZero.VisibleExpr = null;
            this.c1CommandLinkDisplayAllZero.Command = this.c1CommandDisplayAllZero;
            this.c1CommandLinkDisplayAllZero.OwnerDraw = true;
            this.c1CommandDisplayAllZero.Control = this.cbDisplayAllZero;
            this.c1CommandDisplayAllZero.Name = "c1CommandDisplayAllZero";
            this.c1CommandDisplayAllZero.Text = "显示全部为0项";
            this.vpiOptions.Filter = "";
            this.vpiOptions.ForeignKeyFieldName = "";
            this.vpiOptions.MasterPrimaryKeyFieldName = "";
            this.vpiOptions.Name = "vpiOptions";
            this.vpiOptions.Owner = this.dsOptions.ViewProviders;
            this.vpiOptions.ParentKeyFieldName = "";
            this.vpiOptions.PrimaryKeyFieldName = "";
            this.vpiOptions.ViewProvider = this.tblOptions;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSHSTZHZBillDetailFrame";
            this.pnlDetailFrame.ResumeLayout(false);
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            this.tbxDetail.ResumeLayout(false);
            this.tbxDetail.PerformLayout();
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }
    }
}
