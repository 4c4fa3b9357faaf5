/*
 * A WinForms sub-frame of the price guidance editor that saves the guidance tables as a named
 * version and lists or deletes saved versions. Both tabs read the same FB_JGZDBB table (tblData):
 * dsOptions edits one blank record on the save tab, and dsData feeds the history grid through the
 * view filter "IsNew". OnInit sets the module code and the MasterModuleCode filter, and OnLoadData
 * activates the sources and appends the first blank record. Saving copies the guidance rows in
 * DoSaveVersion, logs them with LogCommand, saves the model and appends a fresh blank record. Save
 * and delete both rewind the command log position if anything throws.
 */
using System;
using System.Windows.Forms;

using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using System.Data;

namespace Braletor.GEPS.Business.Modules.FBJGZD
{
    /// <summary>
    /// 发包价格指导编辑器中，保存历史版本子页面。
    /// </summary>
    [GEPSTypeRegisterAttribute("TGEPSJGZD_VersionManagerFrame", GEPSType.gtSubFrame)]
    public class GEPSJGZD_VersionManagerFrame : GEPSModuleSubFrame
    {
        /// <summary>
        /// 编辑器中的Guid2所在的GuidList.
        /// </summary>
        private IGSPRecordList FFBJGList;

        /// <summary>
        /// Deletes each tblData record that Locate finds with an empty MC, which covers the blank
        /// records PrepareNewVersionRecord appends, then logs the deletions.
        /// </summary>
        public void acDeleteExecute_PreparesmModule()
        {
            // Locate runs again after every delete, so the loop ends only when it returns null; an
            // empty table skips the loop.
            while (this.tblData.Locate("MC", "") != null)
            {
                this.tblData.Locate("MC", "").Delete();
            }
            LogCommand();
        }
        #region Error Action Codes
        /// <summary>
        /// Only a Yes answer deletes; No and Cancel leave everything as it is.
        /// </summary>
        public void acDeleteExecute(object Sender, EventArgs e)
        {
            if (MsgBox.ConfirmDlgYesNoCancel("确定要删除选定的记录吗?") == DialogResult.Yes)
            {
                // Blank records go first, so the save below and its save point cover their
                // deletion as well.
                acDeleteExecute_PreparesmModule();
                // The position is kept so that a failure in the removal or the save rewinds the
                // command log to where it was before this delete.
                int oldPos = BizModel.CommandLog.CommandLog.Position;
                try
                {
                    // Removes the records selected in the history grid through the model.
                    smModule.ModelIntf.BatchRemoveRecord(ggData.GetSelectedRecords());
                    LogCommand();

                    smModule.Save(DataState.dsEntry, null);
                    clModule.CommandLog.MakeSavePoint();
                }
                catch (Exception)
                {
                    BizModel.CommandLog.CommandLog.Position = oldPos;
                    // Rethrows after rewinding, so the caller still sees the original exception.
                    throw;
                }
            }
        }
        #endregion

        #region 标准动作

        #region 标准动作 acExit

        public void acExitExecute(object Sender, EventArgs e)
        {
            // Closes the sub-frame by cancelling the owning editor.
            Editor.Cancel();
        }
        #endregion

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary> 
        public GEPSJGZD_VersionManagerFrame()
            : base()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The record list passed in is kept in FFBJGList and is copied only when a whole-scope
        /// backup (Type 1) is saved.
        /// </summary>
        public GEPSJGZD_VersionManagerFrame(GSPComponent AOwner, GEPSEditor AEditor, IGSPRecordList AFBJGList)
            : this()
        {
            this.Owner = AOwner;
            this.Editor = AEditor;
            FFBJGList = AFBJGList;
        }

