/*
 * A filter detail panel that lists chosen material categories in a grid and lets the user add or
 * remove them from a toolbar. InitializeComponent chains the grid ggFilterDetail to dsSelectCLLBs,
 * which reads the "SelectCLLBs" table in dbFilter through vpiSelectCLLBs. The add action opens
 * GEPSCLLBPopupEditor, which writes picks into that table's view. The delete action removes grid
 * rows. OnInit fixes CLLBLX and then activates the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>
    /// 材料类别 的DetailFrame
    /// </summary>
    [ToolboxItem(false)]
    public class GEPSCLLBFilterDetailFrame : Braletor.GEPS.ClientFramework.Templates.GEPSFilterGridDetailFrame
    {
        #region  常量

        /// <summary>
        /// 选择的材料类别，需要包含的字段
        /// </summary>
        private const string conSelectCLLBMappingFields = "!CLLBID;BM;MC";

        #endregion

        #region UI 控件

        /// <summary>
        /// 选择材料类别 Action
        /// </summary>
        protected Braletor.GSP.WinForm.Actions.GSPAction acAdd;

        /// <summary>
        /// 删除 Action
        /// </summary>
        protected Braletor.GSP.WinForm.Actions.GSPGridDeleteAction acDelete;

        /// <summary>
        /// _Select材料类别 的GEPSDataSource
        /// </summary>
        protected Braletor.GEPS.Data.GEPSDataSource dsSelectCLLBs;

        /// <summary>
        /// _Select材料类别 的GSPViewProviderItem
        /// </summary>
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiSelectCLLBs;

        /// <summary>
        /// Toolbar host docked at the top. Its 24-pixel height is why the grid starts at y = 24.
        /// </summary>
        protected C1.Win.C1Command.C1CommandDock c1CommandDockFilterDetail;
        /// <summary>
        /// c1ToolBarCLLBFilterDetail
        /// </summary>
        protected Braletor.GEPS.Controls.GEPSToolBar c1ToolBarCLLBFilterDetail;
        /// <summary>
        /// Owns both toolbar commands. Each command is tied to an action through
        /// alFilterDetail.SetAction, so a click runs that action.
        /// </summary>
        protected C1.Win.C1Command.C1CommandHolder c1CommandHolderCLLBFilterDetail;
        /// <summary>
        /// c1CommandSelectCLLB
        /// </summary>
        protected C1.Win.C1Command.C1Command c1CommandSelectCLLB;
        /// <summary>
        /// c1CommandDelete
        /// </summary>
        protected C1.Win.C1Command.C1Command c1CommandDelete;
        /// <summary>
        /// Puts the select command on the toolbar. The delete link's SortOrder of 1 places it after
        /// this one.
        /// </summary>
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkSelectCLLB;
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;

        /// <summary>
        /// Backing table for the grid. The popup editor fills it through ViewIntf, and
        /// dsSelectCLLBs exposes it to ggFilterDetail.
        /// </summary>
        protected Braletor.GSP.WinForm.GSPTable tblSelectCLLBs;
        #endregion

        public GEPSCLLBFilterDetailFrame()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the actions' image indexes (20 and 7) resolve
            // against the shared icon list. An image list already set is kept.
            InitControls();
        }


        #region 初始化, 销毁

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControls()
        {
            // 初始化工具栏图标
            if (this.alFilterDetail.ImageList == null)
                this.alFilterDetail.ImageList = Braletor.GEPS.ClientFramework.Templates.GEPSIconsFrame.Instance.ImageList;
        }


        #endregion


        #region Action

        #region 选择

        private void acAdd_Executing(object sender, EventArgs e)
        {
            // Selected rows are mapped into tblSelectCLLBs using conSelectCLLBMappingFields.
            // CLLBLX, fixed in OnInit, is passed as the category-type argument.
            Braletor.GEPS.Business.Editors.GEPSCLLBPopupEditor.Execute(this.Module, this as IGEPSEditorHost, this.CLLBLX, true, conSelectCLLBMappingFields, this.tblSelectCLLBs.ViewIntf, -1);
        }


        #endregion

        #endregion

        #region 公开属性

        /// <summary>
        /// 材料类别类型，默认为全部
        /// </summary>
        public int CLLBLX { get; set; }

        #endregion

        #region 初始化过后

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Assigned after the base call, so it replaces any value the base set.
            this.ConfigPath = "Filter.CLLB";
        }
        protected override void OnInit()
        {
            base.OnInit();
            // Zero means "all", as the property's comment says. A nonzero value set before OnInit
            // is kept.
            if (CLLBLX == 0)
            {
                CLLBLX = GEPSModelTypes.CL_CLLBZD_LX_XHCL + GEPSModelTypes.CL_CLLBZD_LX_ZZCL + GEPSModelTypes.CL_CLLBZD_LX_DZYHP + GEPSModelTypes.CL_CLLBZD_LX_JXPJ;
            }

            // Activated only after CLLBLX is settled, so the grid is bound once the frame is
            // ready.
            this.dsSelectCLLBs.Active();
        }

        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Braletor.GEPS.Business.Filters.GEPSCLLBFilterDetailFrame));
            this.tblSelectCLLBs = new Braletor.GSP.WinForm.GSPTable();
            this.dsSelectCLLBs = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiSelectCLLBs = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acAdd = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            this.c1CommandDockFilterDetail = new C1.Win.C1Command.C1CommandDock();
            this.c1ToolBarCLLBFilterDetail = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandHolderCLLBFilterDetail = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandSelectCLLB = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectCLLB = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockFilterDetail)).BeginInit();
            this.c1CommandDockFilterDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderCLLBFilterDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggFilterDetail
            // 
            this.ggFilterDetail.DataSource = this.dsSelectCLLBs;
            this.ggFilterDetail.Location = new System.Drawing.Point(0, 24);
            this.ggFilterDetail.Size = new System.Drawing.Size(436, 343);
            // 
            // alFilterDetail
            // 
            this.alFilterDetail.Actions.Add(this.acAdd);
            this.alFilterDetail.Actions.Add(this.acDelete);
            // 
            // tblSelectCLLBs
            // 
            this.tblSelectCLLBs.Database = this.dbFilter;
            this.tblSelectCLLBs.Name = "tblSelectCLLBs";
            this.tblSelectCLLBs.Owner = this;
            this.tblSelectCLLBs.TableName = "SelectCLLBs";
            // 
            // dsSelectCLLBs
            // 
            this.dsSelectCLLBs.Name = "dsSelectCLLBs";
            this.dsSelectCLLBs.Owner = this;
            this.dsSelectCLLBs.ViewProviders.Insert(0, this.vpiSelectCLLBs);
            // 
            // vpiSelectCLLBs
            // 
            this.vpiSelectCLLBs.Filter = "";
            this.vpiSelectCLLBs.ForeignKeyFieldName = "";
            this.vpiSelectCLLBs.MasterPrimaryKeyFieldName = "";
            this.vpiSelectCLLBs.Name = "vpiSelectCLLBs";
            this.vpiSelectCLLBs.Owner = this.dsSelectCLLBs.ViewProviders;
            this.vpiSelectCLLBs.ParentKeyFieldName = "";
            this.vpiSelectCLLBs.PrimaryKeyFieldName = "";
            this.vpiSelectCLLBs.ViewProvider = this.tblSelectCLLBs;
            // 
            // acAdd
            // 
            this.acAdd.AutoExecuteTarget = false;
            this.acAdd.EnableExpr = null;
            this.acAdd.ImageIndex = 20;
            this.acAdd.Name = "acAdd";
            this.acAdd.Owner = this;
            this.acAdd.Text = "选择材料类别";
            this.acAdd.VisibleExpr = null;
            this.acAdd.Executing += new System.EventHandler(this.acAdd_Executing);
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = null;
            this.acDelete.EnableExpr = null;
            this.acDelete.Grid = this.ggFilterDetail;
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.VisibleExpr = null;
            // 
            // c1CommandDockFilterDetail
            // 
            this.c1CommandDockFilterDetail.Controls.Add(this.c1ToolBarCLLBFilterDetail);
            this.c1CommandDockFilterDetail.Id = 1;
            this.c1CommandDockFilterDetail.Location = new System.Drawing.Point(0, 0);
            this.c1CommandDockFilterDetail.Name = "c1CommandDockFilterDetail";
            this.c1CommandDockFilterDetail.Size = new System.Drawing.Size(436, 24);
            // 
            // c1ToolBarCLLBFilterDetail
            // 
            this.c1ToolBarCLLBFilterDetail.AccessibleName = "Tool Bar";
            this.c1ToolBarCLLBFilterDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("c1ToolBarCLLBFilterDetail.BackgroundImage")));
            this.c1ToolBarCLLBFilterDetail.CommandHolder = this.c1CommandHolderCLLBFilterDetail;
            this.c1ToolBarCLLBFilterDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectCLLB,
            this.c1CommandLinkDelete});
            this.c1ToolBarCLLBFilterDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.c1ToolBarCLLBFilterDetail.Location = new System.Drawing.Point(0, 0);
            this.c1ToolBarCLLBFilterDetail.Movable = false;
            this.c1ToolBarCLLBFilterDetail.Name = "c1ToolBarCLLBFilterDetail";
            this.c1ToolBarCLLBFilterDetail.Size = new System.Drawing.Size(436, 24);
            this.c1ToolBarCLLBFilterDetail.Text = "标准";
            this.c1ToolBarCLLBFilterDetail.VisualStyle = C1.Win.C1Command.VisualStyle.System;
            this.c1ToolBarCLLBFilterDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Black;
            // 
            // c1CommandHolderCLLBFilterDetail
            // 
            this.c1CommandHolderCLLBFilterDetail.Commands.Add(this.c1CommandSelectCLLB);
            this.c1CommandHolderCLLBFilterDetail.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolderCLLBFilterDetail.Owner = this;
            // 
            // c1CommandSelectCLLB
            // 
            this.alFilterDetail.SetAction(this.c1CommandSelectCLLB, this.acAdd);
            this.c1CommandSelectCLLB.Name = "c1CommandSelectCLLB";
            this.c1CommandSelectCLLB.Text = "选择材料类别";
            // 
            // c1CommandDelete
            // 
            this.alFilterDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1CommandLinkSelectCLLB
            // 
            this.c1CommandLinkSelectCLLB.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkSelectCLLB.Command = this.c1CommandSelectCLLB;
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkDelete.SortOrder = 1;
            // 
            // GEPSCLLBFilterDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.c1CommandDockFilterDetail);
            this.Name = "GEPSCLLBFilterDetailFrame";
            this.Controls.SetChildIndex(this.c1CommandDockFilterDetail, 0);
            this.Controls.SetChildIndex(this.ggFilterDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockFilterDetail)).EndInit();
            this.c1CommandDockFilterDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderCLLBFilterDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
