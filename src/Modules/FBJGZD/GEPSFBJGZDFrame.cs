/*
 * Runs a master–detail editor for the FB_JGZD price dictionary. A master grid lists dictionary
 * rows, an item-detail frame sits below it, and two tabbed price-detail frames split their rows by
 * LX = 1 or LX = 2. OnInitialize creates the sync strategy, wires it to record-change events and
 * builds the insert-trigger handlers. The load hooks clear and then set the strategy's business
 * model and attach the triggers. OnDetachTriggers and OnDone undo that wiring, so OnInitialize
 * must run before any of them.
 */
using System;
using System.Windows.Forms;
using Braletor.GSP.Core;
using DevExpress.XtraTab;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.FBJGZD
{
    /// <summary>
    /// 分包价格字典
    /// </summary>
    [GEPSTypeRegister("TGEPSFBJGZDFrame", "分包价格字典 ", GEPSType.Module_Master)]
    public partial class GEPSFBJGZDFrame : GEPSModuleFrame
    {

        #region 常量

        //可调价
        public const int conKTJ = 1;
        //固定价
        public const int conGDJ = 2;

        #endregion

        #region 事件
        /// <summary>
        /// Built once in OnInitialize; the same instance is passed to both attach and detach in the
        /// module hooks.
        /// </summary>
        private TGSPBeforeInsertRecordHandler _beforeInsertJGZDRecordHandler;
        private TGSPBeforeInsertRecordHandler _beforeInsertJGMXRecordHandler;
        /// <summary>
        /// Created by CreateSyncStategy in OnInitialize. It receives record changes from the
        /// item-detail frame and from dsJGZD, and its BizModel is cleared before each load and set
        /// again afterwards.
        /// </summary>
        private GEPSFBJGZDSyncStrategy FStrategy;
        #endregion

        public GEPSFBJGZDFrame()
        {
            // Must come first, because XMMXDetailFrames dereferences the child frames this call
            // creates.
            InitializeComponent();
            XMMXDetailFrames();
        }

        private void XMMXDetailFrames()
        {
            this.XMMXDetailFrame.ggModuleDetail.PersistentValue = "XMMX.GSF";
            // The detail table shares the module database so it loads and saves alongside the
            // master.
            this.XMMXDetailFrame.tblModuleDetail.Database = this.dbModule;
            // Import needs a modifiable module and a current master row; export instead needs
            // existing detail rows.
            this.XMMXDetailFrame.acImportExcel.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            this.XMMXDetailFrame.acExportExcel.EnableExpr = "@dsModule.CanModify and not IsNull(@dsModuleDetail)";

            KTJDetailFrameData();
            GDJDetailFrameData();
        }

        private void KTJDetailFrameData()
        {
            this.KTJDetailFrame.ggModuleDetail.PersistentValue = "KTJ.GSF";
            //-指定查询条件
            this.KTJDetailFrame.vwModuleDetail.Filter = "(FBJGID = @dsJGZD.FBJGID) AND (LX = 1)";
            // The filter above keeps only rows of the current dsJGZD FBJGID with LX = 1 (conKTJ);
            // binding the view to the provider item makes the grid show just those rows.
            this.KTJDetailFrame.vpiModuleDetail.ViewProvider = (GSPViewProvider)this.KTJDetailFrame.vwModuleDetail;
            this.KTJDetailFrame.acAdd.DataSource = (GSPDBDataSource)this.KTJDetailFrame.dsModuleDetail;
            this.KTJDetailFrame.acAdd.ViewProvider = (GSPViewProvider)this.KTJDetailFrame.vwModuleDetail;
            this.KTJDetailFrame.acAdd.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            // Points the delete action at this frame's own grid so it removes the rows selected
            // there.
            this.KTJDetailFrame.acDelete.Grid = (GSPDBGrid)this.KTJDetailFrame.ggModuleDetail;
            this.KTJDetailFrame.acImportExcel.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            this.KTJDetailFrame.acExportExcel.EnableExpr = "@dsModule.CanModify and not IsNull(@dsModuleDetail)";
        }

        private void GDJDetailFrameData()
        {
            this.GDJDetailFrame.ggModuleDetail.PersistentValue = "GDJ.GSF";
            //-指定查询条件
            this.GDJDetailFrame.vwModuleDetail.Filter = "(FBJGID = @dsJGZD.FBJGID) AND (LX = 2)";
            // Mirrors the KTJ setup with LX = 2 (conGDJ), so the two tabs show disjoint subsets of
            // the same kind of detail rows.
            this.GDJDetailFrame.vpiModuleDetail.ViewProvider = (GSPViewProvider)this.GDJDetailFrame.vwModuleDetail;
            this.GDJDetailFrame.acAdd.DataSource = (GSPDBDataSource)this.GDJDetailFrame.dsModuleDetail;
            this.GDJDetailFrame.acAdd.ViewProvider = (GSPViewProvider)this.GDJDetailFrame.vwModuleDetail;
            this.GDJDetailFrame.acAdd.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            this.GDJDetailFrame.acImportExcel.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            this.GDJDetailFrame.acDelete.Grid = (GSPDBGrid)this.GDJDetailFrame.ggModuleDetail;
            this.GDJDetailFrame.acExportExcel.EnableExpr = "@dsModule.CanModify and not IsNull(@dsModuleDetail)";
        }

        #region 计算字段

        /// <summary>
        /// 获得当前分包价格ID
        /// </summary>
        public int FBJGID
        {
            get
            {
                // Stays -1 when dsJGZD is inactive or has no current record, e.g. an empty
                // dictionary.
                int rtnValue = -1;

                if ((this.dsJGZD.Actived) && (this.dsJGZD.CurrentRecord != null))
                {
                    rtnValue = this.dsJGZD.ID;
                }

                return rtnValue;
            }
        }

        #endregion

        #region virtual method
        /// <summary>
        /// 返回类别
        /// </summary>
        protected virtual int GetLB()
        {
            // Overridable; the base class answers -1.
            return -1;
        }
        #endregion

        #region 事件方法

        /// <summary>
        /// 历史价格分析
        /// </summary>
        public void acAnalizeExecute(object Sender, EventArgs e)
        {
            // The popup's module code comes from the ZDJFXModuleCode setting and is passed back in
            // as the "modulecode" property before showing. The cast throws InvalidCastException if
            // the popup is not a GEPSWebModuleFrame.
            string moduleCode = this.GetConfigStrVal("ZDJFXModuleCode");
            IGEPSPopupModule module = GEPSModuleUtils.CreatePopupModule(moduleCode, this.ModuleContext,"分包指导价分析",false);
            GEPSWebModuleFrame popupModuleFrame = (GEPSWebModuleFrame)(object)module.Module;
            popupModuleFrame.SetModulePropStrValue("modulecode", moduleCode);
            module.Show();
        }

        public void acDeleteExecute(object Sender, EventArgs e)
        {
            // The designer sets AutoExecuteTarget to false, so this handler runs the item-detail
            // frame's delete action itself and then saves at once.
            acDelete.ExecuteTarget(this.XMMXDetailFrame.acDelete);
            acSave.Execute();
        }

        /// <summary>
        /// 版本管理
        /// </summary>
        public void acVersionManagerExecute(object Sender, EventArgs e)
        {
            // Activate only runs when an editor was returned; Clear runs in finally and the using
            // block disposes it.
            using (GEPSEditor editor = GEPSEditor.CreateEditor(this, this, "edtrSelectFBJGRecords", (IGSPView)null))
            {
                try
                {
                    if (editor != null)
                        editor.Activate();
                }
                finally
                {
                    editor.Clear();
                }
            }
        }

        #endregion

        #region 同步策略方法

        /// <summary>
        /// Overridable so a derived frame can supply its own strategy; OnInitialize calls it once.
        /// </summary>
        protected virtual GEPSFBJGZDSyncStrategy CreateSyncStategy()
        {
            return new GEPSFBJGZDSyncStrategy();
        }

        #endregion

        #region 各对象事件方法

        #region 模块事件
        protected override void OnBeforeLoadData()
        {
            // The strategy has no model while the base load runs; OnLoadData and OnAfterLoadData
            // set it again.
            FStrategy.BizModel = null;
            base.OnBeforeLoadData();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            //安装触发器
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.tblJGZD, _beforeInsertJGZDRecordHandler, true, true);
            // The detail insert handler goes on the KTJ frame's table, and the handler picks LX
            // from the selected tab.
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.KTJDetailFrame.tblModuleDetail, _beforeInsertJGMXRecordHandler, true, true);

            //设置同步业务模型
            FStrategy.BizModel = this.BizModel.ModelIntf;
            // Replays a record change for the item frame's current row, so the strategy syncs with
            // the row shown after loading; the sender is null.
            RecordChangeEventArgs args = new RecordChangeEventArgs(this.XMMXDetailFrame.CurrentRecord);
            FStrategy.DoXMMXRecordChange(null, args);
        }

        protected override void OnDetachTriggers()
        {
            //踢走触发器
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.tblJGZD, _beforeInsertJGZDRecordHandler, true);
            // Uses the same handler instances that were attached, before the base detaches its
            // own.
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.KTJDetailFrame.tblModuleDetail, _beforeInsertJGMXRecordHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnDone()
        {
            // New delegates over the same method and target compare equal, so these removals undo
            // the subscriptions made in OnInitialize. The strategy is then disposed before the
            // base shuts down.
            this.XMMXDetailFrame.OnRecordChange -= new RecordChangeEventHandler(FStrategy.DoXMMXRecordChange);
            this.dsJGZD.RecordChanged -= new RecordChangeEventHandler(FStrategy.DoFBJGRecordChange);

            FStrategy.Dispose();
            base.OnDone();
        }

        private void DoBeforeInsertJGMXRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // Leaves the record untouched if an earlier handler already refused the insert.
            if (!ACanInsert)
                return;
            ARecord.SetAsInteger("FBJGID", this.dsJGZD.ID);
            // The selected tab sets LX: the KTJ tab gives 1, any other tab gives 2. With the GDJ
            // tab open, for example, a new row gets LX = 2 and the current master ID as FBJGID.
            ARecord.SetAsInteger("LX", this.pcJGZC.SelectedTabPage == this.tsKTJ ? 1 : 2);
        }

        private void DoBeforeInsertJGZDRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // Every new master row gets its LB from the FBLB setting, whatever ACanInsert holds.
            ARecord.SetAsInteger("LB", this.GetConfigEnumVal("FBLB"));
        }

        public IGSPRecordList GetFBJGRecords()
        {
            return this.ggFBXM.GetSelectedRecords();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            //设置同步业务模型
            FStrategy.BizModel = this.BizModel.ModelIntf;
            // The master grid and the item price table are activated only after the base load has
            // run.
            this.ggFBXM.Active = true;
            this.tblXMJGMX.Active();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // FStrategy must exist before the load hooks, which dereference it.
            FStrategy = CreateSyncStategy();
            this.XMMXDetailFrame.OnRecordChange += new RecordChangeEventHandler(FStrategy.DoXMMXRecordChange);
            this.dsJGZD.RecordChanged += new RecordChangeEventHandler(FStrategy.DoFBJGRecordChange);

            // The methods are wrapped in handler objects kept in fields, so attach and detach
            // receive identical instances.
            _beforeInsertJGZDRecordHandler = new TGSPBeforeInsertRecordHandler(new GSPBeforeInsertRecordEvent(DoBeforeInsertJGZDRecord));
            _beforeInsertJGMXRecordHandler = new TGSPBeforeInsertRecordHandler(new GSPBeforeInsertRecordEvent(DoBeforeInsertJGMXRecord));
        }

        #endregion
        #endregion

    }
}