        #region Error Action Codes
        public void acSaveExecute(object Sender, EventArgs e)
        {

            string TempKey = dsOptions.GetAsString("MC");
            // Reports an error when the model still holds commands that have not been logged,
            // before any copying starts.
            if (smModule.HasCommand())
            {
                GEPSException.GEPSError("模型中还有未取出的命令，某些操作未记录命名日志");
            }
            // Kept so that a failed DoSaveVersion leaves the command log where it was.
            int oldPos = BizModel.CommandLog.CommandLog.Position;
            try
            {
                DoSaveVersion();
            }
            catch (Exception)
            {
                BizModel.CommandLog.CommandLog.Position = oldPos;
                throw;
            }
            // Sets IsNew on the record just saved, which is the field the history view filters on,
            // then swaps in a new blank record for the next version.
            dsOptions.SetAsBoolean("IsNew", true);
            //创建新记录
            dsOptions.CurrentRecord = PrepareNewVersionRecord();
        }

        /// <summary>
        /// Runs after OnInit, so the MasterModuleCode filter is already set when the sources are
        /// activated; the blank record appended last is what the save tab edits.
        /// </summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();

            ggData.Active = true;
            dsModule.Active();
            dsOptions.Active();
            //创建新版本
            dsOptions.CurrentRecord = PrepareNewVersionRecord();


        }
        #endregion

        //保存用户指定的版本，保存
        private void DoSaveVersion()
        {
            // Copies each record matched by the "NeedCopy" filter within its own table, storing
            // the old key in OriginalID, then repoints the copies' foreign keys at the other
            // copies. For example, an XMMX copy whose source had XMMXPID 10 and FBJGID 3 gets the
            // ID of the XMMX copy whose OriginalID is 10, say 57, and of the FB_JGZD copy whose
            // OriginalID is 3, say 41.
            IGSPTable tbFB_JGZD = BizDB.TableByName("FB_JGZD");
            IGSPTable tbFB_JGZD_XMMX = BizDB.TableByName("FB_JGZD_XMMX");
            IGSPTable tbFB_JGZD_JGMX = BizDB.TableByName("FB_JGZD_JGMX");
            IGSPTable tbFB_JGZD_XMJGMX = BizDB.TableByName("FB_JGZD_XMJGMX");

            // Emptied on every save, so it holds rows only when Type is 1.
            BizDB.TableByName("FBJGList").Clear();
            // Passes the chosen save scope into the model's Options record before the data is
            // written.
            smModule.TableByName("Options", "").GetRecords(0).SetAsInteger("Type", dsOptions.GetAsInteger("Type"));
            //如果是备份--整体，则需要复制【对方核实结果清单】表。
            if (dsOptions.GetAsInteger("Type") == 1)
                GEPSClientUtils.CopyRecords(FFBJGList, BizDB.TableByName("FBJGList"), "FBJGID", null);
              
            //复制记录，充当标记已经保存过了，但是Owner和OriginalID还不匹配，因此需要进行匹配
            GEPSClientUtils.CopyRecords(tbFB_JGZD.CreateRecordList("NeedCopy", null),
                tbFB_JGZD, String.Format("*;FBJGZDBBID={0};OriginalID=FBJGID", dsOptions.ID), null);
            // FB_JGZD copies are made first, because every lower table looks them up by
            // OriginalID.
            GEPSClientUtils.CopyRecords(tbFB_JGZD_XMMX.CreateRecordList("NeedCopy", null),
                tbFB_JGZD_XMMX, "*;OriginalID=XMMXID", null);
            // The SQL at the end sets OriginalID to null in all four tables, so the records found
            // here are the copies made in this run.
            IGSPRecordList List1 = tbFB_JGZD_XMMX.CreateRecordList("OriginalID <> null", null);
            for (int i = 0; i < List1.Count; i++)
            {
                // A null parent is left as null; only a set parent is mapped to its copy.
                if (!List1[i].GetIsNull("XMMXPID"))
                {
                    // The parent must have been copied in this run too, because Locate has to find
                    // a record whose OriginalID matches.
                    List1[i].SetAsInteger("XMMXPID", tbFB_JGZD_XMMX.Locate("OriginalID", List1[i].GetValue("XMMXPID")).ID);
                }
                List1[i].SetAsInteger("FBJGID", tbFB_JGZD.Locate("OriginalID", List1[i].GetValue("FBJGID")).ID);
            }

            GEPSClientUtils.CopyRecords(tbFB_JGZD_JGMX.CreateRecordList("NeedCopy", null),
                tbFB_JGZD_JGMX, "*;OriginalID=JGMXID", null);
            List1 = tbFB_JGZD_JGMX.CreateRecordList("OriginalID <> null", null);
            for (int i = 0; i < List1.Count; i++)
            {
                // Price detail copies link only to the header, so FBJGID is the only key remapped.
                List1[i].SetAsInteger("FBJGID", tbFB_JGZD.Locate("OriginalID", List1[i].GetValue("FBJGID")).ID);
            }
            GEPSClientUtils.CopyRecords(tbFB_JGZD_XMJGMX.CreateRecordList("NeedCopy", null),
                tbFB_JGZD_XMJGMX, "*;OriginalID=XMJGMXID", null);
            List1 = tbFB_JGZD_XMJGMX.CreateRecordList("OriginalID <> null", null);
            for (int i = 0; i < List1.Count; i++)
            {
                // Item-price links point at both an item copy and a price copy, so both keys are
                // remapped.
                List1[i].SetAsInteger("XMMXID", tbFB_JGZD_XMMX.Locate("OriginalID", List1[i].GetValue("XMMXID")).ID);
                List1[i].SetAsInteger("JGMXID", tbFB_JGZD_JGMX.Locate("OriginalID", List1[i].GetValue("JGMXID")).ID);
            }

            //使用SQL进行更新 BEGIN
            smModule.ExecuteSQL("update fb_jgzd set OriginalID = null;" +
                         "update fb_jgzd_jgmx set OriginalID = null;" +
                         "update fb_jgzd_xmmx set OriginalID = null;" +
                         "update fb_jgzd_xmjgmx set OriginalID = null;");
            
            // Logged before the save, and the save point is set only after the save succeeds.
            LogCommand();
            smModule.Save(DataState.dsInsert, null);
            clModule.CommandLog.MakeSavePoint();
            //使用SQL进行更新 END
        }

