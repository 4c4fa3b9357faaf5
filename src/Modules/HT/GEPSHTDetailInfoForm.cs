/*
 * Shows a modal dialog with one tab per contract-related module, and builds each module's frame
 * only when its tab is first selected. Execute sets the module code list and the contract ID, then
 * shows the form. Activation patches each module's rights, creates the tabs and builds the first
 * frame. Every frame built here gets the contract ID as a filter parameter and has its detail-view
 * toolbar action disabled. One flag per module code records which frames already exist, and
 * disposal restores the rights that activation patched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.HT
{
    /// <summary>
    /// 详细信息的窗体
    /// </summary>
    public class GEPSHTDetailInfoForm : GEPSSubForm
    {
        private const string SNoModuleRight = "对不起，您没有权限查看相关单据信息。";
        private const string CTblModule = "Module";
        private const string CFilterParamName = "CurHTID";
        private const string CViewDetaiCaption = "详细信息"; 
        private const int CVOffset = 62;
        private const int CHOffset = 8;
        /// <summary>
        /// One flag per entry of _ModuleCodes, at the same index. A tab's Tag holds that index, and
        /// LazyCreateFrame sets the flag once the tab's frame is built.
        /// </summary>
        private bool[] _ModuleCreateLog;
        private List<string> _ModuleCodes;
        private System.ComponentModel.IContainer components;
        private GEPSTabControl pcMain;
        private PurchaseSettlementBillDetailFrame gepsclcgjsD_DJMXFrame1;
#region "控制窗口Form"
        public GEPSHTDetailInfoForm()
            : base()
        {
            InitializeComponent();
        }

        public GEPSHTDetailInfoForm(IGSPComponent owner, IGEPSModule module)
            : base(owner, module)
        {
            InitializeComponent();
        }
#endregion

        /// <summary>
        /// Deployment value from the module context, passed to both PatchRights and RestoreRights
        /// so that patching and restoring use the same setting.
        /// </summary>
        private int EntDeploy
        {
            get { return Module.ModuleContext.EntDeploy; }
        }

        public List<string> ModuleCodes
        {
            set
            {
                // Must be set before the form activates, because activation and disposal iterate
                // this list. Assigning a new list also resets the creation flags to false, one per
                // code.
                _ModuleCodes = value;
                _ModuleCreateLog = new bool[_ModuleCodes.Count];
                for (int i = 0; i < _ModuleCreateLog.Length; i++)
                {
                    _ModuleCreateLog[i] = false;
                }
            }
        }

        ///<summary>
        /// 指定当前的合同ID
        ///</summary>
        public int CurHTID { get; set; }

        #region protected方法

        /// <summary>
        /// 重写激活动作
        /// </summary>
        protected override void OnBeforeActive(System.ComponentModel.CancelEventArgs e)
        {
            base.OnBeforeActive(e);

            if (!CreateModuleTabs())
            {
                GEPSException.GEPSError(SNoModuleRight);
            }
            // Builds the first tab's frame directly, because CreateModuleTabs selects index 0
            // before the handler below is attached. Later tab switches build their frames through
            // that handler.
            LazyCreateFrame();
            pcMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(pcMain_SelectedPageChanged);
        }

        /// <summary>
        /// 还原各模块的权限后释放窗体
        /// </summary>
        protected override void OnDispose()
        {
            // Restores rights for every code, not only those that got a tab, matching
            // CreateModuleTabs, which patches every code.
            foreach (string moduleCode in _ModuleCodes)
            {
                GEPSModuleRightsPatch.Instance.RestoreRights(moduleCode, EntDeploy);
            }
            base.OnDispose();
        }

        /// <summary>
        /// 根据单据类型，创建tab
        /// </summary>
        protected bool CreateModuleTabs()
        {
            for (int i = 0; i < _ModuleCodes.Count; i++)
            {
                // Patches rights in VisibleOnly mode for each code in list order. A null record
                // leaves that code without a tab.
                IGSPRecord record = GEPSModuleRightsPatch.Instance.PatchRights(_ModuleCodes[i], EntDeploy, PatchRightsMode.VisibleOnly);
                
                if (record != null)
                {
                    if (!record.GetAsBoolean("Visible"))
                    {
                        string name = record.GetAsString("Name");
                        DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();
                        tabPage.Text = name;
                        pcMain.TabPages.Add(tabPage);
                        // The Tag keeps the code's index in _ModuleCodes, not the tab's position.
                        // With codes A, B, C and no tab for B, the tab for C has Tag 2, which maps
                        // back to _ModuleCodes[2] and flag 2.
                        tabPage.Tag = i;
                    }
                }
            }
            if (pcMain.TabPages.Count > 0)
            {
                // Selecting the first tab here makes it the page that LazyCreateFrame builds at
                // activation.
                pcMain.SelectedTabPageIndex = 0;
            }
            return pcMain.TabPages.Count > 0;
        }

        /// <summary>
        /// 筛选掉详细查看的按钮
        /// </summary>        
        private void FilterActions(GEPSModuleFrame AFrame)
        {
            IGEPSModule gepsModule = AFrame;
            IGEPSToolbar itemsTB = gepsModule.Toolbar;
            for (int i = 0; i < itemsTB.Count; i ++)
            {
                // Each toolbar item whose command caption equals the detail-view caption gets its
                // action's EnableExpr set to the string "False". Items with no command are
                // skipped.
                if (itemsTB.GetItem(i).Command != null && itemsTB.GetItem(i).Command.Text == CViewDetaiCaption)
                {
                    GSPAction acDetail = AFrame.Actions.GetAction(itemsTB.GetItem(i).Command) as GSPAction;
                    acDetail.EnableExpr = false.ToString();
                }
            }
        }

        private void AddFilterArgums(IGEPSModule module)
        {
            // The contract-ID filter is added only when the frame's business model is a
            // GEPSSubModel. The ShowBillInfo argument is set in either case.
            if ((module as IGEPSFrame).BizModel != null && (module as IGEPSFrame).BizModel is GEPSSubModel)
            {
                GEPSDBUtils.AddIntegerFilterParameter((GEPSSubModel)((IGEPSFrame)module).BizModel, CFilterParamName, CurHTID, true);
            }
            module.Arguments.SetValue<bool>("ShowBillInfo", true);
        }

        /// <summary>
        /// 激活并Lazy创建frame，避免后续繁重的操作
        /// </summary>
        protected virtual void LazyCreateFrame()
        {
            int moduleIndex;
            object g = null;
            // Returns when no tab is selected or the selected tab's frame already exists, so each
            // module is created at most once per form.
            if (pcMain.SelectedTabPage == null || _ModuleCreateLog[(int)pcMain.SelectedTabPage.Tag])
            {
                return;
            }
            else
            {
                moduleIndex = (int)pcMain.SelectedTabPage.Tag;
                g = GEPSModuleUtils.CreateModuleByModuleCode(null, _ModuleCodes[moduleIndex], Module.ModuleContext, true);   
            }
            GEPSModuleFrame frame = (g as GEPSModuleFrame);
            frame.Parent = pcMain.SelectedTabPage;
            frame.Dock = DockStyle.Fill;
            // The form only grows. For a frame 600 high and a form 566 high, Height becomes
            // max(566, 600 + 62) = 662. Width grows the same way with an offset of 8.
            Height = Math.Max(Height, frame.Height + CVOffset);
            Width = Math.Max(Width, frame.Width + CHOffset);

            // The filter parameter and argument are set before Active is called. A combined frame
            // gets the same treatment for each of its sub-modules through
            // BeforeActiveSubModuleEventHandler.
            AddFilterArgums(frame);
            if (frame is GEPSCombineModuleFrame)
            {
                ((GEPSCombineModuleFrame)frame).BeforeActiveSubModuleEventHandler +=
                    new GEPSCombineModuleFrame.HandleSubModule(AddFilterArgums);
            }
            
            frame.Active();
            frame.ViewMode = ViewMode.DetailView;
            
            // Runs after activation and the switch to detail view, and then the module is marked
            // as created.
            FilterActions(frame);
            _ModuleCreateLog[(int)pcMain.SelectedTabPage.Tag] = true;
        }
#endregion

        #region 公共方法
        /// <summary>
        /// 执行合同文件详细查看的逻辑：创建详细查看窗体、设置ModuleCodes和CurHTID
        /// </summary>
        /// <param name="AOwner">创建的详细查看窗体的所有者</param>
        /// <param name="AModule">创建的详细查看窗体绑定的模块</param>
        /// <param name="AModuleCodes">详细查看窗体的各个模块的ModuleCode</param>
        /// <param name="ACurHTID">要查看详细的合同文件的ID</param>
        public static void Execute(IGSPComponent AOwner, IGEPSModule AModule, List<string> AModuleCodes, int ACurHTID)
        {
            // The using block disposes the form once ShowDialog returns. ModuleCodes and CurHTID
            // are set before ShowDialog because activation reads them.
            using (GEPSHTDetailInfoForm f = new GEPSHTDetailInfoForm(AOwner, AModule))
            {
                f.ModuleCodes = AModuleCodes;
                f.CurHTID = ACurHTID;
                f.ShowDialog();
            }
        }
        #endregion

        private void pcMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            LazyCreateFrame();
        }      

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
            this.pcMain = new GEPSTabControl();
            this.gepsclcgjsD_DJMXFrame1 = new PurchaseSettlementBillDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.pcMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pcMain
            // 
            this.pcMain.AppearancePage.Header.BackColor = Color.White;
            this.pcMain.AppearancePage.Header.BackColor2 = Color.FromArgb(209, 217, 221);
            this.pcMain.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcMain.AppearancePage.Header.Options.UseBackColor = true;
            this.pcMain.AppearancePage.HeaderActive.BackColor = Color.FromArgb(236, 233, 216);
            this.pcMain.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(236, 233, 216);
            this.pcMain.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcMain.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcMain.Dock = DockStyle.Fill;
            this.pcMain.Location = new Point(0, 0);
            this.pcMain.Name = "pcMain";
            this.pcMain.PaintStyleName = "Flat";
            this.pcMain.Size = new Size(792, 566);
            this.pcMain.TabIndex = 0;
            // 
            // gepsclcgjsD_DJMXFrame1
            // 
            this.gepsclcgjsD_DJMXFrame1.Caption = "";
            this.gepsclcgjsD_DJMXFrame1.ConfigPath = null;
            this.gepsclcgjsD_DJMXFrame1.Location = new Point(636, 155);
            this.gepsclcgjsD_DJMXFrame1.Name = "gepsclcgjsD_DJMXFrame1";
            this.gepsclcgjsD_DJMXFrame1.Owner = this;
            this.gepsclcgjsD_DJMXFrame1.Size = new Size(454, 187);
            this.gepsclcgjsD_DJMXFrame1.TabIndex = 0;
            // 
            // GEPSHTDetailInfoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 566);
            this.Controls.Add(this.pcMain);
            this.Name = "GEPSHTDetailInfoForm";
            this.Text = "合同详细信息";
            ((System.ComponentModel.ISupportInitialize)(this.pcMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
