/*
 * Detail frame for work-application lines that adds a toolbar command for viewing the machinery
 * and equipment price platform. InitializeComponent creates the action, command and toolbar link,
 * then wires the action's Executing event to acCKJGPT_Executing. That handler opens a popup
 * module.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Controls.Report;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using C1.Win.C1Command;
using Braletor.GEPS.Common;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.SearchInfoDataAccess;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.JSGZSQ
{
    /// <summary>
    /// 工作申请明细界面类
    /// </summary>
    [GEPSTypeRegister(GEPSType.gtFrame, Key = "TGEPSJXGZSQDetailFrame")]
    public class GEPSJXGZSQDetailFrame : GEPSBillJXDetailFrame
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// AutoExecuteTarget is false, so all of its work is done by the Executing handler.
        /// </summary>
        private Braletor.GSP.WinForm.Actions.GSPAction acCKJGPT;
        private C1.Win.C1Command.C1Command c1CommandJGPT;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkJGPT;

        public GEPSJXGZSQDetailFrame()
        {
            InitializeComponent();
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// 销毁方法
        /// </summary>
        /// <param name="disposing">释放标志</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 加载窗体布局信息
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXGZSQDetailFrame));
            this.acCKJGPT = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandJGPT = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkJGPT = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            // 
            // c1CommandAdd
            // 
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandDelete
            // 
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            // 
            // c1chModuleDetail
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
            this.c1CommandLinkAdd,
            this.c1CommandLinkDelete,
            this.c1CommandLinkSpliter,
            this.c1CommandLinkSelect,
            this.c1CommandLinkJGPT});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acCKJGPT);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSpliter);
            this.c1chModuleDetail.Commands.Add(this.c1CommandJGPT);
            // 
            // acCKJGPT
            // 
            this.acCKJGPT.AutoExecuteTarget = false;
            this.acCKJGPT.EnableExpr = null;
            this.acCKJGPT.Image = ((System.Drawing.Image)(resources.GetObject("acCKJGPT.Image")));
            this.acCKJGPT.ImageIndex = 36;
            this.acCKJGPT.Name = "acCKJGPT";
            this.acCKJGPT.Owner = this;
            this.acCKJGPT.Text = "查看机械设备价格平台";
            this.acCKJGPT.ToolTipText = "查看机械设备价格平台";
            this.acCKJGPT.VisibleExpr = null;
            this.acCKJGPT.Executing += new System.EventHandler(this.acCKJGPT_Executing);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandJGPT, this.acCKJGPT);
            // 
            // c1CommandJGPT
            // 
            this.c1CommandJGPT.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandJGPT.Image")));
            this.c1CommandJGPT.Name = "c1CommandJGPT";
            this.c1CommandJGPT.Text = "查看机械设备价格平台";
            this.c1CommandJGPT.ToolTipText = "查看机械设备价格平台";
            // 
            // c1CommandLinkJGPT
            // 
            this.c1CommandLinkJGPT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkJGPT.Command = this.c1CommandJGPT;
            this.c1CommandLinkJGPT.Delimiter = true;
            this.c1CommandLinkJGPT.SortOrder = 4;
            this.c1CommandLinkJGPT.Text = "查看机械设备价格平台";
            // 
            // GEPSJXGZSQDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXGZSQDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void acCKJGPT_Executing(object sender, System.EventArgs e)
        {
            // If the session returns a module record for MODULE.JXJGPT under the current
            // deployment and organisation, that module opens. Otherwise the general MODULE.JGPT
            // popup opens, with its frame set to the ptJXJG price type and the price-type choice
            // hidden. Both properties are set before Show.
            if (GEPSClientRuntime.Session._GetUserModuleRecord("MODULE.JXJGPT", this.ModuleContext.EntDeploy, this.ModuleContext.OrgID) != null)
                GEPSModuleUtils.CreatePopupModule("MODULE.JXJGPT", this.ModuleContext, "查看机械设备价格平台", false).Show();
            else
            {
                IGEPSPopupModule lsdPopupModule = GEPSModuleUtils.CreatePopupModule("MODULE.JGPT", this.ModuleContext, "查看机械设备价格平台", false);
                ((GEPSJGPTFrame)((IGEPSFrame)lsdPopupModule).Component).DefaultJGLX = GEPSPriceType.ptJXJG;
                ((GEPSJGPTFrame)((IGEPSFrame)lsdPopupModule).Component).HideJGLX = true; 
                lsdPopupModule.Show();
            }
        }
    }
}
