/*
 * A WinForms frame for editing a category tree (table CL_CLLBZD) and, on its right, the CL_CLZD
 * records of the selected category, with a unit grid (CL_DWHSZD) filtered to the current record's
 * CLID. Before the category row changes, ConfirmSave offers to save pending edits; afterwards
 * smModule is rebuilt and the insert triggers are reattached. Each save first runs SQL rule
 * queries against CL_CLZD and blocks the save when any of them returns rows. A second sub model,
 * FExcelExportModule, is loaded by GetCLView and serves both the Excel export and the limit-level
 * dialog; its changes are saved in OnSave when szjbZT is set. When the org option WZZJGJKM_ZY is
 * on, an extension object and the category command log clCLLBCommand also take part in load,
 * change detection, cancel and save.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Braletor.Common;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Editors.CLZD;
using Braletor.GEPS.Business.Modules.CLZYCBKMGJ;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.ZD
{
    /// <summary>
    /// 材料字典
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSCLZDFrame", DisplayName = "材料字典 ")]
    public class GEPSCLZDFrame : GEPSCLJXZDBaseFrame
    {
        /// <summary>
        /// Prompt shown by ConfirmSave; answering No runs OnCancel and drops the pending edits.
        /// </summary>
        private string SSavePrompt = "当前类别下的材料已修改，是否保存?  警告：选择[否]将放弃所有修改！";
        
        /// <summary>
        /// Created in OnInitialize and configured and loaded on demand by GetCLView; its CL_CLZD
        /// table goes to the limit-level dialog, and OnSave saves it when szjbZT is set.
        /// </summary>
        private GEPSSubModel FExcelExportModule;
        private GSPDatabase FExcelExportDatabase;
        /// <summary>
        /// Command log targeted at FExcelExportModule; CanSave reads its IsDirty and OnSave clears
        /// it after saving that model.
        /// </summary>
        private GSPDBStreamCommandLog FExcelLog;
 
        public GEPSCLZDFrame()
        {
            this.InitializeComponent();
            this.ggData.AutoClipbrd = true;
            this.tbModule.Visible = false;
        }

        #region 材料字典

        /// <summary>
        /// Set when the limit-level dialog reports a change; it makes OnSave also save
        /// FExcelExportModule and is then reset.
        /// </summary>
        private bool szjbZT = false;
        /// <summary>
        /// Read from the org option in OnAfterLoadData. It guards every call on _GJExtension,
        /// because the extension is only created while this is true, and it gates the category
        /// command log handling in HasDataChanged, OnCancel and OnSave.
        /// </summary>
        private bool NeedGJKM = false;
        /// <summary>
        /// 开启扩展时的开关
        /// </summary>
        private GEPSCLZDCBKMGJExtension _GJExtension = null;
        /// <summary>
        /// 是否是从Excel导入的
        /// </summary>
        private bool _isImportFromExcel = false;


        /// <summary>
        /// 
        /// CLID校验，CLBM校验，CLMC校验，CLLBID校验，CLMC——GGXH校验
        /// </summary>
        private string CRule_CLBM = "SELECT BM, COUNT(CLID) AS A FROM CL_CLZD GROUP BY BM HAVING (A > 1)";
        /// <summary>
        /// Each CRule query returns only offending rows; CheckRules fills {0} of the paired message
        /// from the first named column.
        /// </summary>
        private string CMsg_CLBM = "材料编码[{0}]有重复;";
        /// <summary>
        /// Groups on the MC and GGXH pair; {0} gets MC and {1} gets GGXH.
        /// </summary>
        private string CRule_CLMCGGXH = "SELECT MC, GGXH, COUNT(CLID) AS A FROM CL_CLZD GROUP BY MC,GGXH HAVING (A > 1)";
        private string CMsg_CLMCGGXH = "名称为[{0}]，规格型号为[{1}]的材料，名称和规格型号同时重复;";

        private string CRule_CLLBBM = "SELECT BM, COUNT(CLLBID) AS A FROM CL_CLLBZD GROUP BY BM HAVING (A > 1)";
        private string CMsg_CLLBBM = "导入系统后材料类别编码为{0}，材料类别编码[{0}]有重复;";
        private string CRule_CLLBMC = "SELECT CLLBPID, MC, COUNT(CLLBID) AS A FROM CL_CLLBZD GROUP BY CLLBPID,MC HAVING (A > 1)";
        private string CMsg_CLLBMC = "类别名称[{0}]在相同类别下有重复;";

        /// <summary>
        /// Matches rows whose BCBM is null or whose text starts with NULL.
        /// </summary>
        private string CRule_CLBCBM = "SELECT MC FROM CL_CLZD WHERE (BCBM is Null) or (BCBM like 'NULL%')";
        private string CMsg_CLBCBM = "名称为[{0}]的材料编码有误,可能的原因是没有该材料对应的材料类别;";
        private string CRule_CLMC = "SELECT BM, MC FROM CL_CLZD Where MC is Null";
        private string CMsg_CLMC = "编码为[{0}]的材料名称不能为空;";
        private string CRule_CLLBIsNull = "SELECT MC, CLLBID FROM CL_CLZD Where CLLBID is Null";
        private string CMsg_CLLBIsNull = "名称为[{0}]的材料字典找不到对应的类别;";
        /// <summary>
        /// Starts as "-1". AfterSelectFilterOrg replaces it with the chosen node's Tag, and
        /// OnBeforeLoadData passes it to smCLLBModule as the integer parameter FilterType.
        /// </summary>
        private string _filterType = (-1).ToString();

        /// <summary>
        /// Works as a toggle: while checked, a click clears the focus filter and unchecks.
        /// Otherwise the selection editor calls DoFocusCL, and the action becomes checked only if
        /// Activate returns true.
        /// </summary>
        protected internal override void acFocus_Executing(object sender, EventArgs e)
        {
            if (acFocus.Checked)
            {
                DoUnFocusCL();
                acFocus.Checked = false;
                return;
            }
            using (GEPSEditor LEditor = GEPSEditor.CreateEditor(this, this, "edtrSelectZDCL", (IGSPView)null))
            {
                LEditor.OnHandleSelectedRecords = this.DoFocusCL;
                if (LEditor.Activate())
                    acFocus.Checked = true;
            }
        }

        /// <summary>
        /// 有修改时提示保存
        /// </summary>
        protected override bool ConfirmSave()
        {
            // True when nothing is pending. Yes returns the base save result, No cancels the edits
            // and returns true, and any other answer returns false so the caller stops (category
            // change, Excel import).
            bool result = true;
            if (CanSave())
            {
                switch (MsgBox.ConfirmDlgYesNo(SSavePrompt))
                {
                    case DialogResult.Yes:
                        result = base.Save((GEPSArguments)null);
                        break;
                    case DialogResult.No:
                        OnCancel();
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 检查输入的规则
        /// </summary>
        /// <param name="CSql">规则SQL语句</param>
        /// <param name="CMsg">反馈错误信息</param>
        /// <param name="SFieldName">T查询出的第一栏栏名</param>
        /// <param name="SAidFieldName">查询出的辅助栏栏名</param>
        private string CheckRules(string CSql, string CMsg, string SFieldName, string SAidFieldName)
        {
            string s_Result = string.Empty;
            string s_Field;
            string s_AidField;
            // Each row returned by the rule query adds one formatted message.
            IGSPTable table = BizModel.ModelIntf.ExecuteSQL(CSql, false);

            for (int i = 0; i < table.RecordCount; i++)
            {
                s_Field = string.Empty;
                s_AidField = string.Empty;
                if (!string.IsNullOrEmpty(SFieldName))
                    s_Field = table.GetRecords(i).GetAsString(SFieldName);
                if (!string.IsNullOrEmpty(SAidFieldName))
                    s_AidField = table.GetRecords(i).GetAsString(SAidFieldName);
                // Messages are joined with "\r\n". When SAidFieldName or its value is empty, {1}
                // gets an empty string. Example: rows with BM "A01" and "B02" give msg(A01) +
                // "\r\n" + msg(B02) + "\r\n".
                if (!string.IsNullOrEmpty(s_Result))
                {
                    if (string.IsNullOrEmpty(s_AidField))
                        s_Result += "\r\n" + string.Format(CMsg, s_Field, string.Empty);
                    else
                        s_Result += "\r\n" + string.Format(CMsg, s_Field, s_AidField);
                }
                else
                {
                    if (string.IsNullOrEmpty(s_AidField))
                        s_Result = string.Format(CMsg, s_Field, string.Empty);
                    else
                        s_Result = string.Format(CMsg, s_Field, s_AidField);
                }
            }
            // The trailing line break keeps the next rule's block in CLBMCheckMsg on its own line;
            // an empty result adds nothing.
            if (!string.IsNullOrEmpty(s_Result))
            {
                s_Result += "\r\n";
            }
            return s_Result;
        }

        /// <summary>
        /// 检查材料的检查规则结果集
        /// </summary>
        private string CLBMCheckMsg()
        {
            string s_Result = string.Empty;

            // Rules run in this order: duplicate BM, duplicate MC and GGXH pair, bad BCBM, null
            // MC, null CLLBID.
            s_Result += this.CheckRules(CRule_CLBM, CMsg_CLBM, "BM", string.Empty);            
            s_Result += this.CheckRules(CRule_CLMCGGXH, CMsg_CLMCGGXH, "MC", "GGXH");
            s_Result += this.CheckRules(CRule_CLBCBM, CMsg_CLBCBM, "MC", string.Empty);
            s_Result += this.CheckRules(CRule_CLMC, CMsg_CLMC, "BM", string.Empty);
            s_Result += this.CheckRules(CRule_CLLBIsNull, CMsg_CLLBIsNull, "MC", string.Empty);
            
            return s_Result;
        }

        /// <summary>
        /// 保存时进行校验
        /// </summary>
        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);

            // The base check runs first and may already have cleared canSave; this step can only
            // clear it, never set it.
            string s_Result = this.CLBMCheckMsg();
            if (!string.IsNullOrEmpty(s_Result))
            {
                // The text shown comes from a second run of the rule queries.
                MsgBox.PromptDlg(CLBMCheckMsg());
                canSave = false;
            }
        }

        /// <summary>
        /// 记录生成的时候就要生成好材料与材料类别之间的关系
        /// </summary>
        /// <param name="aRecord"></param>
        protected override void OnAfterInsertData(IGSPRecord aRecord)
        {
            base.OnAfterInsertData(aRecord);

            // The new record takes CBKMID from the category its CLLBID points to, through the
            // "~CLLBID.CBKMID" expression.
            aRecord.GetFieldByName("CBKMID").SetAsVariant(aRecord.EvalExpr("~CLLBID.CBKMID").AsVariant);
        }

        /// <summary>
        /// 开启扩展
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Switching Active off and on reloads the category grid before it is expanded.
            ggLB.Active = false;
            ggLB.Active = true;
            ggLB.ExpandAll(TreeOrGridOpenParameter.IDefaultLevel);

            NeedGJKM = base.OrgOption.GetAsBoolean("WZZJGJKM_ZY");
            if (NeedGJKM)
            {
                // Any earlier extension is finished with Done before a new one is built, so a
                // reload never leaves two attached to the same grids.
                if (_GJExtension != null)
                    _GJExtension.Done();
                _GJExtension = new GEPSCLZDCBKMGJExtension(this, tblData, tblLB, ggData, ggLB, smCLLBModule);
                _GJExtension.OnInit();
            }

            // The extension's load handling runs only after OnInit has set it up.
            if (NeedGJKM)
                _GJExtension.OnAfterLoadData();
        }

        protected override void OnBeforeLoadData()  //增加是否是从字典库传过来的参数
        {
            // The parameter is set before loading. An active category sub model is rebuilt so the
            // new value takes effect; otherwise activating ggLB performs the first load.
            GEPSDBUtils.AddFilterParameter(smCLLBModule, "FilterType", _filterType, GEPDataType.gdtInteger, true);
            if (smCLLBModule.Actived)
                smCLLBModule.Rebuild();
            else
                ggLB.Active = true;
            base.OnBeforeLoadData();
        }
 
        /// <summary>
        /// 判断是否有数据改变
        /// </summary>
        public override bool HasDataChanged()
        {
            // Also reports a change when the category log position differs from its save point,
            // which OnSave sets with MakeSavePoint. This only counts when the option is on and the
            // category model is active.
            return base.HasDataChanged()
                || (NeedGJKM && smCLLBModule != null && smCLLBModule.Actived && (clCLLBCommand.CommandLog as GSPCommandLog).Position != (clCLLBCommand.CommandLog as GSPCommandLog).SavePoint);
        }

        /// <summary>
        /// 保存后数据设置
        /// </summary>
        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
            // Clearing the import flag after a save or refresh sends a later Cancel through the
            // normal base path.
            _isImportFromExcel = false;
        }

        protected override void DoRefresh()
        {
            base.DoRefresh();
            _isImportFromExcel = false;
        }

        /// <summary>
        /// 从Excel导入的数据 取消掉
        /// </summary>
        protected override void OnCancel()
        {
            // After an Excel import, the main log is cleared and smModule rebuilt, so data reloads
            // from the database instead of going through base cancel. The finally block clears the
            // flag even if the rebuild throws.
            if (_isImportFromExcel)
            {
                try
                {
                    this.clModule.CommandLog.Clear();
                    smModule.Rebuild();
                }
                finally
                {
                    _isImportFromExcel = false;
                }
            }
            else
                base.OnCancel();

            if (NeedGJKM)
            {
                // Commands still held in the model were never logged, so undoing to the save point
                // could not restore them; an error is raised first.
                if (smCLLBModule.HasCommand())//如果模型中还有未取出的命令则需要提示，以防止某些操作未记录命令导致回滚失败
                    GEPSException.GEPSError("模型中还有未取出的命令，某些操作未记录命名日志");

                // Observers are locked so the undo fires no update events; the unlock is in
                // finally so an undo failure cannot leave them locked.
                smCLLBModule.BeginLockObservers();//防止因为取消掉而导致更新事件
                try
                {
                    if (clCLLBCommand.CommandLog.CanUndo) clCLLBCommand.CommandLog.UndoToSavePoint();  
                }
                finally
                {
                    smCLLBModule.EndLockObservers();
                }
            }
        }

        private void DoFocusCL(IGSPRecordList ARecords, object AParam)
        {
            // Only the first selected record's CLID is used; it becomes the FocusCLID filter for
            // the rebuild.
            int ACLID = ARecords[0].GetAsInteger("CLID");
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "FocusCLID", ACLID, true);

            // 刷新列表
            Rebuild();

            // Selecting the record's own category makes vwData's filter (CLLBID equal to, or a
            // child of, @dsLB.CLLBID) show it. If the record is absent after the rebuild, the
            // category stays unchanged.
            IGSPRecord LRecord = tblData.FindByID(ACLID);
            if (LRecord != null)
            {
                IGSPRecord LParentRecord = tblLB.FindByID(LRecord.GetAsInteger("CLLBID"));
                dsLB.CurrentRecord = LParentRecord;
            }
        }


        /// <summary>
        /// 重构过滤类型
        /// </summary>
        /// <param name="ANode"></param>
        protected override void AfterSelectFilterOrg(TreeNode ANode)
        {
            base.AfterSelectFilterOrg(ANode);

            // The org filter parameters are refreshed and _filterType is taken from the node Tag
            // (which must not be null) before Rebuild; the rebuild reaches OnBeforeLoadData, which
            // passes the new filter type on.
            SetModuleArgument(); 
            _filterType = ANode.Tag.ToString();

            Rebuild();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.ggHSDW.Active = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // FilterOrgID is -2 when FilterOrgFocusCurrent is true, else -1.
            GEPSDBUtils.AddFilterParameter(smModule, "FilterOrgID", FilterOrgFocusCurrent() ? "-2" : "-1", GEPDataType.gdtInteger, true);
        }

        private void DoUnFocusCL()
        {
            // "NullInteger" clears the FocusCLID filter that DoFocusCL set.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "FocusCLID", "NullInteger");

            // 刷新列表
            this.Rebuild();
        }

        protected void SetModuleArgument()
        {
            GEPSDBUtils.AddFilterParameter(smModule, "FilterOrgID", base.GetModuleStateValue("FilterOrgID").ToString(), GEPDataType.gdtInteger, true);
            GEPSDBUtils.AddFilterParameter(smModule, "FilterIncludeChild", base.OrgFilterIncludeChild.ToString(), GEPDataType.gdtBoolean, true);
        }
 
        #region 界面操作
        protected void acSelectHSDW_Executing(object sender, EventArgs e)
        {
            // Opens the single-select unit editor; the selected rows are handled by
            // DoUpdateCLIDAfterSelectHSDW.
            IXMLNode LNode = XMLUtils.XMLStringToNode("<Editor Code=\"EDITOR.JLDWZD.SINGLE\"/>");

            using (GEPSEditor LEditor = GEPSEditor.CreateEditor(Module, this, LNode, vwHSDW.ViewIntf as IGSPView))
            {
                LEditor.OnHandleSelectedRecords = this.DoUpdateCLIDAfterSelectHSDW;
                LEditor.Activate();
            }
        }

        public virtual void DoUpdateCLIDAfterSelectHSDW(IGSPRecordList aRecords, object aParam)
        {

            // Each selected unit is copied into the unit view with its MC mapped to HSDW, then
            // tied to the current record through CLID = dsData.ID.
            for (int i = 0; i < aRecords.Count; i++)
            {
                IGSPRecord NewRecord = GEPSClientUtils.CopyRecord(aRecords[i],
                    tblHSDW.ViewIntf,"HSDW=MC", null);

                NewRecord.SetAsInteger("CLID", dsData.ID);
            }
        
        }

        // 假如设置了限额级别返回true
        private void acSetXEJB_Executing(object sender, EventArgs e)
        {
            IGSPView LView;
            IGSPView LView_CLLB;
            // GetCLView configures and loads FExcelExportModule before its CL_CLZD table is handed
            // to the dialog.
            this.GetCLView(out LView_CLLB, out LView);

            // The dialog gets the current category id, the org id and both CL_CLZD tables. On
            // true, both models log their commands and szjbZT marks the export model for saving.
            if (GEPSSetCLXEJBForm.Execute(this.dsLB.GetAsInteger("CLLBID"), this.ModuleContext.OrgID ,this.BizModel.TableByName("CL_CLZD", ""),FExcelExportModule.TableByName("CL_CLZD","")))
            {
                this.BizModel.LogCommand();
                FExcelExportModule.LogCommand();
                szjbZT = true;
            }
        }
        #endregion

        #region Action AND Event

        private void dsLB_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // Does nothing until the record grid is active.
            if (!ggData.Active) return;
            GEPSClientUtils.BeginWait();
            try
            {
                // The first change only activates smModule. Later changes rebuild it, and
                // gspdbParam1 (CLLBID = @dsLB.CLLBID) makes that rebuild load the new category.
                if (!smModule.Actived)
                    smModule.Active();
                else
                {
                    // Triggers are detached before the rebuild and reattached after tblData is
                    // active, so the rebuild does not fire them and they are never attached twice.
                    OnDetachTriggers();
                    smModule.Rebuild();
                    if (!tblData.Actived)
                        tblData.Active();
                    TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, this.afterInsertDataCLJXZD, true, true);
                    TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, this.afterMasterTableInsertCLJXZD, true, true);
                    if (NeedGJKM)
                    {
                        _GJExtension.OnLB_RecordChange();
                    }
                }
               
            }
            finally
            {
                // In finally so the wait cursor always ends, even if the rebuild throws.
                GEPSClientUtils.EndWait();
            }
        }

        protected override void OnDetachTriggers()
        {
            // Detaches the same two handlers that dsLB_RecordChanged attaches.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblData, this.afterInsertDataCLJXZD, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblData, this.afterMasterTableInsertCLJXZD, true);
 	        base.OnDetachTriggers();
        }

        private void dsLB_RecordChanging(object sender, RecordChangingEventArgs e)
        {
            // The category change is vetoed when the save prompt is cancelled or the save fails.
            e.AllowChange = this.ConfirmSave();
        }

        protected override string GetCaptionFix()
        {
            return "材料";
        }

        /// <summary>
        ///  绑定子表的CLID隔离键
        /// </summary>
        protected override string GetFlowRecordKeyFieldName()
        {
            return "CLID";
        }

        protected override Control GetPageNavParent()
        {
            return this.panel3;
        }

        protected override void OnInit()
        {
            base.OnInit();
            mdlRefInfo.Active();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            
            // Creates the export sub model, its database and its command log. Targeting the log at
            // the export model lets CanSave see edits made through the limit-level dialog.
            FExcelExportModule = new GEPSSubModel();
            FExcelExportDatabase = new GSPDatabase();
            FExcelExportModule = new GEPSSubModel();
            FExcelLog = new GSPDBStreamCommandLog();

            FExcelLog.TargetModel = FExcelExportModule;
        }

        protected void SetCLLBCursor(int ACLLBID)
        {
            dsLB.CurrentRecord = tblLB.Locate("CLLBID", ACLLBID);
        }
        #endregion

        #region Excel操作

        /// <summary>
        /// 导入Excel
        /// </summary>  
        private void acImportExcel_Executing(object sender, EventArgs e)
        {
            //在导入前检查是否已经确认保存，如果没有则需要提示
            if (!ConfirmSave())
                return;
            this.DoImportExcel();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void acExportExcel_Executing(object sender, EventArgs e)
        {
            this.DoExportExcel();
        }

        private void ImportRefreshModule()
        {
            // Import mode stays on for this one refresh only; finally turns it off even if the
            // refresh throws.
            GEPSDBUtils.AddFilterParameter(this.smModule, "IsImport", "true", GEPDataType.gdtBoolean, true);
            try
            {
                this.DoRefresh();
            }
            finally
            {
                GEPSDBUtils.AddFilterParameter(smModule, "IsImport", "false", GEPDataType.gdtBoolean, true);
            }
        }

        /// <summary>
        /// 执行导入Excel
        /// </summary>
        protected override void DoImportExcel()
        {
            try
            {
                string LFileName;
                // Returns when the file dialog is cancelled or gives an empty path.
                if (!Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.SelectImportExcelFile(out LFileName) || string.IsNullOrEmpty(LFileName)) return; // 获得要导入的文件路径

                // The model is reloaded in import mode before the import writes into it.
                this.ImportRefreshModule();
                IGSPModel LModel = this.BizModel.ModelIntf;
                IGSPView LLBView = LModel.TableByName("CL_CLLBZD", "") as IGSPView;
                IGSPView LCLView = LModel.TableByName("CL_CLZD", "") as IGSPView;
                // Categories and records are written into the business model's CL_CLLBZD and
                // CL_CLZD views. On success the change is logged and flagged so Cancel reloads; on
                // failure the commands are discarded and the data refreshed.
                if (GEPSLBExcelImport.Execute<GEPSCLZDExcelImport>(LModel, this.BizModel.ModelIntf, LLBView, LCLView, GEPSLBExcelImportOption.eiCL, LFileName))
                {
                    this._isImportFromExcel = true;
                    this.BizModel.LogCommand();                    
                }
                else
                {
                    this.BizModel.DiscardCommand();
                    this.DoRefresh();
                }
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// 执行导出Excel
        /// </summary>
        protected override void DoExportExcel()
        {
            IGSPView LView;
            IGSPView LView_CLLB;
            this.GetCLView(out LView_CLLB, out LView);
            // The exporter receives the category view and the record view, both sorted by BM.
            GEPSCLZDExcelExporter.Execute(LView_CLLB, LView);
        }

        private void GetCLView(out IGSPView ALBView, out IGSPView ACLView)
        {
            // Runs on every call: the module code, the persisted id and the single-quoted
            // EntOutlineCode parameter are set each time. The first call activates the database;
            // later calls rebuild the model.
            FExcelExportModule.ModuleCode = base.ModuleCode;
            FExcelExportModule.PersistentValue = this.ModuleSubModelID("ExcelExport");
            GEPSDBUtils.AddFilterParameter(FExcelExportModule, "EntOutlineCode",
    GrandStrUtils.QuotedStr(this.ModuleContext.EntOutlineCode, '\''), GEPDataType.gdtString, true);
            FExcelExportDatabase.DatabaseName = "Business";
            FExcelExportDatabase.Model = FExcelExportModule;

            if (FExcelExportDatabase.Actived)
                FExcelExportModule.Rebuild();
            else
                FExcelExportDatabase.Active();
            // Static views, each sorted by BM, are built from the loaded tables.
            ALBView = FExcelExportDatabase.TableByName("CL_CLLBZD").CreateStaticView("", null);
            ALBView.Sort("BM");
            ACLView = FExcelExportDatabase.TableByName("CL_CLZD").CreateStaticView("", null);
            ACLView.Sort("BM");

        }

        private void gepsSearchControl1_SearchControlBtnClicked(object sender, Braletor.GEPS.Controls.SearchEventArgs e)
        {
            string filter = e.Filter;
            bool b = false;
            // The category filter is built from the search text matched against MC, with CLLBID
            // and CLLBPID given as the id and parent fields; Rebuild applies it.
            vpiLB.Filter = GEPSSearchFunction.SearchWhere(filter, "MC", tblLB,  "CLLBID", "CLLBPID", ref b);
            Rebuild();
        }
        #endregion
        protected override Braletor.GEPS.Data.IGEPSArguments OnSave(Braletor.GEPS.Data.GEPSArguments arguments)
        {
            // The base save runs first. When szjbZT is set, the export model's save result
            // replaces it, then its log is cleared and the flag reset.
            IGEPSArguments result = base.OnSave(arguments);
            if (szjbZT)//保存限额级别
            {
                result = FExcelExportModule.Save(dataStateModule, arguments);
                this.FExcelLog.CommandLog.Clear();
                szjbZT = false;
            }

            if (NeedGJKM)
            {
                // The new save point makes HasDataChanged report no category change and makes
                // OnCancel's undo stop at this state.
                this.clCLLBCommand.CommandLog.MakeSavePoint();
            }
            return result;
        }

        protected override bool CanSave()
        {
            // && binds tighter than ||: saving is possible if the base allows it, or if the export
            // model exists, is active and has a dirty log.
            bool result = base.CanSave()||this.FExcelExportModule != null && this.FExcelExportModule.Actived && this.FExcelLog.CommandLog.IsDirty;
            return result;
        }

        private void HandleMoveLB(IGSPRecordList records, object para)
        {
            // The first selected row is the target category. After BCBM and BZJGID are set,
            // UpdateRecord copies the target's CLLBID into the current record.
            IGSPRecord toRecord = records[0];
            IGSPRecord currRecord = dsData.CurrentRecord;

            dsData.CurrentRecord.SetAsString("BCBM", "未定义");
            dsData.CurrentRecord.SetAsInteger("BZJGID", this.ModuleContext.OrgID);
            GEPSClientUtils.UpdateRecord( toRecord, dsData.CurrentRecord, "CLLBID");

            LogCommand();

            // currRecord already carries the new CLLBID, so the tree moves to the target category,
            // and the record is then reselected in the view filtered by it.
            dsLB.CurrentRecord = tblLB.Locate("CLLBID", currRecord.GetAsInteger("CLLBID"));
            dsData.CurrentRecord = currRecord;
        }

        protected override void DoMoveLB()
        {
            //弹出选择类别

            //调整类别
            IXMLNode lNode = XMLUtils.XMLStringToNode("<Editor Code=\"EDITOR.CLLB.SINGLECHECK\">\r\n </Editor>\r\n ");
            // EditRecord is set through a GEPSModifyFieldEditor cast, so the editor for this code
            // is expected to be of that type.
            using (GEPSEditor ed = GEPSEditor.CreateEditor(this.Module, this, lNode, this.vwData.ViewIntf as IGSPView))
            {
                ed.OnHandleSelectedRecords = this.HandleMoveLB;
                ed.Caption = "移动到新类别";
                (ed as GEPSModifyFieldEditor).EditRecord = dsData.CurrentRecord;
                ed.Activate();
            }
  
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override GSPModelProvider EditModel
        {
            get
            {
                // While the category tree is in edit mode, edits go to the category sub model;
                // otherwise they go to the business model.
                if (ggLB.EditorMode)
                    return smCLLBModule;
                return BizModel;
            }

        }

        /// <summary>
        /// 获得当前材料的类别ID
        /// </summary>
        private int GetCurrentCLLBID()
        {
            // Gives -1 when no category is selected.
            if (this.dsLB.CurrentRecord != null)
                return this.dsLB.CurrentRecord.ID;
            return -1;
        }

        private void acReset_Executing(object sender, EventArgs e)
        {
            // Both reset actions act only with the option on: a record reset logs on the main
            // model, a category reset on the category sub model.
            if (NeedGJKM)
            {
                _GJExtension.Reset_Executing(GetCurrentCLLBID());
                LogCommand();
            }
        }

        private void acResetLB_Executing(object sender, EventArgs e)
        {
            if (NeedGJKM)
            {
                _GJExtension.LBReset_Executing(GetCurrentCLLBID());
                smCLLBModule.LogCommand();
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Binds smCLLBModule to the Business database; tblLB reads CL_CLLBZD through it.
        /// </summary>
        protected internal Braletor.GSP.WinForm.GSPDatabase dbCLLBModule;
        protected internal Braletor.GEPS.Data.GEPSSubModel smCLLBModule;
        protected internal Braletor.GEPS.Controls.GEPSGrid ggHSDW;
        protected internal Braletor.GSP.WinForm.GSPView vwHSDW;
        protected internal Braletor.GSP.WinForm.GSPTable tblHSDW;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsHSDW;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiHSDW;
        protected internal Braletor.GEPS.Data.GEPSModel mdlLinkedFilter;
        protected internal Braletor.GEPS.Data.GEPSModel mdlRefInfo;
        protected Braletor.GEPS.Controls.GEPSToolBar c1ToolBar5;
        private C1.Win.C1Command.C1CommandLink commandLinkAddConvertUnit;
        private C1.Win.C1Command.C1CommandLink commandLinkSelectConvertUnit;
        protected C1.Win.C1Command.C1CommandLink clCommandLinkDeleteHSDW;
        private C1.Win.C1Command.C1Command c1CommandNewHSDW;
        private C1.Win.C1Command.C1Command c1CommandSelectHSDW;
        private C1.Win.C1Command.C1Command clCommandDeleteHSDW;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acNewHSDW;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectHSDW;
        private Braletor.GSP.WinForm.Actions.GSPDeleteAction acDeleteHSDW;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem3;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem4;
        private C1.Win.C1Command.C1CommandLink clCommandLinkSetXEJB;
        private C1.Win.C1Command.C1Command clCommandSetXEJB;
        private Braletor.GSP.WinForm.Actions.GSPAction acSetXEJB;
        private Braletor.GSP.WinForm.GSPDBParam gspdbParam1;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem5;
        private Braletor.GEPS.Controls.GEPSSearchControl gepsSearchControlLB;
        private Braletor.GEPS.Controls.GEPSSearchControl gepsSearchControl1;
        /// <summary>
        /// Command log for smCLLBModule, used for the save point, the undo and change detection.
        /// </summary>
        protected internal Braletor.GSP.WinForm.GSPDBStreamCommandLog clCLLBCommand;
        private C1.Win.C1Command.C1Command clReSetZD;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1Command clReSetLB;
        private Braletor.GSP.WinForm.Actions.GSPAction acResetLB;
        private Braletor.GSP.WinForm.Actions.GSPAction acReset;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLZDFrame));
            this.gspdbParam1 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.dbCLLBModule = new Braletor.GSP.WinForm.GSPDatabase();
            this.smCLLBModule = new Braletor.GEPS.Data.GEPSSubModel();
            this.ggHSDW = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsHSDW = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiHSDW = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwHSDW = new Braletor.GSP.WinForm.GSPView();
            this.tblHSDW = new Braletor.GSP.WinForm.GSPTable();
            this.mdlLinkedFilter = new Braletor.GEPS.Data.GEPSModel();
            this.mdlRefInfo = new Braletor.GEPS.Data.GEPSModel();
            this.c1ToolBar5 = new Braletor.GEPS.Controls.GEPSToolBar();
            this.commandLinkAddConvertUnit = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewHSDW = new C1.Win.C1Command.C1Command();
            this.commandLinkSelectConvertUnit = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectHSDW = new C1.Win.C1Command.C1Command();
            this.clCommandLinkDeleteHSDW = new C1.Win.C1Command.C1CommandLink();
            this.clCommandDeleteHSDW = new C1.Win.C1Command.C1Command();
            this.acNewHSDW = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acSelectHSDW = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDeleteHSDW = new Braletor.GSP.WinForm.Actions.GSPDeleteAction();
            this.gspFieldValueItem3 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gspFieldValueItem4 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.clCommandLinkSetXEJB = new C1.Win.C1Command.C1CommandLink();
            this.clCommandSetXEJB = new C1.Win.C1Command.C1Command();
            this.acSetXEJB = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.gspFieldValueItem5 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gepsSearchControlLB = new Braletor.GEPS.Controls.GEPSSearchControl();
            this.gepsSearchControl1 = new Braletor.GEPS.Controls.GEPSSearchControl();
            this.clCLLBCommand = new Braletor.GSP.WinForm.GSPDBStreamCommandLog();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.clReSetZD = new C1.Win.C1Command.C1Command();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.clReSetLB = new C1.Win.C1Command.C1Command();
            this.acResetLB = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acReset = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.dkCLZD)).BeginInit();
            this.dkCLZD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LBToolBarDock)).BeginInit();
            this.LBToolBarDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // dkCLZD
            // 
            this.dkCLZD.Size = new System.Drawing.Size(687, 48);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.Border.BottomEdge = false;
            this.c1ToolBar1.Border.LeftEdge = false;
            this.c1ToolBar1.Border.RightEdge = false;
            this.c1ToolBar1.Border.TopEdge = false;
            this.c1ToolBar1.Border.Width = 0;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.commandLinkExpandAll,
            this.commandLinkCollapseAll,
            this.c1CommandLink3});
            this.c1ToolBar1.Size = new System.Drawing.Size(286, 24);
            // 
            // c1ToolBar2
            // 
            this.c1ToolBar2.Border.BottomEdge = false;
            this.c1ToolBar2.Border.LeftEdge = false;
            this.c1ToolBar2.Border.RightEdge = false;
            this.c1ToolBar2.Border.TopEdge = false;
            this.c1ToolBar2.Border.Width = 0;
            this.c1ToolBar2.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.commandLinkLocateCL,
            this.tbnSave,
            this.clCommandLinkSetXEJB,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.c1ToolBar2.Size = new System.Drawing.Size(704, 24);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gepsSearchControlLB);
            this.panel1.Size = new System.Drawing.Size(301, 413);
            this.panel1.Controls.SetChildIndex(this.LBToolBarDock, 0);
            this.panel1.Controls.SetChildIndex(this.gepsSearchControlLB, 0);
            this.panel1.Controls.SetChildIndex(this.ggLB, 0);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(301, 48);
            this.splitterControl1.Size = new System.Drawing.Size(5, 413);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(306, 48);
            this.panel2.Size = new System.Drawing.Size(687, 413);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ggHSDW);
            this.panel4.Controls.Add(this.c1ToolBar5);
            this.panel4.Location = new System.Drawing.Point(0, 260);
            this.panel4.Size = new System.Drawing.Size(687, 153);
            // 
            // splitterControl2
            // 
            this.splitterControl2.Location = new System.Drawing.Point(0, 255);
            this.splitterControl2.Size = new System.Drawing.Size(687, 5);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(0, 48);
            this.panel3.Size = new System.Drawing.Size(687, 207);
            // 
            // ggLB
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggLB, this.c1pmCLJXZDBaseLB);
            this.ggLB.Location = new System.Drawing.Point(0, 32);
            this.ggLB.Size = new System.Drawing.Size(301, 356);
            // 
            // ggData
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmCLJXZDBaseData);
            this.ggData.Size = new System.Drawing.Size(687, 207);
            // 
            // dsLB
            // 
            this.dsLB.RecordChanging += new Braletor.GSP.WinForm.RecordChangingEventHandler(this.dsLB_RecordChanging);
            this.dsLB.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsLB_RecordChanged);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.commandExpandAll, this.acExpandAll);
            this.commandExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("commandExpandAll.Image")));
            this.alModule.SetAction(this.commandCollapseAll, this.acCollapseAll);
            this.commandCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("commandCollapseAll.Image")));
            // 
            // tblLB
            // 
            this.tblLB.Database = this.dbCLLBModule;
            this.tblLB.TableName = "CL_CLLBZD";
            // 
            // vwData
            // 
            this.vwData.Filter = "(CLLBID=@dsLB.CLLBID) or IsChildRecord(~CLLBID.CLLBPID, @dsLB.CLLBID)";
            // 
            // tblData
            // 
            this.tblData.TableName = "CL_CLZD";
            this.alModule.SetAction(this.commandFocus, this.acFocus);
            this.commandFocus.Image = ((System.Drawing.Image)(resources.GetObject("commandFocus.Image")));
            this.alModule.SetAction(this.commandAdd, this.acNew);
            this.commandAdd.Image = ((System.Drawing.Image)(resources.GetObject("commandAdd.Image")));
            this.alModule.SetAction(this.commandInsert, this.acInsert);
            this.commandInsert.Image = ((System.Drawing.Image)(resources.GetObject("commandInsert.Image")));
            this.alModule.SetAction(this.commandDelete, this.acDelete);
            this.commandDelete.Image = ((System.Drawing.Image)(resources.GetObject("commandDelete.Image")));
            // 
            // commandLinkLocateCL
            // 
            this.commandLinkLocateCL.SortOrder = 2;
            // 
            // c1ToolBar4
            // 
            this.c1ToolBar4.Border.BottomEdge = false;
            this.c1ToolBar4.Border.LeftEdge = false;
            this.c1ToolBar4.Border.RightEdge = false;
            this.c1ToolBar4.Border.TopEdge = false;
            this.c1ToolBar4.Border.Width = 0;
            this.c1ToolBar4.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.commandLinkAddCL,
            this.commandLinkInsertCL,
            this.commandLinkDeleteCL,
            this.commandLinkSetSJLY,
            this.c1CommandLink1});
            this.c1ToolBar4.Size = new System.Drawing.Size(477, 24);
            this.alModule.SetAction(this.commandSetSJLY, this.acSetSJLY);
            this.commandSetSJLY.Image = ((System.Drawing.Image)(resources.GetObject("commandSetSJLY.Image")));
            this.acNew.FieldValues.Add(this.gspFieldValueItem3);
            this.acInsert.FieldValues.Add(this.gspFieldValueItem4);
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "CLID";
            this.gspFieldValueItem1.FieldVal = "@dsData.CLID";
            this.acPaste.FieldValues.Add(this.gspFieldValueItem5);
            this.alModule.SetAction(this.commandCopy, this.acCopy);
            this.commandCopy.Image = ((System.Drawing.Image)(resources.GetObject("commandCopy.Image")));
            this.alModule.SetAction(this.commandCut, this.acCut);
            this.commandCut.Image = ((System.Drawing.Image)(resources.GetObject("commandCut.Image")));
            this.alModule.SetAction(this.commandPaste, this.acPaste);
            this.commandPaste.Image = ((System.Drawing.Image)(resources.GetObject("commandPaste.Image")));
            this.alModule.SetAction(this.commandMoveLB, this.acMoveLB);
            this.acExportExcel.Executing += new System.EventHandler(this.acExportExcel_Executing);
            this.acImportExcel.Executing += new System.EventHandler(this.acImportExcel_Executing);
            this.alModule.SetAction(this.commandExportExcel, this.acExportExcel);
            this.commandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("commandExportExcel.Image")));
            this.alModule.SetAction(this.commandImportExcel, this.acImportExcel);
            this.commandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("commandImportExcel.Image")));
            // 
            // c1pmCLJXZDBaseData
            // 
            this.c1pmCLJXZDBaseData.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave});
            // 
            // LBToolBarDock
            // 
            this.LBToolBarDock.AllowFloat = true;
            this.LBToolBarDock.Size = new System.Drawing.Size(301, 32);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlow,
            this.c1CommandLinkExportAll});
            this.tbModule.Size = new System.Drawing.Size(161, 24);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.commandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.commandCollapseAll);
            this.c1CommandHolder1.Commands.Add(this.commandFocus);
            this.c1CommandHolder1.Commands.Add(this.commandAdd);
            this.c1CommandHolder1.Commands.Add(this.commandInsert);
            this.c1CommandHolder1.Commands.Add(this.commandDelete);
            this.c1CommandHolder1.Commands.Add(this.commandSetSJLY);
            this.c1CommandHolder1.Commands.Add(this.commandDeleteHSDW);
            this.c1CommandHolder1.Commands.Add(this.commandSelectHSDW);
            this.c1CommandHolder1.Commands.Add(this.commandAddHSDW);
            this.c1CommandHolder1.Commands.Add(this.commandCopy);
            this.c1CommandHolder1.Commands.Add(this.commandCut);
            this.c1CommandHolder1.Commands.Add(this.commandPaste);
            this.c1CommandHolder1.Commands.Add(this.commandMoveLB);
            this.c1CommandHolder1.Commands.Add(this.commandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.commandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmCLJXZDBaseData);
            this.c1CommandHolder1.Commands.Add(this.c1pmCLJXZDBaseLB);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewHSDW);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSelectHSDW);
            this.c1CommandHolder1.Commands.Add(this.clCommandDeleteHSDW);
            this.c1CommandHolder1.Commands.Add(this.clCommandSetXEJB);
            this.c1CommandHolder1.Commands.Add(this.clReSetZD);
            this.c1CommandHolder1.Commands.Add(this.clReSetLB);
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 3;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 5;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 6;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 7;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 9;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 10;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 8;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(993, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acNewHSDW);
            this.alModule.Actions.Add(this.acSelectHSDW);
            this.alModule.Actions.Add(this.acDeleteHSDW);
            this.alModule.Actions.Add(this.acSetXEJB);
            this.alModule.Actions.Add(this.acResetLB);
            this.alModule.Actions.Add(this.acReset);
            // 
            // smModule
            // 
            this.smModule.Parameters.Add(this.gspdbParam1);
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // gspdbParam1
            // 
            this.gspdbParam1.Code = "CLLBID";
            this.gspdbParam1.GEPDataType = Braletor.GSP.Core.GEPDataType.gdtInteger;
            this.gspdbParam1.Name = "gspdbParam1";
            this.gspdbParam1.Owner = this;
            this.gspdbParam1.Value = "@dsLB.CLLBID";
            // 
            // dbCLLBModule
            // 
            this.dbCLLBModule.DatabaseName = "Business";
            this.dbCLLBModule.Model = this.smCLLBModule;
            this.dbCLLBModule.Name = "dbModule";
            this.dbCLLBModule.Owner = this;
            // 
            // smCLLBModule
            // 
            this.smCLLBModule.ModuleCode = null;
            this.smCLLBModule.Name = "smLB";
            this.smCLLBModule.Owner = this;
            this.smCLLBModule.PersistentValue = "CLLBData.sml";
            // 
            // ggHSDW
            // 
            this.ggHSDW.ConfigPath = null;
            this.ggHSDW.DataSource = this.dsHSDW;
            this.ggHSDW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggHSDW.EnableExpr = null;
            this.ggHSDW.ExtendObject = null;
            this.ggHSDW.GridName = null;
            this.ggHSDW.imageList = null;
            this.ggHSDW.InLoadRowState = false;
            this.ggHSDW.Location = new System.Drawing.Point(0, 24);
            this.ggHSDW.Name = "ggHSDW";
            this.ggHSDW.Owner = this;
            this.ggHSDW.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psByFile;
            this.ggHSDW.PersistentValue = "DataHS.GSF";
            this.ggHSDW.ReadonlyExpr = null;
            this.ggHSDW.Size = new System.Drawing.Size(687, 129);
            this.ggHSDW.TabIndex = 1;
            this.ggHSDW.Text = "换算单位列表";
            this.ggHSDW.VisibleExpr = null;
            // 
            // dsHSDW
            // 
            this.dsHSDW.Name = "dsLB";
            this.dsHSDW.Owner = this;
            this.dsHSDW.ViewProviders.Insert(0, this.vpiHSDW);
            // 
            // vpiHSDW
            // 
            this.vpiHSDW.Filter = "";
            this.vpiHSDW.ForeignKeyFieldName = "";
            this.vpiHSDW.MasterPrimaryKeyFieldName = "";
            this.vpiHSDW.Name = "vpiHSDW";
            this.vpiHSDW.Owner = this.dsHSDW.ViewProviders;
            this.vpiHSDW.ParentKeyFieldName = "";
            this.vpiHSDW.PrimaryKeyFieldName = "";
            this.vpiHSDW.ViewProvider = this.vwHSDW;
            // 
            // vwHSDW
            // 
            this.vwHSDW.Filter = "(CLID=@dsData.CLID)";
            this.vwHSDW.Name = "vwHSDW";
            this.vwHSDW.Owner = this;
            this.vwHSDW.Table = this.tblHSDW;
            // 
            // tblHSDW
            // 
            this.tblHSDW.Database = this.dbModule;
            this.tblHSDW.Name = "tblHSDW";
            this.tblHSDW.Owner = this;
            this.tblHSDW.TableName = "CL_DWHSZD";
            // 
            // mdlLinkedFilter
            // 
            this.mdlLinkedFilter.AllowLogCommand = false;
            this.mdlLinkedFilter.ConfigPath = null;
            this.mdlLinkedFilter.Name = "mdlLinkedFilter";
            this.mdlLinkedFilter.Owner = this;
            this.mdlLinkedFilter.PersistentValue = "LinkedFilter.GSP";
            // 
            // mdlRefInfo
            // 
            this.mdlRefInfo.AllowLogCommand = false;
            this.mdlRefInfo.ConfigPath = null;
            this.mdlRefInfo.Name = "mdlRefInfo";
            this.mdlRefInfo.Owner = this;
            this.mdlRefInfo.PersistentValue = "RefInfoFilter.GSP";
            // 
            // c1ToolBar5
            // 
            this.c1ToolBar5.AccessibleName = "Tool Bar";
            this.c1ToolBar5.AutoSize = false;
            this.c1ToolBar5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("c1ToolBar5.BackgroundImage")));
            this.c1ToolBar5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.c1ToolBar5.Border.BottomEdge = false;
            this.c1ToolBar5.Border.LeftEdge = false;
            this.c1ToolBar5.Border.RightEdge = false;
            this.c1ToolBar5.Border.TopEdge = false;
            this.c1ToolBar5.Border.Width = 0;
            this.c1ToolBar5.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.c1ToolBar5.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar5.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.commandLinkAddConvertUnit,
            this.commandLinkSelectConvertUnit,
            this.clCommandLinkDeleteHSDW});
            this.c1ToolBar5.Dock = System.Windows.Forms.DockStyle.Top;
            this.c1ToolBar5.Location = new System.Drawing.Point(0, 0);
            this.c1ToolBar5.Margin = new System.Windows.Forms.Padding(0);
            this.c1ToolBar5.Movable = false;
            this.c1ToolBar5.Name = "c1ToolBar5";
            this.c1ToolBar5.Size = new System.Drawing.Size(687, 24);
            this.c1ToolBar5.Text = "c1ToolBar5";
            this.c1ToolBar5.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.c1ToolBar5.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Black;
            // 
            // commandLinkAddConvertUnit
            // 
            this.commandLinkAddConvertUnit.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.commandLinkAddConvertUnit.Command = this.c1CommandNewHSDW;
            this.commandLinkAddConvertUnit.OwnerDraw = true;
            // 
            // c1CommandNewHSDW
            // 
            this.alModule.SetAction(this.c1CommandNewHSDW, this.acNewHSDW);
            this.c1CommandNewHSDW.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewHSDW.Image")));
            this.c1CommandNewHSDW.Name = "c1CommandNewHSDW";
            this.c1CommandNewHSDW.Text = "增加换算单位";
            // 
            // commandLinkSelectConvertUnit
            // 
            this.commandLinkSelectConvertUnit.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.commandLinkSelectConvertUnit.Command = this.c1CommandSelectHSDW;
            this.commandLinkSelectConvertUnit.OwnerDraw = true;
            this.commandLinkSelectConvertUnit.SortOrder = 1;
            // 
            // c1CommandSelectHSDW
            // 
            this.alModule.SetAction(this.c1CommandSelectHSDW, this.acSelectHSDW);
            this.c1CommandSelectHSDW.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectHSDW.Image")));
            this.c1CommandSelectHSDW.Name = "c1CommandSelectHSDW";
            this.c1CommandSelectHSDW.Text = "选择换算单位";
            // 
            // clCommandLinkDeleteHSDW
            // 
            this.clCommandLinkDeleteHSDW.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.clCommandLinkDeleteHSDW.Command = this.clCommandDeleteHSDW;
            this.clCommandLinkDeleteHSDW.OwnerDraw = true;
            this.clCommandLinkDeleteHSDW.SortOrder = 2;
            // 
            // clCommandDeleteHSDW
            // 
            this.alModule.SetAction(this.clCommandDeleteHSDW, this.acDeleteHSDW);
            this.clCommandDeleteHSDW.Image = ((System.Drawing.Image)(resources.GetObject("clCommandDeleteHSDW.Image")));
            this.clCommandDeleteHSDW.Name = "clCommandDeleteHSDW";
            this.clCommandDeleteHSDW.Text = "删除换算单位";
            // 
            // acNewHSDW
            // 
            this.acNewHSDW.DataSource = this.dsHSDW;
            this.acNewHSDW.EnableExpr = "(not IsNull(@dsData)) and (@dsModule.canModify) and @dsModule.CreateBySelf";
            this.acNewHSDW.FieldValues.Add(this.gspFieldValueItem1);
            this.acNewHSDW.Image = ((System.Drawing.Image)(resources.GetObject("acNewHSDW.Image")));
            this.acNewHSDW.ImageIndex = 6;
            this.acNewHSDW.Name = "acNewHSDW";
            this.acNewHSDW.OrderFieldName = null;
            this.acNewHSDW.Owner = this;
            this.acNewHSDW.Text = "增加换算单位";
            this.acNewHSDW.ViewProvider = this.vwHSDW;
            this.acNewHSDW.VisibleExpr = null;
            // 
            // acSelectHSDW
            // 
            this.acSelectHSDW.EnableExpr = "(not IsNull(@dsData)) and (@dsModule.canModify) and @dsModule.CreateBySelf";
            this.acSelectHSDW.Image = ((System.Drawing.Image)(resources.GetObject("acSelectHSDW.Image")));
            this.acSelectHSDW.ImageIndex = 20;
            this.acSelectHSDW.Name = "acSelectHSDW";
            this.acSelectHSDW.Owner = this;
            this.acSelectHSDW.Text = "选择换算单位";
            this.acSelectHSDW.VisibleExpr = null;
            this.acSelectHSDW.Executing += new System.EventHandler(this.acSelectHSDW_Executing);
            // 
            // acDeleteHSDW
            // 
            this.acDeleteHSDW.ConfirmMsg = "确实要删除选中的记录吗?";
            this.acDeleteHSDW.DataSource = this.dsHSDW;
            this.acDeleteHSDW.EnableExpr = "@dsModule.canModify and @dsModule.CreateBySelf";
            this.acDeleteHSDW.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteHSDW.Image")));
            this.acDeleteHSDW.ImageIndex = 7;
            this.acDeleteHSDW.Name = "acDeleteHSDW";
            this.acDeleteHSDW.Owner = this;
            this.acDeleteHSDW.Text = "删除换算单位";
            this.acDeleteHSDW.VisibleExpr = null;
            // 
            // gspFieldValueItem3
            // 
            this.gspFieldValueItem3.FieldName = "CLLBID";
            this.gspFieldValueItem3.FieldVal = "@dsLB.CLLBID";
            // 
            // gspFieldValueItem4
            // 
            this.gspFieldValueItem4.FieldName = "CLLBID";
            this.gspFieldValueItem4.FieldVal = "@dsLB.CLLBID";
            // 
            // clCommandLinkSetXEJB
            // 
            this.clCommandLinkSetXEJB.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.clCommandLinkSetXEJB.Command = this.clCommandSetXEJB;
            this.clCommandLinkSetXEJB.SortOrder = 4;
            // 
            // clCommandSetXEJB
            // 
            this.alModule.SetAction(this.clCommandSetXEJB, this.acSetXEJB);
            this.clCommandSetXEJB.Image = ((System.Drawing.Image)(resources.GetObject("clCommandSetXEJB.Image")));
            this.clCommandSetXEJB.Name = "clCommandSetXEJB";
            this.clCommandSetXEJB.Text = "设置限额级别";
            // 
            // acSetXEJB
            // 
            this.acSetXEJB.EnableExpr = "(not IsNull(@dsData)) and (@dsModule.canModify) and @dsModule.CreateBySelf";
            this.acSetXEJB.Image = ((System.Drawing.Image)(resources.GetObject("acSetXEJB.Image")));
            this.acSetXEJB.ImageIndex = 8;
            this.acSetXEJB.Name = "acSetXEJB";
            this.acSetXEJB.Owner = this;
            this.acSetXEJB.Text = "设置限额级别";
            this.acSetXEJB.VisibleExpr = null;
            this.acSetXEJB.Executing += new System.EventHandler(this.acSetXEJB_Executing);
            // 
            // gspFieldValueItem5
            // 
            this.gspFieldValueItem5.FieldName = "CLLBID";
            this.gspFieldValueItem5.FieldVal = "@dsLB.CLLBID";
            // 
            // gepsSearchControlLB
            // 
            this.gepsSearchControlLB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gepsSearchControlLB.Location = new System.Drawing.Point(0, 388);
            this.gepsSearchControlLB.Name = "gepsSearchControlLB";
            this.gepsSearchControlLB.Owner = this;
            this.gepsSearchControlLB.Size = new System.Drawing.Size(301, 25);
            this.gepsSearchControlLB.TabIndex = 2;
            this.gepsSearchControlLB.SearchControlBtnClicked += new Braletor.GEPS.Controls.ControlSearchHandle(this.gepsSearchControl1_SearchControlBtnClicked);
            // 
            // gepsSearchControl1
            // 
            this.gepsSearchControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gepsSearchControl1.Location = new System.Drawing.Point(0, 388);
            this.gepsSearchControl1.Name = "gepsSearchControl1";
            this.gepsSearchControl1.Owner = null;
            this.gepsSearchControl1.Size = new System.Drawing.Size(241, 25);
            this.gepsSearchControl1.TabIndex = 2;
            // 
            // clCLLBCommand
            // 
            this.clCLLBCommand.Name = "clModule";
            this.clCLLBCommand.Owner = this;
            this.clCLLBCommand.TargetModel = this.smCLLBModule;
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLink1.Command = this.clReSetZD;
            this.c1CommandLink1.SortOrder = 4;
            // 
            // clReSetZD
            // 
            this.alModule.SetAction(this.clReSetZD, this.acReset);
            this.clReSetZD.Image = ((System.Drawing.Image)(resources.GetObject("clReSetZD.Image")));
            this.clReSetZD.Name = "clReSetZD";
            this.clReSetZD.Text = "恢复材料默认值";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLink2.Command = this.clReSetLB;
            this.c1CommandLink2.SortOrder = 2;
            // 
            // clReSetLB
            // 
            this.alModule.SetAction(this.clReSetLB, this.acResetLB);
            this.clReSetLB.Image = ((System.Drawing.Image)(resources.GetObject("clReSetLB.Image")));
            this.clReSetLB.Name = "clReSetLB";
            this.clReSetLB.Text = "恢复类别默认值";
            // 
            // acResetLB
            // 
            this.acResetLB.EnableExpr = "not @dsModule.EntGroup and @dsModule.HasModifyRight and not IsNull(@dsLB)";
            this.acResetLB.Image = ((System.Drawing.Image)(resources.GetObject("acResetLB.Image")));
            this.acResetLB.ImageIndex = 35;
            this.acResetLB.Name = "acResetLB";
            this.acResetLB.Owner = this;
            this.acResetLB.Text = "恢复类别默认值";
            this.acResetLB.VisibleExpr = "@dsModule.WZZJGJKM_ZY and not @dsModule.EntGroup";
            this.acResetLB.Executing += new System.EventHandler(this.acResetLB_Executing);
            // 
            // acReset
            // 
            this.acReset.EnableExpr = "not @dsModule.EntGroup and @dsModule.HasModifyRight and not IsNull(@dsData)";
            this.acReset.Image = ((System.Drawing.Image)(resources.GetObject("acReset.Image")));
            this.acReset.ImageIndex = 35;
            this.acReset.Name = "acReset";
            this.acReset.Owner = this;
            this.acReset.Text = "恢复材料默认值";
            this.acReset.VisibleExpr = "@dsModule.WZZJGJKM_ZY and not @dsModule.EntGroup";
            this.acReset.Executing += new System.EventHandler(this.acReset_Executing);
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLink3.Command = this.clReSetLB;
            this.c1CommandLink3.SortOrder = 2;
            // 
            // GEPSCLZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLZDFrame";
            this.Size = new System.Drawing.Size(993, 461);
            ((System.ComponentModel.ISupportInitialize)(this.dkCLZD)).EndInit();
            this.dkCLZD.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LBToolBarDock)).EndInit();
            this.LBToolBarDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
