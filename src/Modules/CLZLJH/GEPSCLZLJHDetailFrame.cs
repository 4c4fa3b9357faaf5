/*
 * Adds to the CL_ZLJH_MX plan-material detail grid an action that opens a material price platform
 * popup. acRefJGPT_Executing opens MODULE.CLJGPT with DefaultCGZLJ set to 1 if a user module
 * record exists for it. Otherwise it opens MODULE.JGPT with DefaultJGLX set to 0 and the HideJGLX
 * property set to true.
 */
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace Braletor.GEPS.Business.Modules.CLZLJH
{
    [GEPSTypeRegister(GEPSType.PopupForm, Key = "TGEPSCLZLJHDetailFrame", DisplayName = "周转材料租赁计划-材料明细")]
    public class GEPSCLZLJHDetailFrame : GEPSBillCLDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.Actions.GSPAction acRefJGPT;

        public GEPSCLZLJHDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        private void acRefJGPT_Executing(object sender, EventArgs e)
        {
            IGEPSPopupModule LJGPT;
            // The lookup uses the context's EntDeploy and OrgID, so which module opens can differ
            // between organisations.
            GEPSUserModuleSetting m = GEPSClientRuntime.Session._GetUserModuleRecord("MODULE.CLJGPT", ModuleContext.EntDeploy, ModuleContext.OrgID);
            if (m != null)
            {
                LJGPT = GEPSModuleUtils.CreatePopupModule("MODULE.CLJGPT", this.ModuleContext, this.acRefJGPT.Text);
                ((GEPSWebModuleFrame)LJGPT.Module).SetModulePropStrValue("DefaultCGZLJ", "1");
            }
            else
            {
                LJGPT = GEPSModuleUtils.CreatePopupModule("MODULE.JGPT", this.ModuleContext, this.acRefJGPT.Text);
                ((GEPSWebModuleFrame)LJGPT.Module).SetModulePropStrValue("DefaultJGLX", "0");
                ((GEPSWebModuleFrame)LJGPT.Module).SetModulePropStrValue("HideJGLX", "true");
            }
            // Both branches assign LJGPT, so it is never unset here.
            LJGPT.Show();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLZLJHDetailFrame));
            this.acRefJGPT = new Braletor.GSP.WinForm.Actions.GSPAction();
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
            // pmBillDetail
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
            this.tblBillDetail.TableName = "CL_ZLJH_MX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acRefJGPT);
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
            // acRefJGPT
            // 
            this.acRefJGPT.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acRefJGPT.Image = ((System.Drawing.Image)(resources.GetObject("acRefJGPT.Image")));
            this.acRefJGPT.ImageIndex = 19;
            this.acRefJGPT.Name = "acRefJGPT";
            this.acRefJGPT.Owner = this;
            this.acRefJGPT.Text = "查看物资价格平台";
            this.acRefJGPT.VisibleExpr = null;
            this.acRefJGPT.Executing += new System.EventHandler(this.acRefJGPT_Executing);
            // 
            // GEPSCLZLJHDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLZLJHDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
