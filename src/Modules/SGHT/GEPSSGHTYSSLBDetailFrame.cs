/*
 * Lists the budgets of the current contract and shows only two budget types, ZBYS and HLYS, by
 * adding a condition to the view filter after each load. A second add action creates an HLYS
 * budget by switching the shared YSLX type around DoAddYS. Adding requires the bill to have a
 * project (SGXMID). Editing a budget from a non-project module checks rights on that project and
 * then uses a module context built for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.SGHT
{
    [GEPSTypeRegisterAttribute("TGEPSSGHTYSSLBDetailFrame", "施工合同预算书列表", GEPSType.DetailFrame)]
    public class GEPSSGHTYSSLBDetailFrame : YS.GEPSYSSLBDetailFrame
    {
        private String SNoOrgRight = "您不具有项目[{0}]的权限！";
        private const String SNeedSelectXM = "请先选择项目名称后再增加预算！";

        public GEPSSGHTYSSLBDetailFrame()
            :
            base()
        {
            InitializeComponent();
        }
        //新增核量预算
        private void acAddHLYSExecute(object sender, EventArgs e)
        {
            // YSLX is state shared with DoAddYS. The finally block resets it to ZBYS even if
            // adding throws, so the regular add action keeps creating ZBYS budgets.
            YSLX = GEPSModelTypes.YS_LX_HLYS;
            try
            {
                DoAddYS();
            }
            finally
            {
                YSLX = GEPSModelTypes.YS_LX_ZBYS;
            }
        }

        protected override Boolean CheckCanAdd()
        {
            Boolean result = base.CheckCanAdd();
            // The message is shown only when the base check passed, so it never hides a reason the
            // base check already gave.
            if (result && CurrentBill.DataRecord.GetIsNull("SGXMID"))
            {
                MsgBox.PromptDlg(SNeedSelectXM);
                return false;
            }
            return result;
        }

        public override IGEPSModuleContext GetEditYSModuleContext()
        {
            IGEPSModuleContext AContext = null;
            // A new context is built only outside a project module and when the bill has a
            // project. Otherwise the frame's own context is used.
            if (!ModuleContext.EntProject && !CurrentBill.IsEmpty && !CurrentBill.DataRecord.GetIsNull("SGXMID"))
            {
                // The rights check on the contract's project runs before the context for that
                // project is created.
                GEPSClientRightUtils.CheckCanEntOrg(CurrentBill.DataRecord.GetAsInteger("SGXMID"),
                                                    string.Format(SNoOrgRight,
                                                                  CurrentBill.DataRecord.EvalExpr("~SGXMID.Name")
                                                                      .AsString));
                AContext = new GEPSModuleContext(this.CurrentBill.DataRecord.GetAsInteger("SGXMID"));
            }
            else
            {
                AContext = ModuleContext;
            }

            return AContext;
        }
        //重载方法只显示中标预算和核量预算的数据
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            //重新设置过滤条件
            String filter = vwBillDetail.Filter.Trim();
            String Addfilter = String.Format("((LX = {0}) or (LX = {1}))",
                                             GEPSModelTypes.YS_LX_ZBYS,
                                             GEPSModelTypes.YS_LX_HLYS);
            // For example, an existing filter "A = 1" becomes "(A = 1) and ((LX = z) or (LX =
            // h))", where z and h are the ZBYS and HLYS values. An empty filter gets just the type
            // condition.
            if (filter == "")
            {
                vwBillDetail.Filter = Addfilter;
            }
            else
            {
                vwBillDetail.Filter = "(" + vwBillDetail.Filter + ") and " + Addfilter;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSGHTYSSLBDetailFrame));
            this.acAddHLYS = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1xzys, this.acAddYS);
            this.c1xzys.Image = ((System.Drawing.Image)(resources.GetObject("c1xzys.Image")));
            this.c1xzys.Text = "新增中标预算";
            this.alModuleDetail.SetAction(this.c1scys, this.acAddHLYS);
            this.c1scys.Image = ((System.Drawing.Image)(resources.GetObject("c1scys.Image")));
            this.c1scys.Text = "新增核量预算";
            this.alModuleDetail.SetAction(this.c1bjys, this.acDeleteYS);
            this.c1bjys.Image = ((System.Drawing.Image)(resources.GetObject("c1bjys.Image")));
            this.c1bjys.Text = "删除预算";
            this.alModuleDetail.SetAction(this.c1ckys, this.acEditYS);
            this.c1ckys.Image = ((System.Drawing.Image)(resources.GetObject("c1ckys.Image")));
            this.c1ckys.Text = "编辑预算";
            this.alModuleDetail.SetAction(this.c1bjyys, this.acViewYS);
            this.c1bjyys.Image = ((System.Drawing.Image)(resources.GetObject("c1bjyys.Image")));
            this.c1bjyys.Text = "查看预算";
            this.alModuleDetail.SetAction(this.c1ckyys, this.acEditYYS);
            this.c1ckyys.Image = ((System.Drawing.Image)(resources.GetObject("c1ckyys.Image")));
            this.c1ckyys.Text = "编辑原预算";
            this.alModuleDetail.SetAction(this.c1lcyys, this.acSaveAsYYS);
            this.c1lcyys.Image = ((System.Drawing.Image)(resources.GetObject("c1lcyys.Image")));
            // 
            // acAddYS
            // 
            this.acAddYS.Text = "新增中标预算";
            this.acAddYS.ToolTipText = "新增中标预算";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1xzysLink,
            this.c1scysLink,
            this.c1bjysLink,
            this.c1ckysLink,
            this.c1bjyysLink,
            this.c1ckyysLink,
            this.c1lcyysLink});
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
            this.acAdd.EnableExpr = "not @dsModule.IsPopupModule and @dsModule.CanModuleModify and (@dsBillList<>Null) an" +
    "d (@dsModule.EntProject or (@dsBillList.SGXMID<>Null))";
            this.acAdd.Text = "新增中标预算";
            this.acAdd.ToolTipText = "新增中标预算";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAddHLYS);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1NewUser);
            this.c1chModuleDetail.Commands.Add(this.c1DeleteUser);
            this.c1chModuleDetail.Commands.Add(this.c1SZMM);
            this.c1chModuleDetail.Commands.Add(this.c1SZQM);
            this.c1chModuleDetail.Commands.Add(this.c1XZGW);
            this.c1chModuleDetail.Commands.Add(this.c1SCGW);
            this.c1chModuleDetail.Commands.Add(this.c1xzys);
            this.c1chModuleDetail.Commands.Add(this.c1scys);
            this.c1chModuleDetail.Commands.Add(this.c1bjys);
            this.c1chModuleDetail.Commands.Add(this.c1ckys);
            this.c1chModuleDetail.Commands.Add(this.c1bjyys);
            this.c1chModuleDetail.Commands.Add(this.c1ckyys);
            this.c1chModuleDetail.Commands.Add(this.c1lcyys);
            // 
            // acAddHLYS
            // 
            this.acAddHLYS.EnableExpr = "not @dsModule.IsPopupModule and @dsModule.CanModuleModify and (@dsBillList<>Null) an" +
    "d (@dsModule.EntProject or (@dsBillList.SGXMID<>Null))";
            this.acAddHLYS.Image = ((System.Drawing.Image)(resources.GetObject("acAddHLYS.Image")));
            this.acAddHLYS.ImageIndex = 6;
            this.acAddHLYS.Name = "acAddHLYS";
            this.acAddHLYS.Owner = this;
            this.acAddHLYS.Text = "新增核量预算";
            this.acAddHLYS.ToolTipText = "新增核量预算";
            this.acAddHLYS.VisibleExpr = null;
            this.acAddHLYS.Executing += new System.EventHandler(this.acAddHLYSExecute);
            // 
            // GEPSSGHTYSSLBDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSSGHTYSSLBDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Wired in InitializeComponent to acAddHLYSExecute. It uses the same EnableExpr as acAdd,
        /// so both add actions turn on and off together.
        /// </summary>
        protected internal GSPAction acAddHLYS;
        private IContainer components;

    }
}
