/*
 * Supplies the equipment-line detail frame for the lease application, adding a toolbar command
 * that opens an equipment price platform popup and a trigger that clears ZLDWID whenever ZLFS
 * changes. The trigger handler is built once, attached to the detail table after every data load,
 * and detached in OnDetachTriggers. The popup opens MODULE.JXJGPT when the user has that module
 * for the current deployment and organisation, and MODULE.JGPT otherwise.
 */
namespace Braletor.GEPS.Business.Modules.JXZLSQ
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

        using C1.Win.C1Command;
        using Braletor.GEPS.Business.Modules.Common;
    [GEPSTypeRegister(GEPSType.BillDetailFrame, Key="TGEPSJXZLSQDetailFrame", DisplayName="租赁申请单-机械明细")]
    public class GEPSJXZLSQDetailFrame : GEPSBillJXDetailFrame
    {
        /// <summary>
        /// Kept in a field so that attach and detach use the same handler instance.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _OnAfterUpdateZLFSHandler;
        private IContainer components;
        private GSPAction acRefJGPT;
        private C1Command c1CommandRefJGPT;
        private C1CommandLink c1btnRefJGPT;

        public GEPSJXZLSQDetailFrame()
        {
            this.InitializeComponent();
        }

        private void acRefJGPT_Executing(object sender, EventArgs e)
        {
            // A null user module record means the user lacks MODULE.JXJGPT, so the general
            // platform is opened instead.
            if (GEPSClientRuntime.Session._GetUserModuleRecord("MODULE.JXJGPT", base.ModuleContext.EntDeploy, base.ModuleContext.OrgID) != null)
            {
                IGEPSPopupModule popup = GEPSModuleUtils.CreatePopupModule("MODULE.JXJGPT", base.ModuleContext, "查看机械设备价格平台", false);
                (popup.Module as GEPSWebModuleFrame).SetModulePropStrValue("DefaultCGZLJ", "1");
                popup.Show();
            }
            else
            {
                IGEPSPopupModule popup = GEPSModuleUtils.CreatePopupModule("MODULE.JGPT", base.ModuleContext, "查看机械设备价格平台", false);
                (popup.Module as GEPSWebModuleFrame).SetModulePropStrValue("DefaultJGLX", "1");
                (popup.Module as GEPSWebModuleFrame).SetModulePropStrValue("HideJGLX", "true");
                popup.Show();
            }
        }

        private void OnAfterUpdateZLFS(IGSPField AField, bool AIsExprUpdate)
        {
            // AIsExprUpdate is not checked, so ZLFS changes made by expressions clear ZLDWID too.
            AField.Record.SetIsNull("ZLDWID", true);
        }

        protected override void OnDetachTriggers()
        {
            // Detached before the base class detaches its own triggers.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillDetail, "ZLFS", this._OnAfterUpdateZLFSHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Created lazily on the first load and reused on later reloads.
            if (this._OnAfterUpdateZLFSHandler == null)
            {
                this._OnAfterUpdateZLFSHandler = new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(this.OnAfterUpdateZLFS));
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillDetail, "ZLFS", this._OnAfterUpdateZLFSHandler, false, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The price platform button sits at sort order 4 with a delimiter, after the select
        /// command, and its action has no enable expression.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSJXZLSQDetailFrame));
            this.acRefJGPT = new GSPAction();
            this.c1btnRefJGPT = new C1CommandLink();
            this.c1CommandRefJGPT = new C1Command();
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = (Image) resources.GetObject("c1CommandAdd.Image");
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image) resources.GetObject("c1CommandDelete.Image");
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkAdd, this.c1CommandLinkDelete, this.c1CommandLinkSpliter, this.c1CommandLinkSelect, this.c1btnRefJGPT });
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel });
            this.alModuleDetail.Actions.Add(this.acRefJGPT);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSpliter);
            this.c1chModuleDetail.Commands.Add(this.c1CommandRefJGPT);
            this.acRefJGPT.EnableExpr = null;
            this.acRefJGPT.ImageIndex = 0x13;
            this.acRefJGPT.Name = "acRefJGPT";
            this.acRefJGPT.Owner = this;
            this.acRefJGPT.Text = "查看机械设备价格平台";
            this.acRefJGPT.VisibleExpr = null;
            this.acRefJGPT.Executing += new EventHandler(this.acRefJGPT_Executing);
            this.c1btnRefJGPT.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnRefJGPT.Command = this.c1CommandRefJGPT;
            this.c1btnRefJGPT.Delimiter = true;
            this.c1btnRefJGPT.SortOrder = 4;
            this.alModuleDetail.SetAction(this.c1CommandRefJGPT, this.acRefJGPT);
            this.c1CommandRefJGPT.Name = "c1CommandRefJGPT";
            this.c1CommandRefJGPT.Text = "查看机械设备价格平台";
            this.c1CommandRefJGPT.ToolTipText = "查看机械设备价格平台";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSJXZLSQDetailFrame";
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }
    }
}