        protected override void OnInit()
        {
            base.OnInit();
            Caption = "版本管理";

            ModuleCode = "EDITOR.FBJGZD.Versions";
            // Wraps the code in single quotes, so a code X is passed as 'X' to the string filter
            // parameter.
            string TempModuleCode = GrandStrUtils.QuotedStr(Module.ModuleCode.ToString(), '\'');
            GEPSDBUtils.AddFilterParameter(smModule, "MasterModuleCode", TempModuleCode, GEPDataType.pdString, true);
        }

        #region 标准动作 pcWorkSpaceChange
        public void pcWorkSpaceChange(object Sender, EventArgs e)
        {
            // Index 0 is tsSaveVersion, the first page added; the handler is wired to the tab
            // control's Click event.
            if (pcWorkSpace.SelectedTabPageIndex == 0) //查看版本历史
            {
                //增加条件，只有当前没有新建版本的时候才会新增
                if (this.tblData.Locate("MC", "") == null)
                {
                    //创建新记录
                    dsOptions.CurrentRecord = PrepareNewVersionRecord();
                }
            }

        }
        #endregion

        /// <summary>
        /// Appends a new FB_JGZDBB record and logs it; each caller makes the returned record
        /// dsOptions' current record.
        /// </summary>
        private Braletor.GSP.Core.IGSPRecord PrepareNewVersionRecord()
        {
            IGSPRecord Rec = tblData.NewRecord();
            tblData.Append(Rec);

            LogCommand();
            return Rec;
        }

