/*
 * Shows and edits the attachment rows that belong to the current master record, in a grid bound
 * through dsFJ, vwFJ and tblFJ. OnLoadConfig reads the attachment table name and the master key
 * field name, defaulting to "FJ" and "BillID". OnInit then points tblFJ at that table and filters
 * the view by the key, so the config must be loaded first. Toolbar actions add or delete rows,
 * import or clear a row's file, and edit, view or save it through FileService. Each action's
 * Updating handler enables it from CanModify, its EnableState, a current row and the overridable
 * ModifyFJEnabled hook.
 */
using System;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.Common.IO;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Common
{
    /// <summary>
    /// Registers the frame with the framework under this key, as a Frame type.
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSModuleDetailFJFrame", DisplayName = "非单据模块附件细表")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSModuleDetailFJFrame : Braletor.GEPS.ClientFramework.Templates.GEPSModuleDetailFrame, IGEPSModuleGridFrame
    {
        /// <summary>
        /// Set by OnLoadConfig; GetXMFJTable throws while it is still empty.
        /// </summary>
        private string FFJTableName = string.Empty;
        /// <summary>
        /// Integer field that links an attachment row to its master record; DoAdd and SetFilter
        /// both use it.
        /// </summary>
        private string FMasterKeyFieldName = string.Empty;
        private string FCanMofiyFJExpr = string.Empty;

        public GEPSModuleDetailFJFrame()
        {
            InitializeComponent();
        }

        private void acAdd_Executing(object sender, System.EventArgs e)
        {
            DoAdd();
        }

        private void acDelete_Executing(object sender, System.EventArgs e)
        {
            if (MsgBox.ConfirmDlgYesNo("确定要删除当前选中附件？") == System.Windows.Forms.DialogResult.Yes)
            {
                // The linked file record is looked up while the row still exists, and is removed
                // only if the row had one.
                IGSPRecord fileRecord = GetCurrentFileRecord();
                dsFJ.CurrentRecord.Delete();
                if (fileRecord != null)
                    FileService.RemoveFile(fileRecord);
                LogCommand();
            }
        }

        private void acOpen_Executing(object sender, System.EventArgs e)
        {
            FileService.EditFile(GetCurrentFileRecord(), true);
            LogCommand();
        }

        private void acSaveAs_Executing(object sender, System.EventArgs e)
        {
            FileService.SaveAsFile(GetCurrentFileRecord());
        }

        private void acImportFile_Executing(object sender, System.EventArgs e)
        {
            DoImport();
        }

        private void acAdd_Updating(object sender, System.EventArgs e)
        {
            // Adding needs modify rights and the hook, but no current row, since it creates one.
            acAdd.Enabled = CanModify && acAdd.EnableState && ModifyFJEnabled();
        }

        private void acDeleteFile_Executing(object sender, System.EventArgs e)
        {
            if (MsgBox.ConfirmDlgYesNo("确定要清除当前选中附件？") == System.Windows.Forms.DialogResult.Yes)
            {
                IGSPRecord bill = dsFJ.CurrentRecord;
                // Clearing keeps the attachment row: it nulls FileID first, then removes the file
                // record it pointed to.
                if (!bill.GetIsNull("FileID"))
                {
                    IGSPRecord fileRecord = bill.GetMasterRecord("~FileID");
                    bill.SetIsNull("FileID", true);
                    FileService.RemoveFile(fileRecord);
                    LogCommand();
                }
            }
        }

        private void acDeleteFile_Updating(object sender, System.EventArgs e)
        {
            // Unlike Delete, this also needs a linked file, so an empty row cannot be cleared.
            acDeleteFile.Enabled = CanModify && acDeleteFile.EnableState &&
                dsFJ.CurrentRecord != null && ModifyFJEnabled() && GetCurrentFileRecord() != null;
        }

        private void acDelete_Updating(object sender, System.EventArgs e)
        {
            acDelete.Enabled = CanModify && acDelete.EnableState && dsFJ.CurrentRecord != null && ModifyFJEnabled();
        }

        private void acImportFile_Updating(object sender, System.EventArgs e)
        {
            acImportFile.Enabled = this.dsFJ.CurrentRecord != null && CanModify && ModifyFJEnabled();
        }

        private void acOpen_Updating(object sender, System.EventArgs e)
        {
            acOpen.Enabled = CanModify && acOpen.EnableState && dsFJ.CurrentRecord != null && ModifyFJEnabled();
        }

        private void acView_Executing(object sender, System.EventArgs e)
        {
            FileService.ViewFile(GetCurrentFileRecord());
        }

        /// <summary>
        /// Resolves the configured name through the module's DBModule.
        /// </summary>
        private IGSPTable GetXMFJTable()
        {
            if (String.IsNullOrEmpty(FFJTableName))
            {
                throw new GSPException("未设置附件表名");
            }
            return this.ModuleFrame.DBModule.TableByName(FFJTableName);
        }

        protected IGSPRecord GetCurrentFileRecord()
        {
            // Follows the row's FileID link to the stored file record; callers treat null as no
            // file linked.
            return dsFJ.CurrentRecord.GetMasterRecord("~FileID");
        }

        /// <summary>
        /// 得到单据明细的主记录
        /// </summary>
        /// <returns>返回单据主记录</returns>
        protected virtual IGSPRecord GetMasterRecord()
        {
            // The master comes from the owning module frame, which must implement
            // IGEPSModuleMaster or a GSPException is thrown; subclasses may override to supply
            // another master.
            IGEPSModuleMaster masterFrame = ModuleFrame as IGEPSModuleMaster;
            if (masterFrame == null)
            {
                throw new GSPException(string.Format("类[{0}]未实现借口IGEPSModuleMaster", ModuleFrame.GetType().ToString()));
            }
            return masterFrame.MasterRecord;
        }

        /// <summary>
        /// Builds a row with a session-issued ID and copies the master's key value, e.g. master
        /// BillID 42 gives a new row with BillID 42. Making it the current row lets Import act on
        /// it straight away.
        /// </summary>
        protected void DoAdd()
        {
            IGSPTable table = GetXMFJTable();
            IGSPRecord bill = table.NewRecord();
            bill.ID = GEPSClientRuntime.Session.FetchNewRecordID();
            bill.SetAsInteger(this.FMasterKeyFieldName, GetMasterRecord().GetAsInteger(this.FMasterKeyFieldName));
            table.Append(bill);
            LogCommand();
            dsFJ.CurrentRecord = bill;
        }

        protected void DoImport()
        {
            // The overwrite prompt appears only when the current row already has a file; otherwise
            // the file dialog opens directly.
            if ((GetCurrentFileRecord() == null) || (MsgBox.ConfirmDlgYesNo("确认覆盖已有附件？") == System.Windows.Forms.DialogResult.Yes))
            {
                IGSPRecord fileRecord;
                if (this.FileService.NewFile(out fileRecord, "所有文件(*.*)|*.*|所有文档(*.doc;*.docx;*.xls;*.xlsx;*.rtf;*.txt)|*.doc;*.docx;*.xls;*.xlsx;*.rtf;*.txt"))
                {
                    // Only when NewFile returns true, meaning a file record was created, is the
                    // current row linked to it and given a name from the original file name.
                    IGSPRecord bill = dsFJ.CurrentRecord;
                    bill.SetAsInteger("FileID", fileRecord.ID);
                    bill.SetAsString("MC", GrandFileUtils.ExtractFileNameOnly(fileRecord.GetAsString("OriginalFileName")));
                }
            }
            LogCommand();
        }

        /// <summary>
        /// 附件操作的权限控制
        /// </summary>    
        /// <returns></returns>
        protected virtual bool ModifyFJEnabled()
        {
            // Allows everything by default; every Updating handler ANDs this in, so an override
            // can lock all attachment editing at once.
            return true;
        }

        #region 基类方法重载
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // Values come from the frame's config node, with an empty string when a key is absent.
            this.FFJTableName = GEPSClientUtils.ReadStrFromNode(this, this.ConfigNode, "FJTableName", "");
            this.FMasterKeyFieldName = GEPSClientUtils.ReadStrFromNode(this, this.ConfigNode, "MasterKeyFieldName", "");
            this.FCanMofiyFJExpr = GEPSClientUtils.ReadStrFromNode(this, this.ConfigNode, "CanModifyFJExpr", "");
            // Empty names fall back to the defaults, so GetXMFJTable does not throw after a normal
            // config load.
            if (string.IsNullOrEmpty(this.FFJTableName))
            {
                this.FFJTableName = "FJ";
            }
            if (string.IsNullOrEmpty(this.FMasterKeyFieldName))
            {
                this.FMasterKeyFieldName = "BillID";
            }
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            //主表定义
            base.OnDefineReport(reportDefine);
            //明细表定义
            reportDefine.DefineDetailGrid(this.ggFJ);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The grid is activated only after the base class has loaded its data.
            this.ggFJ.Active = true;
        }

        void SetFilter()
        {
            // With key "BillID" this yields "BillID = @dsList.BillID", so the view shows only rows
            // whose key matches the current dsList row.
            string filter = string.Format("{0} = @dsList.{0}", this.FMasterKeyFieldName);
            this.vwFJ.Filter = filter;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // ModuleFrame must be a GEPSFrame; the cast throws otherwise. The table name comes
            // from the loaded config.
            this.tblFJ.Database = ((GEPSFrame)this.ModuleFrame).BizDB;
            this.tblFJ.TableName = this.FFJTableName;
            this.SetFilter();
        }
        #endregion

        #region "IGEPSModuleDetailFrame"

        /// <summary>
        /// The next three properties expose the data source, grid and toolbar to code that uses the
        /// frame through its grid-frame interface.
        /// </summary>
        public GSPDBDataSource DataSource
        {
            get
            {
                return this.dsFJ;
            }
        }

        public GEPSGrid Grid
        {
            get
            {
                return this.ggFJ;
            }
        }

        public GEPSToolBar ToolbarControl
        {
            get
            {
                return this.tbxMenu;
            }
        }

        #endregion

        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            // Components created in InitializeComponent live in this container and are disposed
            // with it.
            if( disposing && (this.components != null) )
            {
                this.components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSModuleDetailFJFrame));
        #region "组件声明区域"
        protected internal GSPAction acAdd;
        protected internal GEPSDataSource dsFJ;
        protected internal GSPViewProviderItem vpiFJ;
        protected internal C1.Win.C1Command.C1CommandLink c1btnAdd;
        protected internal System.Windows.Forms.ImageList imgActions;
        protected internal C1.Win.C1Command.C1Command c1CommandAdd;
        protected internal C1.Win.C1Command.C1Command c1CommandDelete;
        protected internal GSPAction acDelete;
        protected internal GSPAction acDeleteFile;
        protected internal C1.Win.C1Command.C1Command c1CommandOpen;
        protected internal GSPAction acOpen;
        protected internal C1.Win.C1Command.C1Command c1CommandSaveAs;
        protected internal GSPAction acSaveAs;
        protected internal C1.Win.C1Command.C1Command c1CommandView;
        protected internal GSPAction acView;
        protected internal C1.Win.C1Command.C1Command c1CommandImportFile;
        protected internal GSPAction acImportFile;
        protected internal C1.Win.C1Command.C1CommandLink c1btnDelete;
        protected internal C1.Win.C1Command.C1CommandLink c1btnImportFile;
        protected internal C1.Win.C1Command.C1CommandLink c1btnDeleteFile;
        protected internal C1.Win.C1Command.C1CommandLink c1btnOpen;
        protected internal C1.Win.C1Command.C1CommandLink c1btnView;
        protected internal C1.Win.C1Command.C1CommandLink c1btnSaveAs;
        public C1.Win.C1Command.C1Command c1CommandDeleteFile;
        private GEPSGrid ggFJ;
        public GSPTable tblFJ;
        public GEPSToolBar tbxMenu;
        public GSPView vwFJ;
        #endregion
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSModuleDetailFJFrame));
            this.acAdd = new GSPAction();
            this.dsFJ = new GEPSDataSource();
            this.vpiFJ = new GSPViewProviderItem();
            this.vwFJ = new GSPView();
            this.tbxMenu = new GEPSToolBar();
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1btnImportFile = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandImportFile = new C1.Win.C1Command.C1Command();
            this.c1btnDeleteFile = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDeleteFile = new C1.Win.C1Command.C1Command();
            this.c1btnOpen = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandOpen = new C1.Win.C1Command.C1Command();
            this.c1btnView = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandView = new C1.Win.C1Command.C1Command();
            this.c1btnSaveAs = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSaveAs = new C1.Win.C1Command.C1Command();
            this.ggFJ = new Braletor.GEPS.Controls.GEPSGrid();
            this.imgActions = new System.Windows.Forms.ImageList(this.components);
            this.acDelete = new GSPAction();
            this.acOpen = new GSPAction();
            this.acView = new GSPAction();
            this.acSaveAs = new GSPAction();
            this.acImportFile = new GSPAction();
            this.acDeleteFile = new GSPAction();
            this.tblFJ = new GSPTable();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAdd);
            this.alModuleDetail.Actions.Add(this.acDelete);
            this.alModuleDetail.Actions.Add(this.acOpen);
            this.alModuleDetail.Actions.Add(this.acView);
            this.alModuleDetail.Actions.Add(this.acSaveAs);
            this.alModuleDetail.Actions.Add(this.acImportFile);
            this.alModuleDetail.Actions.Add(this.acDeleteFile);
            this.alModuleDetail.ImageList = this.imgActions;
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDeleteFile);
            this.c1chModuleDetail.Commands.Add(this.c1CommandOpen);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSaveAs);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportFile);
            // 
            // acAdd
            // 
            this.acAdd.EnableExpr = "";
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 6;
            this.acAdd.Name = "acAdd";
            this.acAdd.Owner = this;
            this.acAdd.Text = "新增";
            this.acAdd.VisibleExpr = null;
            this.acAdd.Executing += new System.EventHandler(this.acAdd_Executing);
            this.acAdd.Updating += new System.EventHandler(this.acAdd_Updating);
            // 
            // dsFJ
            // 
            this.dsFJ.Name = "dsFJ";
            this.dsFJ.Owner = this;
            this.dsFJ.ViewProviders.Insert(0, this.vpiFJ);
            // 
            // vpiFJ
            // 
            this.vpiFJ.Filter = "";
            this.vpiFJ.ForeignKeyFieldName = "";
            this.vpiFJ.MasterPrimaryKeyFieldName = "";
            this.vpiFJ.Name = "vpiFJ";
            this.vpiFJ.Owner = this.dsFJ.ViewProviders;
            this.vpiFJ.ParentKeyFieldName = "";
            this.vpiFJ.PrimaryKeyFieldName = "";
            this.vpiFJ.ViewProvider = this.vwFJ;
            // 
            // vwFJ
            // 
            this.vwFJ.Filter = "";
            this.vwFJ.Name = "vwFJ";
            this.vwFJ.Owner = this;
            this.vwFJ.Table = this.tblFJ;
            // 
            // tbxMenu
            // 
            this.tbxMenu.AccessibleName = "Tool Bar";
            this.tbxMenu.AutoSize = false;
            this.tbxMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxMenu.BackgroundImage")));
            this.tbxMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxMenu.Border.BottomEdge = false;
            this.tbxMenu.Border.LeftEdge = false;
            this.tbxMenu.Border.RightEdge = false;
            this.tbxMenu.Border.TopEdge = false;
            this.tbxMenu.Border.Width = 0;
            this.tbxMenu.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxMenu.CommandHolder = this.c1chModuleDetail;
            this.tbxMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnImportFile,
            this.c1btnDeleteFile,
            this.c1btnOpen,
            this.c1btnView,
            this.c1btnSaveAs});
            this.tbxMenu.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbxMenu.Location = new System.Drawing.Point(0, 343);
            this.tbxMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMenu.Movable = false;
            this.tbxMenu.Name = "tbxMenu";
            this.tbxMenu.Size = new System.Drawing.Size(571, 23);
            this.tbxMenu.Text = "gepsToolBar1";
            this.tbxMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxMenu.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            this.c1btnAdd.OwnerDraw = true;
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.OwnerDraw = true;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1btnImportFile
            // 
            this.c1btnImportFile.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnImportFile.Command = this.c1CommandImportFile;
            this.c1btnImportFile.Delimiter = true;
            this.c1btnImportFile.OwnerDraw = true;
            this.c1btnImportFile.SortOrder = 2;
            // 
            // c1CommandImportFile
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportFile, this.acImportFile);
            this.c1CommandImportFile.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportFile.Image")));
            this.c1CommandImportFile.Name = "c1CommandImportFile";
            this.c1CommandImportFile.Text = "导入附件";
            // 
            // c1btnDeleteFile
            // 
            this.c1btnDeleteFile.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDeleteFile.Command = this.c1CommandDeleteFile;
            this.c1btnDeleteFile.OwnerDraw = true;
            this.c1btnDeleteFile.SortOrder = 3;
            // 
            // c1CommandDeleteFile
            // 
            this.alModuleDetail.SetAction(this.c1CommandDeleteFile, this.acDeleteFile);
            this.c1CommandDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteFile.Image")));
            this.c1CommandDeleteFile.Name = "c1CommandDeleteFile";
            this.c1CommandDeleteFile.Text = "清除附件";
            // 
            // c1btnOpen
            // 
            this.c1btnOpen.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnOpen.Command = this.c1CommandOpen;
            this.c1btnOpen.Delimiter = true;
            this.c1btnOpen.OwnerDraw = true;
            this.c1btnOpen.SortOrder = 4;
            // 
            // c1CommandOpen
            // 
            this.alModuleDetail.SetAction(this.c1CommandOpen, this.acOpen);
            this.c1CommandOpen.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandOpen.Image")));
            this.c1CommandOpen.Name = "c1CommandOpen";
            this.c1CommandOpen.Text = "编辑附件";
            // 
            // c1btnView
            // 
            this.c1btnView.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnView.Command = this.c1CommandView;
            this.c1btnView.OwnerDraw = true;
            this.c1btnView.SortOrder = 5;
            // 
            // c1CommandView
            // 
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandView.Image")));
            this.c1CommandView.Name = "c1CommandView";
            this.c1CommandView.Text = "查看附件";
            // 
            // c1btnSaveAs
            // 
            this.c1btnSaveAs.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSaveAs.Command = this.c1CommandSaveAs;
            this.c1btnSaveAs.OwnerDraw = true;
            this.c1btnSaveAs.SortOrder = 6;
            // 
            // c1CommandSaveAs
            // 
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            this.c1CommandSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSaveAs.Image")));
            this.c1CommandSaveAs.Name = "c1CommandSaveAs";
            this.c1CommandSaveAs.Text = "另存附件";
            // 
            // ggFJ
            // 
            this.ggFJ.ConfigPath = null;
            this.ggFJ.DataSource = this.dsFJ;
            this.ggFJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggFJ.EnableExpr = null;
            this.ggFJ.ExtendObject = null;
            this.ggFJ.GridName = null;
            this.ggFJ.imageList = this.imgActions;
            this.ggFJ.InLoadRowState = false;
            this.ggFJ.Location = new System.Drawing.Point(0, 0);
            this.ggFJ.Name = "ggFJ";
            this.ggFJ.Owner = this;
            this.ggFJ.PersistentStyle = PersistentStyle.Program;
            this.ggFJ.PersistentValue = "FJ.GSF";
            this.ggFJ.ReadonlyExpr = null;
            this.ggFJ.Size = new System.Drawing.Size(571, 343);
            this.ggFJ.TabIndex = 0;
            this.ggFJ.Text = "gepsGrid1";
            this.ggFJ.VisibleExpr = null;
            // 
            // imgActions
            // 
            this.imgActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgActions.ImageStream")));
            this.imgActions.TransparentColor = System.Drawing.Color.Magenta;
            this.imgActions.Images.SetKeyName(0, "0.bmp");
            this.imgActions.Images.SetKeyName(1, "1.bmp");
            this.imgActions.Images.SetKeyName(2, "2.bmp");
            this.imgActions.Images.SetKeyName(3, "3.bmp");
            this.imgActions.Images.SetKeyName(4, "4.bmp");
            this.imgActions.Images.SetKeyName(5, "5.bmp");
            this.imgActions.Images.SetKeyName(6, "6.bmp");
            this.imgActions.Images.SetKeyName(7, "7.bmp");
            this.imgActions.Images.SetKeyName(8, "8.bmp");
            this.imgActions.Images.SetKeyName(9, "9.bmp");
            this.imgActions.Images.SetKeyName(10, "10.bmp");
            this.imgActions.Images.SetKeyName(11, "11.bmp");
            this.imgActions.Images.SetKeyName(12, "12.bmp");
            this.imgActions.Images.SetKeyName(13, "13.bmp");
            this.imgActions.Images.SetKeyName(14, "14.bmp");
            this.imgActions.Images.SetKeyName(15, "15.bmp");
            this.imgActions.Images.SetKeyName(16, "16.bmp");
            this.imgActions.Images.SetKeyName(17, "17.bmp");
            this.imgActions.Images.SetKeyName(18, "18.bmp");
            this.imgActions.Images.SetKeyName(19, "19.bmp");
            this.imgActions.Images.SetKeyName(20, "20.bmp");
            this.imgActions.Images.SetKeyName(21, "21.bmp");
            this.imgActions.Images.SetKeyName(22, "22.bmp");
            this.imgActions.Images.SetKeyName(23, "23.bmp");
            this.imgActions.Images.SetKeyName(24, "24.bmp");
            this.imgActions.Images.SetKeyName(25, "25.bmp");
            this.imgActions.Images.SetKeyName(26, "26.bmp");
            this.imgActions.Images.SetKeyName(27, "27.bmp");
            this.imgActions.Images.SetKeyName(28, "28.bmp");
            this.imgActions.Images.SetKeyName(29, "29.bmp");
            this.imgActions.Images.SetKeyName(30, "30.bmp");
            this.imgActions.Images.SetKeyName(31, "31.bmp");
            this.imgActions.Images.SetKeyName(32, "32.bmp");
            this.imgActions.Images.SetKeyName(33, "33.bmp");
            this.imgActions.Images.SetKeyName(34, "34.bmp");
            this.imgActions.Images.SetKeyName(35, "35.bmp");
            this.imgActions.Images.SetKeyName(36, "36.bmp");
            this.imgActions.Images.SetKeyName(37, "37.bmp");
            this.imgActions.Images.SetKeyName(38, "38.bmp");
            this.imgActions.Images.SetKeyName(39, "39.bmp");
            this.imgActions.Images.SetKeyName(40, "40.bmp");
            this.imgActions.Images.SetKeyName(41, "41.bmp");
            this.imgActions.Images.SetKeyName(42, "42.bmp");
            this.imgActions.Images.SetKeyName(43, "43.bmp");
            this.imgActions.Images.SetKeyName(44, "44.bmp");
            this.imgActions.Images.SetKeyName(45, "45.bmp");
            this.imgActions.Images.SetKeyName(46, "46.bmp");
            this.imgActions.Images.SetKeyName(47, "47.bmp");
            this.imgActions.Images.SetKeyName(48, "48.bmp");
            this.imgActions.Images.SetKeyName(49, "49.bmp");
            this.imgActions.Images.SetKeyName(50, "50.bmp");
            this.imgActions.Images.SetKeyName(51, "51.bmp");
            this.imgActions.Images.SetKeyName(52, "52.bmp");
            this.imgActions.Images.SetKeyName(53, "53.bmp");
            this.imgActions.Images.SetKeyName(54, "54.bmp");
            this.imgActions.Images.SetKeyName(55, "55.bmp");
            this.imgActions.Images.SetKeyName(56, "56.bmp");
            this.imgActions.Images.SetKeyName(57, "57.bmp");
            this.imgActions.Images.SetKeyName(58, "58.bmp");
            this.imgActions.Images.SetKeyName(59, "59.bmp");
            this.imgActions.Images.SetKeyName(60, "60.bmp");
            this.imgActions.Images.SetKeyName(61, "61.bmp");
            this.imgActions.Images.SetKeyName(62, "62.bmp");
            this.imgActions.Images.SetKeyName(63, "63.bmp");
            this.imgActions.Images.SetKeyName(64, "64.bmp");
            this.imgActions.Images.SetKeyName(65, "65.bmp");
            this.imgActions.Images.SetKeyName(66, "66.bmp");
            this.imgActions.Images.SetKeyName(67, "67.bmp");
            this.imgActions.Images.SetKeyName(68, "68.bmp");
            this.imgActions.Images.SetKeyName(69, "69.bmp");
            this.imgActions.Images.SetKeyName(70, "70.bmp");
            this.imgActions.Images.SetKeyName(71, "71.bmp");
            this.imgActions.Images.SetKeyName(72, "72.bmp");
            this.imgActions.Images.SetKeyName(73, "73.bmp");
            this.imgActions.Images.SetKeyName(74, "74.bmp");
            this.imgActions.Images.SetKeyName(75, "75.bmp");
            this.imgActions.Images.SetKeyName(76, "76.bmp");
            this.imgActions.Images.SetKeyName(77, "77.bmp");
            this.imgActions.Images.SetKeyName(78, "78.bmp");
            this.imgActions.Images.SetKeyName(79, "79.bmp");
            this.imgActions.Images.SetKeyName(80, "80.bmp");
            this.imgActions.Images.SetKeyName(81, "81.bmp");
            this.imgActions.Images.SetKeyName(82, "82.bmp");
            this.imgActions.Images.SetKeyName(83, "83.bmp");
            this.imgActions.Images.SetKeyName(84, "84.bmp");
            this.imgActions.Images.SetKeyName(85, "85.bmp");
            this.imgActions.Images.SetKeyName(86, "86.bmp");
            this.imgActions.Images.SetKeyName(87, "87.bmp");
            this.imgActions.Images.SetKeyName(88, "88.bmp");
            this.imgActions.Images.SetKeyName(89, "89.bmp");
            this.imgActions.Images.SetKeyName(90, "90.bmp");
            this.imgActions.Images.SetKeyName(91, "91.bmp");
            this.imgActions.Images.SetKeyName(92, "92.bmp");
            this.imgActions.Images.SetKeyName(93, "93.bmp");
            this.imgActions.Images.SetKeyName(94, "94.bmp");
            this.imgActions.Images.SetKeyName(95, "95.bmp");
            this.imgActions.Images.SetKeyName(96, "96.bmp");
            this.imgActions.Images.SetKeyName(97, "97.bmp");
            this.imgActions.Images.SetKeyName(98, "98.bmp");
            this.imgActions.Images.SetKeyName(99, "99.bmp");
            this.imgActions.Images.SetKeyName(100, "100.bmp");
            this.imgActions.Images.SetKeyName(101, "101.bmp");
            this.imgActions.Images.SetKeyName(102, "102.bmp");
            this.imgActions.Images.SetKeyName(103, "103.bmp");
            this.imgActions.Images.SetKeyName(104, "104.bmp");
            this.imgActions.Images.SetKeyName(105, "105.bmp");
            this.imgActions.Images.SetKeyName(106, "106.bmp");
            this.imgActions.Images.SetKeyName(107, "107.bmp");
            this.imgActions.Images.SetKeyName(108, "108.bmp");
            this.imgActions.Images.SetKeyName(109, "109.bmp");
            this.imgActions.Images.SetKeyName(110, "110.bmp");
            this.imgActions.Images.SetKeyName(111, "111.bmp");
            this.imgActions.Images.SetKeyName(112, "112.bmp");
            this.imgActions.Images.SetKeyName(113, "113.bmp");
            this.imgActions.Images.SetKeyName(114, "114.bmp");
            this.imgActions.Images.SetKeyName(115, "115.bmp");
            this.imgActions.Images.SetKeyName(116, "116.bmp");
            this.imgActions.Images.SetKeyName(117, "117.bmp");
            this.imgActions.Images.SetKeyName(118, "118.bmp");
            this.imgActions.Images.SetKeyName(119, "119.bmp");
            this.imgActions.Images.SetKeyName(120, "120.bmp");
            this.imgActions.Images.SetKeyName(121, "121.bmp");
            this.imgActions.Images.SetKeyName(122, "122.bmp");
            this.imgActions.Images.SetKeyName(123, "123.bmp");
            this.imgActions.Images.SetKeyName(124, "124.bmp");
            this.imgActions.Images.SetKeyName(125, "125.bmp");
            this.imgActions.Images.SetKeyName(126, "126.bmp");
            this.imgActions.Images.SetKeyName(127, "127.bmp");
            this.imgActions.Images.SetKeyName(128, "128.bmp");
            this.imgActions.Images.SetKeyName(129, "129.bmp");
            this.imgActions.Images.SetKeyName(130, "130.bmp");
            this.imgActions.Images.SetKeyName(131, "131.bmp");
            this.imgActions.Images.SetKeyName(132, "132.bmp");
            this.imgActions.Images.SetKeyName(133, "133.bmp");
            this.imgActions.Images.SetKeyName(134, "134.bmp");
            this.imgActions.Images.SetKeyName(135, "135.bmp");
            this.imgActions.Images.SetKeyName(136, "136.bmp");
            this.imgActions.Images.SetKeyName(137, "137.bmp");
            this.imgActions.Images.SetKeyName(138, "138.bmp");
            this.imgActions.Images.SetKeyName(139, "139.bmp");
            this.imgActions.Images.SetKeyName(140, "140.bmp");
            this.imgActions.Images.SetKeyName(141, "141.bmp");
            this.imgActions.Images.SetKeyName(142, "142.bmp");
            this.imgActions.Images.SetKeyName(143, "143.bmp");
            this.imgActions.Images.SetKeyName(144, "144.bmp");
            this.imgActions.Images.SetKeyName(145, "145.bmp");
            this.imgActions.Images.SetKeyName(146, "146.bmp");
            this.imgActions.Images.SetKeyName(147, "147.bmp");
            this.imgActions.Images.SetKeyName(148, "148.bmp");
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "";
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            this.acDelete.Updating += new System.EventHandler(this.acDelete_Updating);
            // 
            // acOpen
            // 
            this.acOpen.EnableExpr = "@dsModule.CanModify and (@dsFJ.FileID <> Null)";
            this.acOpen.Image = ((System.Drawing.Image)(resources.GetObject("acOpen.Image")));
            this.acOpen.ImageIndex = 61;
            this.acOpen.Name = "acOpen";
            this.acOpen.Owner = this;
            this.acOpen.Text = "编辑附件";
            this.acOpen.VisibleExpr = null;
            this.acOpen.Executing += new System.EventHandler(this.acOpen_Executing);
            this.acOpen.Updating += new System.EventHandler(this.acOpen_Updating);
            // 
            // acView
            // 
            this.acView.EnableExpr = "@dsFJ.FileID <> Null";
            this.acView.Image = ((System.Drawing.Image)(resources.GetObject("acView.Image")));
            this.acView.ImageIndex = 74;
            this.acView.Name = "acView";
            this.acView.Owner = this;
            this.acView.Text = "查看附件";
            this.acView.VisibleExpr = null;
            this.acView.Executing += new System.EventHandler(this.acView_Executing);
            // 
            // acSaveAs
            // 
            this.acSaveAs.EnableExpr = "@dsFJ.FileID <> Null";
            this.acSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("acSaveAs.Image")));
            this.acSaveAs.ImageIndex = 21;
            this.acSaveAs.Name = "acSaveAs";
            this.acSaveAs.Owner = this;
            this.acSaveAs.Text = "另存附件";
            this.acSaveAs.VisibleExpr = null;
            this.acSaveAs.Executing += new System.EventHandler(this.acSaveAs_Executing);
            // 
            // acImportFile
            // 
            this.acImportFile.EnableExpr = "@dsModule.CanModify and (@dsFJ <> Null)";
            this.acImportFile.Image = ((System.Drawing.Image)(resources.GetObject("acImportFile.Image")));
            this.acImportFile.ImageIndex = 110;
            this.acImportFile.Name = "acImportFile";
            this.acImportFile.Owner = this;
            this.acImportFile.Text = "导入附件";
            this.acImportFile.VisibleExpr = null;
            this.acImportFile.Executing += new System.EventHandler(this.acImportFile_Executing);
            this.acImportFile.Updating += new System.EventHandler(this.acImportFile_Updating);
            // 
            // acDeleteFile
            // 
            this.acDeleteFile.EnableExpr = "@dsModule.CanModify and (@dsFJ <> Null)";
            this.acDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteFile.Image")));
            this.acDeleteFile.ImageIndex = 58;
            this.acDeleteFile.Name = "acDeleteFile";
            this.acDeleteFile.Owner = this;
            this.acDeleteFile.Text = "清除附件";
            this.acDeleteFile.VisibleExpr = null;
            this.acDeleteFile.Executing += new System.EventHandler(this.acDeleteFile_Executing);
            this.acDeleteFile.Updating += new System.EventHandler(this.acDeleteFile_Updating);
            // 
            // tblFJ
            // 
            this.tblFJ.Database = null;
            this.tblFJ.Name = "tblFJ";
            this.tblFJ.Owner = this;
            this.tblFJ.TableName = null;
            // 
            // GEPSModuleDetailFJFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.ggFJ);
            this.Controls.Add(this.tbxMenu);
            this.Name = "GEPSModuleDetailFJFrame";
            this.Size = new System.Drawing.Size(571, 366);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}
