/*
 * Shows a bill detail page with two grids in a split panel. The left grid is bound to dsCBKMZD
 * over tblCBKMZD and the right grid to dsHSDX over tblHSDX, and each grid has an Excel export
 * context menu. Loading the config fills both tables and grid layouts and reads an optional
 * instruction text, and OnInit later hides the instruction panel when that text is empty. Each
 * change of the current dsCBKMZD record writes that record's ID (or null) into CBKMID on every
 * tblHSDX row, and vpiHSDX filters on CBKMID being non-null. The toolbar action acCKHSDJ opens a
 * popup module supplied by subclasses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Braletor.GEPS.Controls;
using Braletor.C1Extension;
namespace Braletor.GEPS.Business.Modules.Common.CB
{
    /// <summary>
    /// GetDefaultConfigNodePath reads this Key back to build the config XPath, so changing it
    /// changes which DetailPage node this frame reads.
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSModuleBillDetailFrame, Key = "TGEPSCBBillDetailFrame")]
    public class GEPSCBBillDetailFrame : GEPSBillMirrorDetailFrame
    {
        private IContainer components = null;
        protected internal Panel pnlDetailFrame;
        protected internal DevExpress.XtraEditors.SplitContainerControl spStrech;
        protected internal GEPSToolBar tbxDetail;
        public GEPSGrid ggCBKMZD;
        public GEPSGrid ggHSDX;
        protected internal C1ContextMenuPlus pmCBKMZD;
        protected internal C1CommandLink c1CommandLinkExportCBKMZD;
        protected internal GEPSDataSource dsCBKMZD;
        protected internal GEPSDataSource dsHSDX;
        protected internal GSPTable tblCBKMZD;
        protected internal GSPViewProviderItem vpiCBKMZD;
        protected internal GSPTable tblHSDX;
        protected internal C1Command c1CommandCKHSDJ;
        protected internal C1CommandLink c1CommandLinkCKHSDJ;
        protected internal GSPViewProviderItem vpiHSDX;
        protected internal GSPAction acCKHSDJ;
        protected internal GSPGridExportExcelAction acExportCBKMZD;
        protected internal GSPGridExportExcelAction acExportHSDX;
        private Panel plInstructions;
        private Label labInstructions;
        protected internal C1ContextMenuPlus pmHSDX;
        protected internal C1CommandLink c1CommandLinkExportHSDX;
        protected internal C1Command c1CommandExportCBKMZD;
        protected internal C1Command c1CommandExportHSDX;
        public GEPSCBBillDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 文字提示
        /// </summary>
        public string Instructions { get; set; }

        /// <summary>
        /// 当前分录可见、有效
        /// </summary>
        public virtual bool NeedShow
        {

            // Evaluates the optional ShowExpr config expression against the business database. A
            // missing config node or an empty expression means the page is shown.
            get
            {
                if (this.ConfigNode != null)
                {
                    string express = GEPSClientUtils.ReadStrFromNode(this, this.ConfigNode, "ShowExpr", "");
                    if (!string.IsNullOrEmpty(express))
                    {
                        return this.BizDB.Database.EvalExpr(express).AsBoolean;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 当新建单据时是否需要刷新数据
        /// </summary>
        public virtual bool NeedReloadDataOnNew
        {
            // Reads the NeedReloadDataOnNew config flag, and yields false when the node or the
            // flag is absent.
            get
            {
                if (this.ConfigNode != null)
                {
                    return GEPSClientUtils.ReadBoolFromNode(this, this.ConfigNode, "NeedReloadDataOnNew", false);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 当模块获得位置通知是否需要重新计算
        /// </summary>
        public virtual bool NeedRebuildOnSelected
        {
            // Reads the NeedRebuildOnSelected config flag, and yields false when there is no
            // config node.
            get
            {
                if (this.ConfigNode != null)
                {
                    return GEPSClientUtils.ReadBoolFromNode(this, this.ConfigNode, "NeedRebuildOnSelected", false);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Loads each data source's tables and each grid's layout from config sections named per
        /// grid. If this has not run before OnInit, Instructions is still null and the instruction
        /// panel is hidden.
        /// </summary>
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();

            GEPSClientUtils.LoadTablesFromConfig(this, this.dsCBKMZD, this.GetConfigNode("CBKMZDTables", false));
            GEPSClientUtils.LoadTablesFromConfig(this, this.dsHSDX, this.GetConfigNode("HSDXTables", false));

            GEPSClientUtils.LoadGridSettingFromConfig(this.GetConfigNode("CBKMZDGridSetting", false), this.ggCBKMZD);
            GEPSClientUtils.LoadGridSettingFromConfig(this.GetConfigNode("HSDXGridSetting", false), this.ggHSDX);
            this.Instructions = this.GetConfigStrVal("Instructions", string.Empty);

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The filter expression applies to rows whose CBKMID is not null, and
            // SyncCBKMIDToHSDXTable sets that field from the current dsCBKMZD record.
            this.vpiHSDX.Filter = "not (CBKMID is null) ";
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The panel is docked to the bottom, so hiding it frees that strip for the split grids
            // above.
            if (string.IsNullOrEmpty(Instructions))
            {
                this.plInstructions.Visible = false;
                this.labInstructions.Visible = false;
            }
            else
            {
                this.labInstructions.Text = this.Instructions;
            }
        }


        private void dsCBKMZD_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            this.OnCBKMZDRecordChanged(sender, e);
        }

        protected virtual void OnCBKMZDRecordChanged(object sender, RecordChangeEventArgs e)
        {
            // Runs on every dsCBKMZD record change, so both grids stay tied to the same current
            // record.
            this.SyncCBKMIDToHSDXTable();
        }

        /// <summary>
        /// 设置核算单据科目ID
        /// </summary>
        private void SyncCBKMIDToHSDXTable()
        {
            // Batches the per-row writes into one update. The finally block makes sure EndUpdate
            // runs even if a setter throws partway through the loop.
            this.smData.BeginUpdate();
            try
            {
                for (int i = 0; i < tblHSDX.RecordCount; i++)
                {
                    // Example: the current record has ID 7 and tblHSDX has 3 rows, so each row
                    // gets CBKMID = 7. With no current record all 3 rows are set null. An empty
                    // tblHSDX leaves nothing to do.
                    if (dsCBKMZD.CurrentRecord != null)
                    {
                        tblHSDX.TableIntf.GetRecords(i).SetAsInteger("CBKMID", dsCBKMZD.CurrentRecord.ID);
                    }
                    else
                    {
                        tblHSDX.TableIntf.GetRecords(i).SetIsNull("CBKMID", true);
                    }
                }
            }
            finally
            {
                this.smData.EndUpdate();
            }

        }

        private void acCKHSDJ_Executing(object sender, EventArgs e)
        {
            this.OnCKHSDJExecuting(sender, e);
        }
        protected virtual void OnCKHSDJExecuting(object sender, EventArgs e)
        {
            // The base factory returns null, so executing the action opens nothing unless a
            // subclass supplies a popup.
            IGEPSPopupModule pm = this.CreateCKHSDJPopupModule();
            if (pm != null)
            {
                // The popup's Module is cast directly, so it must be a GEPSWebModuleFrame or the
                // cast throws before Show.
                SetCKHSDJParameters((GEPSWebModuleFrame)pm.Module);
                pm.Show();
            }
        }

        protected virtual IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            return null;
        }

        /// <summary>
        /// Empty hook that subclasses override to pass the current record's context to the popup
        /// before it is shown.
        /// </summary>
        protected virtual void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
        }

        protected override void OnBeforeReloadMirrorModel()
        {
            base.OnBeforeReloadMirrorModel();
            // Both grids stay inactive while the mirror model reloads, and
            // OnAfterReloadMirrorModel turns them back on.
            this.ggCBKMZD.Active = false;
            this.ggHSDX.Active = false;
        }

        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            this.ggHSDX.Active = true;
            this.ggCBKMZD.Active = true;
        }

        private void acCKHSDJ_Updating(object sender, EventArgs e)
        {
            this.OnCKHSDJUpdating(sender, e);
        }

        protected virtual void OnCKHSDJUpdating(object sender, EventArgs e)
        {
            // Combines the configured enable state with a check for unsaved changes, so editing
            // the bill disables the action until the bill's data has no pending changes.
            acCKHSDJ.Enabled = acCKHSDJ.EnableState && !this.BillFrame.HasDataChanged();
        }

        protected override string GetDefaultConfigNodePath()
        {
            // Passing inherit false means a subclass without its own registration attribute finds
            // none here and falls back to the base path.
            object[] registAttributes = this.GetType().GetCustomAttributes(typeof(GEPSTypeRegisterAttribute), false);
            if (registAttributes.Length > 0)
            {
                //理论上，只有第一个有效
                GEPSTypeRegisterAttribute attribute = (GEPSTypeRegisterAttribute)registAttributes[0];

                // Example: Caption "A" with Key "TGEPSCBBillDetailFrame" gives
                // DetailPages/DetailPage[@Caption='A' and @ClassName='TGEPSCBBillDetailFrame'].
                return string.Format("DetailPages/DetailPage[@Caption='{0}' and @ClassName='{1}']", this.Caption, attribute.Key);
            }

            return base.GetDefaultConfigNodePath();
        }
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCBBillDetailFrame));
            this.pnlDetailFrame = new System.Windows.Forms.Panel();
            this.spStrech = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggCBKMZD = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsCBKMZD = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiCBKMZD = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblCBKMZD = new Braletor.GSP.WinForm.GSPTable();
            this.ggHSDX = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsHSDX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiHSDX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblHSDX = new Braletor.GSP.WinForm.GSPTable();
            this.plInstructions = new System.Windows.Forms.Panel();
            this.labInstructions = new System.Windows.Forms.Label();
            this.tbxDetail = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkCKHSDJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCKHSDJ = new C1.Win.C1Command.C1Command();
            this.pmCBKMZD = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLinkExportCBKMZD = new C1.Win.C1Command.C1CommandLink();
            this.acCKHSDJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acExportCBKMZD = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.acExportHSDX = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.pmHSDX = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLinkExportHSDX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandExportCBKMZD = new C1.Win.C1Command.C1Command();
            this.c1CommandExportHSDX = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pnlDetailFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.plInstructions.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acCKHSDJ);
            this.alModuleDetail.Actions.Add(this.acExportCBKMZD);
            this.alModuleDetail.Actions.Add(this.acExportHSDX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.pmCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKHSDJ);
            this.c1chModuleDetail.Commands.Add(this.pmHSDX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportHSDX);
            // 
            // pnlDetailFrame
            // 
            this.pnlDetailFrame.Controls.Add(this.spStrech);
            this.pnlDetailFrame.Controls.Add(this.plInstructions);
            this.pnlDetailFrame.Controls.Add(this.tbxDetail);
            this.pnlDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlDetailFrame.Name = "pnlDetailFrame";
            this.pnlDetailFrame.Size = new System.Drawing.Size(850, 488);
            this.pnlDetailFrame.TabIndex = 0;
            // 
            // spStrech
            // 
            this.spStrech.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spStrech.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spStrech.Location = new System.Drawing.Point(0, 0);
            this.spStrech.Name = "spStrech";
            // 
            // spStrech.Panel1
            // 
            this.spStrech.Panel1.Controls.Add(this.ggCBKMZD);
            this.spStrech.Panel1.Text = "Panel1";
            // 
            // spStrech.Panel2
            // 
            this.spStrech.Panel2.Controls.Add(this.ggHSDX);
            this.spStrech.Panel2.Text = "Panel2";
            this.spStrech.Size = new System.Drawing.Size(850, 430);
            this.spStrech.SplitterPosition = 421;
            this.spStrech.TabIndex = 5;
            this.spStrech.Text = "splitContainerControl1";
            // 
            // ggCBKMZD
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMZD, this.pmCBKMZD);
            this.ggCBKMZD.ConfigPath = null;
            this.ggCBKMZD.DataSource = this.dsCBKMZD;
            this.ggCBKMZD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggCBKMZD.EnableExpr = null;
            this.ggCBKMZD.ExtendObject = null;
            this.ggCBKMZD.GridName = null;
            this.ggCBKMZD.imageList = null;
            this.ggCBKMZD.InLoadRowState = false;
            this.ggCBKMZD.Location = new System.Drawing.Point(0, 0);
            this.ggCBKMZD.Name = "ggCBKMZD";
            this.ggCBKMZD.Owner = this;
            this.ggCBKMZD.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.ConfigValue;
            this.ggCBKMZD.PersistentValue = "";
            this.ggCBKMZD.ReadonlyExpr = "";
            this.ggCBKMZD.Size = new System.Drawing.Size(421, 430);
            this.ggCBKMZD.TabIndex = 3;
            this.ggCBKMZD.VisibleExpr = null;
            // 
            // dsCBKMZD
            // 
            this.dsCBKMZD.Name = "dsCBKMZD";
            this.dsCBKMZD.Owner = this;
            this.dsCBKMZD.ViewProviders.Insert(0, this.vpiCBKMZD);
            this.dsCBKMZD.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsCBKMZD_RecordChanged);
            // 
            // gspViewProviderItem1
            // 
            this.vpiCBKMZD.Filter = "";
            this.vpiCBKMZD.ForeignKeyFieldName = "";
            this.vpiCBKMZD.MasterPrimaryKeyFieldName = "";
            this.vpiCBKMZD.Name = "gspViewProviderItem1";
            this.vpiCBKMZD.Owner = this.dsCBKMZD.ViewProviders;
            this.vpiCBKMZD.ParentKeyFieldName = "";
            this.vpiCBKMZD.PrimaryKeyFieldName = "";
            this.vpiCBKMZD.ViewProvider = this.tblCBKMZD;
            // 
            // tblCBKMZD
            // 
            this.tblCBKMZD.Database = this.dbData;
            this.tblCBKMZD.Name = "tblCBKMZD";
            this.tblCBKMZD.Owner = this;
            this.tblCBKMZD.TableName = null;
            // 
            // ggHSDX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggHSDX, this.pmHSDX);
            this.ggHSDX.ConfigPath = null;
            this.ggHSDX.DataSource = this.dsHSDX;
            this.ggHSDX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggHSDX.EnableExpr = null;
            this.ggHSDX.ExtendObject = null;
            this.ggHSDX.GridName = null;
            this.ggHSDX.imageList = null;
            this.ggHSDX.InLoadRowState = false;
            this.ggHSDX.Location = new System.Drawing.Point(0, 0);
            this.ggHSDX.Name = "ggHSDX";
            this.ggHSDX.Owner = this;
            this.ggHSDX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.ConfigValue;
            this.ggHSDX.PersistentValue = "";
            this.ggHSDX.ReadonlyExpr = "";
            this.ggHSDX.Size = new System.Drawing.Size(424, 430);
            this.ggHSDX.TabIndex = 3;
            this.ggHSDX.VisibleExpr = null;
            // 
            // dsHSDX
            // 
            this.dsHSDX.Name = "dsHSDX";
            this.dsHSDX.Owner = this;
            this.dsHSDX.ViewProviders.Insert(0, this.vpiHSDX);
            // 
            // vpiHSDX
            // 
            this.vpiHSDX.Filter = "";
            this.vpiHSDX.ForeignKeyFieldName = "";
            this.vpiHSDX.MasterPrimaryKeyFieldName = "";
            this.vpiHSDX.Name = "vpiHSDX";
            this.vpiHSDX.Owner = this.dsHSDX.ViewProviders;
            this.vpiHSDX.ParentKeyFieldName = "";
            this.vpiHSDX.PrimaryKeyFieldName = "";
            this.vpiHSDX.ViewProvider = this.tblHSDX;
            // 
            // tblHSDX
            // 
            this.tblHSDX.Database = this.dbData;
            this.tblHSDX.Name = "tblHSDX";
            this.tblHSDX.Owner = this;
            this.tblHSDX.TableName = null;
            // 
            // plInstructions
            // 
            this.plInstructions.Controls.Add(this.labInstructions);
            this.plInstructions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plInstructions.Location = new System.Drawing.Point(0, 430);
            this.plInstructions.Name = "plInstructions";
            this.plInstructions.Size = new System.Drawing.Size(850, 34);
            this.plInstructions.TabIndex = 7;
            // 
            // labInstructions
            // 
            this.labInstructions.AutoSize = true;
            this.labInstructions.Location = new System.Drawing.Point(3, 11);
            this.labInstructions.Name = "labInstructions";
            this.labInstructions.Size = new System.Drawing.Size(0, 12);
            this.labInstructions.TabIndex = 0;
            // 
            // tbxDetail
            // 
            this.tbxDetail.AccessibleName = "Tool Bar";
            this.tbxDetail.AutoSize = false;
            this.tbxDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxDetail.BackgroundImage")));
            this.tbxDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxDetail.CommandHolder = this.c1chModuleDetail;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkCKHSDJ});
            this.tbxDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbxDetail.Location = new System.Drawing.Point(0, 464);
            this.tbxDetail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbxDetail.Movable = false;
            this.tbxDetail.Name = "tbxDetail";
            this.tbxDetail.Size = new System.Drawing.Size(850, 24);
            this.tbxDetail.Text = "c1ToolBar1";
            this.tbxDetail.VisualStyle = C1.Win.C1Command.VisualStyle.System;
            this.tbxDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandLinkCKHSDJ
            // 
            this.c1CommandLinkCKHSDJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkCKHSDJ.Command = this.c1CommandCKHSDJ;
            this.c1CommandLinkCKHSDJ.OwnerDraw = true;
            // 
            // c1CommandCKHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKHSDJ, this.acCKHSDJ);
            this.c1CommandCKHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCKHSDJ.Image")));
            this.c1CommandCKHSDJ.Name = "c1CommandCKHSDJ";
            this.c1CommandCKHSDJ.Text = "查看当前科目核算单据";
            // 
            // pmCBKMZD
            // 
            this.pmCBKMZD.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportCBKMZD});
            this.pmCBKMZD.Name = "pmCBKMZD";
            this.pmCBKMZD.Tag = null;
            this.pmCBKMZD.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandLinkExportCBKMZD
            // 
            this.c1CommandLinkExportCBKMZD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkExportCBKMZD.Command = this.c1CommandExportCBKMZD;
            // 
            // acCKHSDJ
            // 
            this.acCKHSDJ.EnableExpr = "not IsNull(@dsCBKMZD)";
            this.acCKHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("acCKHSDJ.Image")));
            this.acCKHSDJ.ImageIndex = 36;
            this.acCKHSDJ.Name = "acCKHSDJ";
            this.acCKHSDJ.Owner = this;
            this.acCKHSDJ.Text = "查看当前科目核算单据";
            this.acCKHSDJ.VisibleExpr = "not @dsModule.ManualMode";
            this.acCKHSDJ.Executing += new System.EventHandler(this.acCKHSDJ_Executing);
            this.acCKHSDJ.Updating += new System.EventHandler(this.acCKHSDJ_Updating);
            // 
            // acExportCBKMZD
            // 
            this.acExportCBKMZD.EnableExpr = "not IsNull(@dsCBKMZD)";
            this.acExportCBKMZD.Grid = this.ggCBKMZD;
            this.acExportCBKMZD.Image = ((System.Drawing.Image)(resources.GetObject("acExportCBKMZD.Image")));
            this.acExportCBKMZD.ImageIndex = 87;
            this.acExportCBKMZD.Name = "acExportCBKMZD";
            this.acExportCBKMZD.Owner = this;
            this.acExportCBKMZD.Text = "导出Excel";
            this.acExportCBKMZD.ToolTipText = "导出Excel";
            this.acExportCBKMZD.VisibleExpr = null;
            // 
            // acExportHSDX
            // 
            this.acExportHSDX.EnableExpr = "not IsNull(@dsHSDX)";
            this.acExportHSDX.Grid = this.ggHSDX;
            this.acExportHSDX.Image = ((System.Drawing.Image)(resources.GetObject("acExportHSDX.Image")));
            this.acExportHSDX.ImageIndex = 87;
            this.acExportHSDX.Name = "acExportHSDX";
            this.acExportHSDX.Owner = this;
            this.acExportHSDX.Text = "导出Excel";
            this.acExportHSDX.ToolTipText = "导出Excel";
            this.acExportHSDX.VisibleExpr = null;
            // 
            // pmHSDX
            // 
            this.pmHSDX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportHSDX});
            this.pmHSDX.Name = "pmHSDX";
            this.pmHSDX.Tag = null;
            this.pmHSDX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandLinkExportHSDX
            // 
            this.c1CommandLinkExportHSDX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkExportHSDX.Command = this.c1CommandExportHSDX;
            // 
            // c1CommandExportCBKMZD
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportCBKMZD, this.acExportCBKMZD);
            this.c1CommandExportCBKMZD.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportCBKMZD.Image")));
            this.c1CommandExportCBKMZD.Name = "c1CommandExportCBKMZD";
            this.c1CommandExportCBKMZD.Text = "导出Excel";
            // 
            // c1CommandExportHSDX
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportHSDX, this.acExportHSDX);
            this.c1CommandExportHSDX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportHSDX.Image")));
            this.c1CommandExportHSDX.Name = "c1CommandExportHSDX";
            this.c1CommandExportHSDX.Text = "导出Excel";
            // 
            // GEPSCBBillDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDetailFrame);
            this.Name = "GEPSCBBillDetailFrame";
            this.Size = new System.Drawing.Size(850, 488);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pnlDetailFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.plInstructions.ResumeLayout(false);
            this.plInstructions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