        #region Resharper disable
        // ReSharper disable InconsistentNaming
        // ReSharper disable UnusedMember.Global

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not on finalization.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the save tab (date, name, note and scope bound to dsOptions) and the history tab
        /// (grid bound to dsData). Save is enabled only while MC and RQ are set and dsModule can be
        /// modified. The Quit and Exit commands both run acExit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJGZD_VersionManagerFrame));
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandQuit = new C1.Win.C1Command.C1Command();
            this.c1CommandSave = new C1.Win.C1Command.C1Command();
            this.c1CommandExit = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.pcWorkSpace = new DevExpress.XtraTab.XtraTabControl();
            this.tsSaveVersion = new DevExpress.XtraTab.XtraTabPage();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.mmSM = new Braletor.GSP.WinForm.GSPDBTextBox();
            this.dsOptions = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiOption = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblData = new Braletor.GSP.WinForm.GSPTable();
            this.MC = new Braletor.GSP.WinForm.GSPDBTextBox();
            this.dtpJLRQ = new Braletor.GSP.WinForm.GSPDBDatetimePicker();
            this.lblSM = new System.Windows.Forms.Label();
            this.lblMC = new System.Windows.Forms.Label();
            this.lblJLRQ = new System.Windows.Forms.Label();
            this.rgType = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1CommandDock1 = new C1.Win.C1Command.C1CommandDock();
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1btnSave = new C1.Win.C1Command.C1CommandLink();
            this.c1btnQuit = new C1.Win.C1Command.C1CommandLink();
            this.tsVersionHistory = new DevExpress.XtraTab.XtraTabPage();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsData = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dkHistory = new C1.Win.C1Command.C1CommandDock();
            this.tbHistory = new C1.Win.C1Command.C1ToolBar();
            this.c1btnExit = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.acSave = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acExit = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.alModule.BeginInit();
            this.c1CommandHolder1.BeginInit();
            this.pcWorkSpace.BeginInit();
            this.pcWorkSpace.SuspendLayout();
            this.tsSaveVersion.SuspendLayout();
            this.gbInfo.SuspendLayout();
            this.rgType.BeginInit();
            this.panel1.SuspendLayout();
            this.c1CommandDock1.BeginInit();
            this.c1CommandDock1.SuspendLayout();
            this.tsVersionHistory.SuspendLayout();
            this.panel3.SuspendLayout();
            this.dkHistory.BeginInit();
            this.dkHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acSave);
            this.alModule.Actions.Add(this.acExit);
            this.alModule.Actions.Add(this.acDelete);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandQuit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSave);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1CommandQuit
            // 
            this.alModule.SetAction(this.c1CommandQuit, this.acExit);
            this.c1CommandQuit.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnQuit.Image")));
            this.c1CommandQuit.Name = "c1CommandQuit";
            this.c1CommandQuit.Text = "关闭";
            // 
            // c1CommandSave
            // 
            this.alModule.SetAction(this.c1CommandSave, this.acSave);
            this.c1CommandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1btnSave.Image")));
            this.c1CommandSave.Name = "c1CommandSave";
            this.c1CommandSave.Text = "保存";
            // 
            // c1CommandExit
            // 
            this.alModule.SetAction(this.c1CommandExit, this.acExit);
            this.c1CommandExit.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnExit.Image")));
            this.c1CommandExit.Name = "c1CommandExit";
            this.c1CommandExit.Text = "关闭";
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // pcWorkSpace
            // 
            this.pcWorkSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcWorkSpace.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.pcWorkSpace.Location = new System.Drawing.Point(0, 0);
            this.pcWorkSpace.Name = "pcWorkSpace";
            this.pcWorkSpace.SelectedTabPage = this.tsSaveVersion;
            this.pcWorkSpace.Size = new System.Drawing.Size(430, 426);
            this.pcWorkSpace.TabIndex = 0;
            this.pcWorkSpace.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsSaveVersion,
            this.tsVersionHistory});
            this.pcWorkSpace.Click += new System.EventHandler(this.pcWorkSpaceChange);
            // 
            // tsSaveVersion
            // 
            this.tsSaveVersion.Controls.Add(this.gbInfo);
            this.tsSaveVersion.Controls.Add(this.rgType);
            this.tsSaveVersion.Controls.Add(this.panel1);
            this.tsSaveVersion.Name = "tsSaveVersion";
            this.tsSaveVersion.Size = new System.Drawing.Size(424, 399);
            this.tsSaveVersion.Text = "保存版本";
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.mmSM);
            this.gbInfo.Controls.Add(this.MC);
            this.gbInfo.Controls.Add(this.dtpJLRQ);
            this.gbInfo.Controls.Add(this.lblSM);
            this.gbInfo.Controls.Add(this.lblMC);
            this.gbInfo.Controls.Add(this.lblJLRQ);
            this.gbInfo.Location = new System.Drawing.Point(5, 135);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(415, 258);
            this.gbInfo.TabIndex = 1;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "版本信息";
            // 
            // mmSM
            // 
            this.mmSM.DataSource = this.dsOptions;
            this.mmSM.DisplayExpr = null;
            this.mmSM.EnableExpr = null;
            this.mmSM.FieldName = "BZ";
            this.mmSM.Location = new System.Drawing.Point(96, 80);
            this.mmSM.Multiline = true;
            this.mmSM.Name = "mmSM";
            this.mmSM.ReadOnlyExpr = null;
            this.mmSM.Size = new System.Drawing.Size(282, 115);
            this.mmSM.TabIndex = 7;
            this.mmSM.VisibleExpr = null;
            // 
            // dsOptions
            // 
            this.dsOptions.Name = "dsOptions";
            this.dsOptions.Owner = this;
            this.dsOptions.ViewProviders.Insert(0, this.vpiOption);
            // 
            // vpiOption
            // 
            this.vpiOption.Filter = "";
            this.vpiOption.ForeignKeyFieldName = "";
            this.vpiOption.MasterPrimaryKeyFieldName = "";
            this.vpiOption.Name = "vpiOption";
            this.vpiOption.Owner = this.dsOptions.ViewProviders;
            this.vpiOption.ParentKeyFieldName = "";
            this.vpiOption.PrimaryKeyFieldName = "";
            this.vpiOption.ViewProvider = this.tblData;
            // 
            // tblData
            // 
            this.tblData.Database = this.dbModule;
            this.tblData.Name = "tblData";
            this.tblData.Owner = this;
            this.tblData.TableName = "FB_JGZDBB";
            // 
            // MC
            // 
            this.MC.DataSource = this.dsOptions;
            this.MC.DisplayExpr = null;
            this.MC.EnableExpr = null;
            this.MC.FieldName = "MC";
            this.MC.Location = new System.Drawing.Point(96, 52);
            this.MC.Name = "MC";
            this.MC.ReadOnlyExpr = null;
            this.MC.Size = new System.Drawing.Size(282, 21);
            this.MC.TabIndex = 6;
            this.MC.VisibleExpr = null;
            // 
            // dtpJLRQ
            // 
            this.dtpJLRQ.CustomFormat = "yyyy-MM-dd";
            this.dtpJLRQ.DataSource = this.dsOptions;
            this.dtpJLRQ.DisplayExpr = null;
            this.dtpJLRQ.EnableExpr = null;
            this.dtpJLRQ.FieldName = "RQ";
            this.dtpJLRQ.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpJLRQ.IgnoreTime = true;
            this.dtpJLRQ.Location = new System.Drawing.Point(96, 21);
            this.dtpJLRQ.Name = "dtpJLRQ";
            this.dtpJLRQ.Size = new System.Drawing.Size(282, 21);
            this.dtpJLRQ.TabIndex = 3;
            this.dtpJLRQ.ValueNull = false;
            this.dtpJLRQ.VisibleExpr = null;
            // 
            // lblSM
            // 
            this.lblSM.AutoSize = true;
            this.lblSM.Location = new System.Drawing.Point(18, 79);
            this.lblSM.Name = "lblSM";
            this.lblSM.Size = new System.Drawing.Size(59, 12);
            this.lblSM.TabIndex = 2;
            this.lblSM.Text = "版本说明:";
            // 
            // lblMC
            // 
            this.lblMC.AutoSize = true;
            this.lblMC.Location = new System.Drawing.Point(18, 54);
            this.lblMC.Name = "lblMC";
            this.lblMC.Size = new System.Drawing.Size(59, 12);
            this.lblMC.TabIndex = 1;
            this.lblMC.Text = "版本名称:";
            // 
            // lblJLRQ
            // 
            this.lblJLRQ.AutoSize = true;
            this.lblJLRQ.Location = new System.Drawing.Point(18, 30);
            this.lblJLRQ.Name = "lblJLRQ";
            this.lblJLRQ.Size = new System.Drawing.Size(59, 12);
            this.lblJLRQ.TabIndex = 0;
            this.lblJLRQ.Text = "版本时间:";
            // 
            // rgType
            // 
            this.rgType.AutoSize = true;
            this.rgType.ColumnCount = 2;
            this.rgType.DataSource = this.dsOptions;
            this.rgType.EnableExpr = null;
            this.rgType.FieldName = "Type";
            this.rgType.Location = new System.Drawing.Point(3, 51);
            this.rgType.Name = "rgType";
            this.rgType.SelectedIndex = -1;
            this.rgType.Size = new System.Drawing.Size(415, 67);
            this.rgType.TabIndex = 1;
            this.rgType.TabStop = false;
            this.rgType.Text = "版本保存范围";
            this.rgType.VisibleExpr = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.c1CommandDock1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 31);
            this.panel1.TabIndex = 0;
            // 
            // c1CommandDock1
            // 
            this.c1CommandDock1.Controls.Add(this.c1ToolBar1);
            this.c1CommandDock1.Id = 2;
            this.c1CommandDock1.Location = new System.Drawing.Point(0, 0);
            this.c1CommandDock1.Name = "c1CommandDock1";
            this.c1CommandDock1.Size = new System.Drawing.Size(424, 28);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.AccessibleName = "Tool Bar";
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSave,
            this.c1btnQuit});
            this.c1ToolBar1.Location = new System.Drawing.Point(4, 0);
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.c1ToolBar1.Size = new System.Drawing.Size(122, 24);
            this.c1ToolBar1.Text = "c1ToolBar1";
            this.c1ToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.c1ToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            // 
            // c1btnSave
            // 
            this.c1btnSave.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnSave.Command = this.c1CommandSave;
            // 
            // c1btnQuit
            // 
            this.c1btnQuit.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnQuit.Command = this.c1CommandQuit;
            this.c1btnQuit.SortOrder = 1;
            // 
            // tsVersionHistory
            // 
            this.tsVersionHistory.Controls.Add(this.ggData);
            this.tsVersionHistory.Controls.Add(this.panel3);
            this.tsVersionHistory.Name = "tsVersionHistory";
            this.tsVersionHistory.Size = new System.Drawing.Size(424, 399);
            this.tsVersionHistory.Text = "历史版本";
            // 
            // ggData
            // 
            this.ggData.AutoClipbrd = true;
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsData;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new System.Drawing.Point(0, 42);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Memory;
            this.ggData.PersistentValue = "Data.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(423, 290);
            this.ggData.TabIndex = 1;
            this.ggData.Text = "历史版本";
            this.ggData.VisibleExpr = null;
            // 
            // dsData
            // 
            this.dsData.Name = "dsData";
            this.dsData.Owner = this;
            this.dsData.ViewProviders.Insert(0, this.vpiData);
            // 
            // vpiData
            // 
            this.vpiData.Filter = "IsNew";
            this.vpiData.ForeignKeyFieldName = "";
            this.vpiData.MasterPrimaryKeyFieldName = "";
            this.vpiData.Name = "vpiData";
            this.vpiData.Owner = this.dsData.ViewProviders;
            this.vpiData.ParentKeyFieldName = "";
            this.vpiData.PrimaryKeyFieldName = "";
            this.vpiData.ViewProvider = this.tblData;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dkHistory);
            this.panel3.Location = new System.Drawing.Point(4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(416, 30);
            this.panel3.TabIndex = 0;
            // 
            // dkHistory
            // 
            this.dkHistory.Controls.Add(this.tbHistory);
            this.dkHistory.Id = 5;
            this.dkHistory.Location = new System.Drawing.Point(0, 0);
            this.dkHistory.Name = "dkHistory";
            this.dkHistory.Size = new System.Drawing.Size(416, 24);
            // 
            // tbHistory
            // 
            this.tbHistory.AccessibleName = "Tool Bar";
            this.tbHistory.CommandHolder = this.c1CommandHolder1;
            this.tbHistory.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnExit,
            this.c1btnDelete});
            this.tbHistory.Location = new System.Drawing.Point(0, 0);
            this.tbHistory.Name = "tbHistory";
            this.tbHistory.Size = new System.Drawing.Size(122, 24);
            this.tbHistory.Text = "c1ToolBar2";
            this.tbHistory.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbHistory.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            // 
            // c1btnExit
            // 
            this.c1btnExit.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnExit.Command = this.c1CommandExit;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // acSave
            // 
            this.acSave.EnableExpr = "not IsNull(@dsOptions.MC) and not IsNull(@dsOptions.RQ) and @dsModule.CanModify";
            this.acSave.Image = ((System.Drawing.Image)(resources.GetObject("acSave.Image")));
            this.acSave.ImageIndex = 2;
            this.acSave.Name = "acSave";
            this.acSave.Owner = this;
            this.acSave.Text = "保存";
            this.acSave.VisibleExpr = null;
            this.acSave.Executing += new System.EventHandler(this.acSaveExecute);
            // 
            // acExit
            // 
            this.acExit.EnableExpr = null;
            this.acExit.Image = ((System.Drawing.Image)(resources.GetObject("acExit.Image")));
            this.acExit.ImageIndex = 0;
            this.acExit.Name = "acExit";
            this.acExit.Owner = this;
            this.acExit.Text = "关闭";
            this.acExit.VisibleExpr = null;
            this.acExit.Executing += new System.EventHandler(this.acExitExecute);
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = null;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new System.EventHandler(this.acDeleteExecute);
            // 
            // GEPSJGZD_VersionManagerFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcWorkSpace);
            this.Name = "GEPSJGZD_VersionManagerFrame";
            this.Size = new System.Drawing.Size(430, 426);
            this.alModule.EndInit();
            this.c1CommandHolder1.EndInit();
            this.pcWorkSpace.EndInit();
            this.pcWorkSpace.ResumeLayout(false);
            this.tsSaveVersion.ResumeLayout(false);
            this.tsSaveVersion.PerformLayout();
            this.gbInfo.ResumeLayout(false);
            this.gbInfo.PerformLayout();
            this.rgType.EndInit();
            this.panel1.ResumeLayout(false);
            this.c1CommandDock1.EndInit();
            this.c1CommandDock1.ResumeLayout(false);
            this.tsVersionHistory.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.dkHistory.EndInit();
            this.dkHistory.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private DevExpress.XtraTab.XtraTabControl pcWorkSpace;
        private DevExpress.XtraTab.XtraTabPage tsVersionHistory;
        public Braletor.GSP.WinForm.Actions.GSPAction acSave;
        private C1.Win.C1Command.C1Command c1CommandQuit;
        public Braletor.GSP.WinForm.Actions.GSPAction acExit;
        public Braletor.GSP.WinForm.Actions.GSPAction acDelete;
        private C1.Win.C1Command.C1Command c1CommandSave;
        private C1.Win.C1Command.C1Command c1CommandExit;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private System.Windows.Forms.Panel panel3;
        private C1.Win.C1Command.C1CommandDock dkHistory;
        private C1.Win.C1Command.C1ToolBar tbHistory;
        private C1.Win.C1Command.C1CommandLink c1btnExit;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        public Braletor.GEPS.Controls.GEPSGrid ggData;
        private Braletor.GEPS.Data.GEPSDataSource dsData;
        /// <summary>
        /// Shared by both views; the blank records appended for editing also live here.
        /// </summary>
        public Braletor.GSP.WinForm.GSPTable tblData;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiData;
        private Braletor.GEPS.Data.GEPSDataSource dsOptions;
        public Braletor.GSP.WinForm.GSPViewProviderItem vpiOption;
        private DevExpress.XtraTab.XtraTabPage tsSaveVersion;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1Command.C1CommandDock c1CommandDock1;
        private C1.Win.C1Command.C1ToolBar c1ToolBar1;
        public C1.Win.C1Command.C1CommandLink c1btnSave;
        private C1.Win.C1Command.C1CommandLink c1btnQuit;
        private System.Windows.Forms.GroupBox gbInfo;
        private GSPDBTextBox mmSM;
        private GSPDBTextBox MC;
        private GSPDBDatetimePicker dtpJLRQ;
        private System.Windows.Forms.Label lblSM;
        private System.Windows.Forms.Label lblMC;
        private System.Windows.Forms.Label lblJLRQ;
        private GSPDBRadioGroup rgType;

        // ReSharper restore InconsistentNaming
        // ReSharper restore UnusedMember.Global
        #endregion Resharper disable
    }
}
