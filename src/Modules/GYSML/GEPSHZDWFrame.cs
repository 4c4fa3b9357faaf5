/*
 * Lists HZDW records of one type (GYSLX, read from config) for the current organisation, filtered
 * through an organisation tree, and opens in browse mode on a single record when HZDWID is set
 * above 0. OnLoadConfig reads GYSLX and the UniqueRules node. OnInit passes GYSLX to smModule and
 * picks which Excel import action is shown. OnBeforeLoadData adjusts the BrowseMode and
 * RightFilter arguments before the base load. On save, OnBeforeSave runs CheckModelRule and then
 * CheckUniqueRule, which can block the save or attach an existing record to this organisation
 * through an HZDW_LS row. New rows get their HZDW and HZDW_LB records from NewHZDWRecord, and both
 * Excel import paths feed into the same tables.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Helpers;
using System.Data;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using System.Linq;
using System.Windows.Forms;
using C1.C1Excel;
using Braletor.GEPS.Business.Modules.GYSML.GYSMLExcelImport;
using Braletor.GSP.WinForm.Grids;
using Braletor.Common;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Security;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Braletor.GEPS.ServiceAgent;

using Braletor.GEPS.Controls;


namespace Braletor.GEPS.Business.Modules.GYSML
{
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSHZDWFrame")]
    public partial class GEPSHZDWFrame : GEPSFilterListMasterFrame
    {
        /// <summary>
        /// Config node whose children each hold a semicolon-separated list of HZDW field names.
        /// When it is null, ProcessUniqueRule and CheckUniqueRule both return at once and no
        /// uniqueness check is made.
        /// </summary>
        private IXMLNode _UniqueRules;
        /// <summary>
        /// Cache for GetFilterOrgDataTable: it is filled by the first call and not reset anywhere
        /// in this class, so later calls reuse the first result.
        /// </summary>
        private IGSPTable _filterOrgDataTable;

        #region 属性
        /// <summary>
        /// 取当前分供商的ID
        /// </summary>
        public int HZDWID { get; set; }
        /// <summary>
        /// 取当前列表对应的数据源
        /// </summary>
        public GSPDBDataSource ListDataSource
        {
            get
            {
                return this.dsList;
            }
        }
        /// <summary>
        /// 分供商类型：见  ZY_HZDWLBZD.LX的定义
        /// </summary>
        public int GYSLX { get; private set; }
        #endregion

        #region 模块的初始化和构建状态
        public GEPSHZDWFrame()
        {
            InitializeComponent();
        }


        #region 执行完保存操作
        /// <summary>
        /// The base save handling runs first. The refresh action then reloads the list, so the grid
        /// shows the saved state.
        /// </summary>
        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
            this.acRefresh.Execute();
        }
        #endregion

        #region 过滤分供商

        /// <summary>
        /// 取得过滤机构的数据表（过滤机构的数据由上级机构填写）
        /// </summary>
        private IGSPModel GetFilterOrgTreeModule()
        {
            // Builds a temporary sub model from the persistent value, with OrgID, GYSLX and
            // BizType as filter parameters. It is activated inside the using block and its model
            // interface is returned.
            using (GEPSSubModel module = new GEPSSubModel())
            {
                module.PersistentValue = "MODULE.GYSML.GetFilterOrgTree";
                GEPSDBUtils.AddIntegerFilterParameter(module, "OrgID", this.ModuleContext.OrgID, true);
                GEPSDBUtils.AddIntegerFilterParameter(module, "GYSLX", this.GYSLX, true);
                GEPSDBUtils.AddStringFilterParameter(module, "BizType", this.Module.BizType, false, true);

                //取得模块部署的BrowseMode参数（清除第二位）
                IGSPRecord moduleDeploy = GEPSClientRightUtils.RightCalculator().GetModuleDeployRecord(this.ModuleDeployID);
                // The same BrowseMode adjustment as OnBeforeLoadData: the 0x2 bit is cleared. For
                // example, 7 becomes 5, and 5 stays 5.
                int browseMode = moduleDeploy.GetAsInteger("BrowseMode");
                GEPSDBUtils.AddIntegerFilterParameter(module, "BrowseMode",
                    browseMode & ~0x00000002, true);
                module.Active();
                return module.ModelIntf;
            }
        }

        protected override IGSPTable GetFilterOrgDataTable()
        {
            // Later calls return the cached table without running the query again.
            if (_filterOrgDataTable != null)
                return _filterOrgDataTable;

            // Counts rows per (OrgID, OrgPID). The first branch takes each HZDW's BZJGID where the
            // HZDW has no HZDW_LS row of type LX_GYJG. The second branch takes the JGID of each
            // HZDW_LS row of that type. Because it uses union all, an organisation that appears in
            // both branches is counted from both.
            return _filterOrgDataTable = GetFilterOrgTreeModule().ExecuteSQL(
                @"select OrgID, OrgPID,count(OrgID) as CountNum 
FROM 
( 
   select BZJGID as OrgID,~BZJGID.OrgPID 
   FROM HZDW 
   where not HZDW_LS.LSID[(HZDWID=?HZDWID)and(LX=HZDW_LS.LX_GYJG)].Exist 
   union all  
   select JGID as OrgID,~JGID.OrgPID 
   FROM HZDW_LS  
   where LX = HZDW_LS.LX_GYJG 
) name a 
group by OrgID,OrgPID", false);

        }

        protected override string GetOrgTreeFilterExpr()
        {
            // A FilterOrgID of -1 passes every row. Otherwise a row matches when its HZDW's BZJGID
            // is the chosen organisation, or when an HZDW_LS row ties it to that JGID. When
            // FilterOrgID is not positive, IIF substitutes the module's OrgID (for example, 0
            // means "own org"). With FilterIncludeChild, records compiled by or linked to child
            // organisations of FilterOrgID also match.
            return @"(@dsModule.FilterOrgID = -1) or 
(~HZDWID.BZJGID=IIF(@dsModule.FilterOrgID>0, @dsModule.FilterOrgID, @dsModule.OrgID)) or 
(HZDWID in HZDW_LS.HZDWID[(JGID=IIF(@dsModule.FilterOrgID>0, @dsModule.FilterOrgID, @dsModule.OrgID))]) or 
@dsModule.FilterIncludeChild and 
( 
 IsChildRecord(~HZDWID.~BZJGID.OrgPID, @dsModule.FilterOrgID)or 
 (~HZDWID.BZJGID=@dsModule.FilterOrgID)or 
 (HZDWID in HZDW_LS.HZDWID[(IsChildRecord(~JGID.OrgPID, @dsModule.FilterOrgID))]) 
)";
        }
        #endregion 过滤

        /// <summary>
        /// 构建模块的当前状态（影响到打开方式和显示内容）
        /// </summary>
        protected override void BuildModuleState()
        {
            // The base state fields are built first, and GYSLX and PJIsDeployed are then added to
            // them.
            base.BuildModuleState();

            //构建额外的state字段
            AddModuleStateField("GYSLX", this.GYSLX.ToString(), TGSPDataType.dtInteger);

            //评价模块是否发布的模块状态字段
            String pjModuleCode;
            // Maps the four known GYSLX values to their evaluation module codes. Any other type
            // gets an empty code.
            if (this.GYSLX == GEPSModelTypes.ZY_HZDWLBZD_LX_WZ)
                pjModuleCode = "MODULE.CLGYSPJ";
            else if (this.GYSLX == GEPSModelTypes.ZY_HZDWLBZD_LX_SB)
                pjModuleCode = "MODULE.JXGYSPJ";
            else if (this.GYSLX == GEPSModelTypes.ZY_HZDWLBZD_LX_LW)
                pjModuleCode = "MODULE.LWFBSPJ";
            else if (this.GYSLX == GEPSModelTypes.ZY_HZDWLBZD_LX_ZY)
                pjModuleCode = "MODULE.ZYFBSPJ";
            else
                pjModuleCode = "";
            // PJIsDeployed is true only when Locate finds a deployed module whose Code equals the
            // chosen code.
            AddModuleStateField("PJIsDeployed", (GEPSClientRuntime.Session.ModuleDeployTable.Locate("Code", pjModuleCode) != null).ToString(), TGSPDataType.dtBoolean);
        }

        protected override void OnInit()
        {
            base.OnInit();
            #region 设置导入和导出按钮
            // The grid-based import is hidden by default. The five module codes listed below use
            // the file-based acExcelImport, and every other code uses acImportExcel. This list
            // must match the cases in Doimport, which returns false for any other code.
            acImportExcel.Visible = false;
            switch (this.ModuleCode)
            {
                case "MODULE.CLGYSML":
                    acExcelImport.Visible = true;
                    acImportExcel.Visible = false;
                    break;
                case "MODULE.JXGYSML":
                    acExcelImport.Visible = true;
                    acImportExcel.Visible = false;
                    break;
                case "MODULE.LWFBSML":
                    acExcelImport.Visible = true;
                    acImportExcel.Visible = false;
                    break;
                case "MODULE.ZYFBSML":
                    acExcelImport.Visible = true;
                    acImportExcel.Visible = false;
                    break;
                case "MODULE.JZFBSML":
                    acExcelImport.Visible = true;
                    acImportExcel.Visible = false;
                    break;
                default:
                    acExcelImport.Visible = false;
                    acImportExcel.Visible = true;
                    break;
            }
            #endregion

            // Passes GYSLX as an integer filter on smModule, using whatever value OnLoadConfig
            // stored (0 if none was set).
            GEPSDBUtils.AddFilterParameter(this.smModule, "GYSLX", this.GYSLX.ToString(), GEPDataType.Integer, true);
        }

        /// <summary>
        /// 读取配置文件对应的配置
        /// </summary>
        protected override void OnLoadConfig()
        {
            // GYSLX and the uniqueness rules are read after the base config, and both are used
            // later by loading, inserting, saving and importing.
            base.OnLoadConfig();
            //分供商类型
            this.GYSLX = GetConfigEnumVal("GYSLX");
            //取出当前供应商唯一性约束的配置 
            _UniqueRules = GetConfigNode("UniqueRules", false);
        }
        
        protected override void OnBeforeLoadData()
        {
            //取得模块部署的BrowseMode参数（清除第二位）
            IGSPRecord moduleDeploy = GEPSClientRightUtils.RightCalculator().GetModuleDeployRecord(this.ModuleDeployID);
            // Clears the 0x2 bit of the deployed BrowseMode before passing it to smModule. For
            // example, 3 becomes 1.
            int browseMode = moduleDeploy.GetAsInteger("BrowseMode");
            smModule.Arguments.SetValue("BrowseMode", browseMode & ~0x00000002);

            //去掉不允许编辑供应商的过滤
            smModule.Arguments.SetValue("RightFilter",
                GEPSUtils.MergeOrStr(
                   smModule.Arguments.GetValue<string>("RightFilter"),
                  "(HZDWID in #GYDWIDs.HZDWID[])"
                ));
            // The base load runs only after both arguments are changed, so it sees the adjusted
            // BrowseMode and the RightFilter with the extra #GYDWIDs condition ORed in.
            base.OnBeforeLoadData();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            IGSPRecord curRecord = null;
            // In browse mode the frame looks up the row for HZDWID and clears the vpiList filter.
            // When the row is found, it becomes current and the info tab opens. When it is not
            // found, the list tab stays as it is.
            if (IsBrowseMode())
            {
                curRecord = this.tblList.Locate("HZDWID", this.HZDWID);
                vpiList.Filter = null;
            }
            //另外：：处理浏览模式打开多条供应商的时候，只显示其中的第一条；即：浏览模式【打开列表及单据页签】
            if (curRecord != null)
            {
                this.dsList.CurrentRecord = curRecord;
                this.wpWorkSpace.SelectedTab = this.tsInfo;
            }
        }

        protected override void OnBeforeInsertMaster(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // While the model's DoCommandMode is anything other than None, neither the base
            // handler nor the HZDW creation runs, and ACanInsert is left as passed in.
            if (ARecord.Table.Model.DoCommandMode != TGSPDoCommandMode.None)
                return;
            base.OnBeforeInsertMaster(AIndex, ARecord, ref ACanInsert);

            // A list row inserted without an HZDWID gets a fresh HZDW record (plus its HZDW_LB
            // row) from NewHZDWRecord and is linked to it by ID.
            if (ARecord.GetIsNull("HZDWID"))
            {
                IGSPRecord newHzdwRecord = NewHZDWRecord();
                ARecord.SetAsInteger("HZDWID", newHzdwRecord.ID);
            }
        }



        /// <summary>
        /// 设备定位到对应的分供商行
        /// </summary>
        /// <param name="AHZDWID"></param>
        protected virtual void FocusHZDWRecord(int AHZDWID)
        {
            // Zero and negative IDs are ignored.
            if (AHZDWID <= 0)
                return;
            // The list row is looked up before the filter change. The -1 passed next is the
            // FilterOrgID value that GetOrgTreeFilterExpr treats as "all rows".
            IGSPRecord hzdwListRecord = this.tblList.Locate("HZDWID", AHZDWID);
            //随时开启过滤缺陷，本机构新增不能在含本级的筛选条件下进行新增。
            this.ChangeFilterOrgCurNode(-1);
            this.dsList.CurrentRecord = hzdwListRecord;
        }

        /// <summary>
        /// 从服务端同步供应商到本地模型
        /// </summary>
        /// <param name="AHZDWID"></param>
        private void SyncGYS(int AHZDWID)
        {
            // The arguments ask the server for just this HZDWID, with SyncGYS set and the
            // level-filter table named as the main table.
            GEPSArguments arguments = new GEPSArguments();
            arguments.SetValue<Boolean>("SyncGYS", true);
            arguments.SetValue<int>("HZDWID", AHZDWID);
            arguments.SetValue<string>("MainTableName", this.LevelFilterTableName);
            IGEPSArguments info = null;
            string fileName = GEPSSubModelExtendHandler.GetSubModelInfoFileName(smModule);
            // Loads a sub model with the same module code and info file as smModule, then merges
            // its data into smModule's model with SyncModel.
            IGSPModel syncModel = GEPSDataAccess.Instance.GetSubModel(smModule.ModuleCode, fileName, arguments, smModule.SubModelInfo, ref info, false, false);
            GEPSClientUtils.SyncModel(syncModel, smModule.ModelIntf);
        }

        #region 唯一性约束的处理
        /// <summary>
        /// 检查当前供应商重复的规则
        /// </summary>
        /// <returns></returns>
        private bool CheckUniqueRule(ref bool canSave)
        {
            // With no rules or no current row there is nothing to compare, so it returns true and
            // leaves canSave untouched.
            if (this._UniqueRules == null)
                return true;
            if (this.dsList.CurrentRecord == null)
                return true;

            // The rules are checked against the HZDW master record of the current list row, not
            // against the list row itself.
            IGSPRecord hzdwRecord = this.dsList.CurrentRecord.GetMasterRecord("~HZDWID");

            IGSPField field;
            IGSPRecord checkHzdwRecord;
            IGSPRecordList checkHzdwList;
            IGSPTable searchResult;

            string srcOrgName = string.Empty;
            string filter = string.Empty;
            string fieldFilter = string.Empty;
            Boolean result = false;

            // First pass: each rule becomes an AND of field='value' conditions, and the rules are
            // ORed together. A rule with any null field adds nothing. For example, with rules "BM"
            // and "MC;SH", BM = 'A' and SH null, only the BM condition remains.
            for (int i = 0; i < _UniqueRules.Childs.Count; i++)
            {
                filter = string.Empty;
                string[] fieldNames = _UniqueRules.Childs[i].Text.Split(';');
                for (int j = 0; j < fieldNames.Length; j++)
                {
                    field = hzdwRecord.FindField(fieldNames[j]);
                    if (field.IsNull)
                    {
                        filter = string.Empty;
                        break;
                    }
                    // Values are quoted with single quotes through QuotedStr before they go into
                    // the filter text.
                    string fieldCondition = string.Format("{0}={1}", fieldNames[j], GrandStrUtils.QuotedStr(field.AsString, '\''));
                    filter = GEPSUtils.MergeAndStr(filter, fieldCondition);
                }
                fieldFilter = GEPSUtils.MergeOrStr(fieldFilter, filter);
            }

            // If every rule had a null field there is no condition to query, so the record passes.
            if (string.IsNullOrEmpty(fieldFilter))
            {
                return true;
            }

            // The query is restricted to the same LX and excludes the record's own ID, so a saved
            // record never matches itself.
            fieldFilter = GEPSUtils.MergeAndStr(fieldFilter, "LX=" + hzdwRecord.GetAsInteger("LX"));
            fieldFilter = GEPSUtils.MergeAndStr(fieldFilter, "HZDWID<>" + hzdwRecord.ID);
            smCheckUnique.Arguments.SetValue<string>("CheckUniqueFilter", fieldFilter);
            smCheckUnique.Arguments.SetValue<int>("OrgID", this.ModuleContext.OrgID);
            // The first check activates smCheckUnique, and later checks rebuild it with the new
            // filter arguments.
            if (this.smCheckUnique.Actived)
                this.smCheckUnique.Rebuild();
            else
                this.smCheckUnique.Active();

            IGSPModel checkUniqueModel = this.smCheckUnique.ModelIntf;
            // No other HZDW matched any rule on the server side, so the save may go on.
            if (checkUniqueModel.TableByName("HZDW").RecordCount == 0)
                return true;

            // Second pass, in config order: finds which rule matched the fetched rows and collects
            // the display names of its fields, joined with '、', for the messages. The loop stops
            // at the first rule whose filter finds a row.
            for (int i = 0; i < _UniqueRules.Childs.Count; i++)
            {
                srcOrgName = string.Empty;
                filter = string.Empty;
                srcOrgName = string.Empty;
                string[] fieldNames = _UniqueRules.Childs[i].Text.Split(';');
                for (int j = 0; j < fieldNames.Length; j++)
                {
                    field = hzdwRecord.FindField(fieldNames[j]);
                    // Unlike the first pass, a null field stops the loop here but keeps the
                    // conditions already added to filter.
                    if (field.IsNull)
                        break;
                    // fieldFilter is reused as a temporary here, because its combined value was
                    // only needed for the server query.
                    fieldFilter = string.Format("{0}={1}", fieldNames[j], GrandStrUtils.QuotedStr(field.AsString, '\''));
                    filter = GEPSUtils.MergeAndStr(filter, fieldFilter);
                    if (string.IsNullOrEmpty(srcOrgName))
                        srcOrgName = field.FieldSchema.DisplayName;
                    else
                        srcOrgName = srcOrgName + '、' + field.FieldSchema.DisplayName;
                }            

                if (!string.IsNullOrEmpty(filter))
                {
                    // Only the first matching fetched record is used to decide what happens next.
                    checkHzdwList = checkUniqueModel.TableByName("HZDW").CreateRecordList(filter);
                    result = true;
                    if (checkHzdwList.Count > 0)
                    {
                        checkHzdwRecord = checkHzdwList[0];
                        //本机构及上级机构共用
                        searchResult = checkUniqueModel.ExecuteSQL(string.Format("select * from HZDW_LS where (HZDWID={0}) and (IsParentRecord(~JGID.OrgPID, {1}) or (JGID={1}))", checkHzdwRecord.ID, this.ModuleContext.OrgID), false);
                        if (searchResult.RecordCount > 0)
                        {
                            MsgBox.PromptDlg(string.Format("相同{0}的分供商已被本上级共用。", srcOrgName));
                            canSave = false;
                            // The return value stays true when the save is blocked. OnBeforeSave
                            // ignores it and relies on canSave being false.
                            return true;
                        }
                        //本机构及上级机构编制
                        searchResult = checkUniqueModel.ExecuteSQL(String.Format("select ~BZJGID.name as JGMC from HZDW where (HZDWID={0}) and (IsParentRecord(~BZJGID.OrgPID, {1}) or (BZJGID={1}))", checkHzdwRecord.ID, this.ModuleContext.OrgID), false);
                        if (searchResult.RecordCount > 0)
                        {
                            MsgBox.PromptDlg(string.Format("相同{0}的分供商已在[{1}]存在。", srcOrgName, searchResult.GetRecords(0).GetAsString("JGMC")));
                            canSave = false;
                            return true;
                        }
                        //下级机构编制
                        searchResult = checkUniqueModel.ExecuteSQL(string.Format("select ~BZJGID.name as JGMC from HZDW where (HZDWID={0}) and IsChildRecord(~BZJGID.OrgPID, {1})", checkHzdwRecord.ID, this.ModuleContext.OrgID), false);
                        if (searchResult.RecordCount > 0)
                        {
                            DialogResult dialogRet = MsgBox.ConfirmDlgYesNo(string.Format("相同{0}的分供商已在[{1}]存在，是否设为本机构分供商？", srcOrgName, searchResult.GetRecords(0).GetAsString("JGMC")));
                            if (dialogRet == DialogResult.Yes)
                            {
                                // On Yes, the pending edit is cancelled and the existing record is
                                // pulled from the server. An HZDW_LS row of type LSLY is then
                                // added, with JGID set to the record's original BZJGID, and
                                // DoAfterSetGYS moves ownership to this organisation. canSave is
                                // not changed in this branch.
                                Cancel();
                                SyncGYS(checkHzdwList[0].ID);
                                searchResult = this.smModule.TableByName("HZDW_LS");
                                IGSPRecord lsRecord = searchResult.NewRecord();
                                lsRecord.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                                lsRecord.SetAsInteger("HZDWID", checkHzdwList[0].ID);
                                lsRecord.SetAsInteger("JGID", checkHzdwList[0].GetAsInteger("BZJGID"));
                                lsRecord.SetAsInteger("LX", GEPSModelTypes.HZDW_LX_LSLY);
                                // FSRQ is stored as an OLE Automation date of today's midnight, so
                                // it is always a whole number of days.
                                lsRecord.SetAsFloat("FSRQ", System.DateTime.Now.Date.ToOADate());
                                GEPSClientUtils.SyncModuleModel(this.BizModel, searchResult, lsRecord);
                                searchResult.Append(lsRecord);

                                IGSPRecord resultRecord = this.smModule.TableByName("HZDW").FindByID(checkHzdwList[0].ID);
                                DoAfterSetGYS(resultRecord);
                                //记上本操作的命令日志
                                this.LogCommand();
                            }
                            else
                            {
                                canSave = false;
                            }
                        }
                        else
                        {
                            // This is the remaining case, where the match was compiled outside
                            // this organisation's own and parent line. On Yes, the current edit is
                            // cancelled, the record is synced in, and it is linked to this
                            // organisation with an HZDW_LS row of type LX_GYJG.
                            DialogResult dialogRet = MsgBox.ConfirmDlgYesNo(string.Format("相同{0}的分供商已在[{1}]存在，是否直接使用？", srcOrgName, checkHzdwList[0].EvalExpr("~BZJGID.Name").AsString));
                            if (dialogRet == DialogResult.Yes)
                            {
                                Cancel();
                                SyncGYS(checkHzdwList[0].ID);

                                searchResult = this.smModule.TableByName("HZDW_LS");
                                IGSPRecord lsRecord = searchResult.NewRecord();
                                lsRecord.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                                lsRecord.SetAsInteger("HZDWID", checkHzdwList[0].ID);
                                lsRecord.SetAsInteger("JGID", this.ModuleContext.OrgID);
                                lsRecord.SetAsInteger("LX", GEPSModelTypes.HZDW_LX_GYJG);
                                lsRecord.SetAsFloat("FSRQ", System.DateTime.Now.Date.ToOADate());
                                // The new HZDW_LS record is passed to SyncModuleModel before it is
                                // appended to the table.
                                GEPSClientUtils.SyncModuleModel(this.BizModel, searchResult, lsRecord);
                                searchResult.Append(lsRecord);
                                FocusHZDWRecord(lsRecord.GetAsInteger("HZDWID"));
                                //此处需要设置数据来源(本机数据库的字段是DataOrgSrcType，平台服务器的不是这个名称)
                                if (this.dsList.CurrentRecord.FindField("DataOrgSrcType") != null)
                                    this.dsList.CurrentRecord.SetAsInteger("DataOrgSrcType", 0);

                                // Rights are recalculated on the row FocusHZDWRecord made current,
                                // after its DataOrgSrcType has been set.
                                this.CalcRight(this.dsList.CurrentRecord);
                                //记上本操作的命令日志
                                this.LogCommand();
                            }
                            else
                            {
                                canSave = false;
                            }
                        }
                    }
                    else
                    {
                        // This rule's filter found none of the fetched rows, so the next rule is
                        // tried.
                        result = false;
                    }
                    if (result)
                        break;
                }
            }
            // True when some rule matched, whatever the user chose. False when no rule's filter
            // found a fetched row.
            return result;
        }

        /// <summary>
        /// 检查模型规则
        /// </summary>
        private void CheckModelRule()
        {
            // 模拟提交模型进行检查
            try
            {
                // Turning field-constraint ignoring off forces the model to validate pending
                // fields. Violations are rethrown as GSPModelConstraintException: a COM error
                // keeps its ErrorCode, and any other error uses 0.
                this.smModule.ModelIntf.EndIgnoreFieldConstraint();
            }
            catch (COMException ex)
            {
                throw new GSPModelConstraintException(ex.Message, ex.ErrorCode);
            }
            catch (Exception ex)
            {
                throw new GSPModelConstraintException(ex.Message, 0);
            }
            // Ignoring is switched back on only after validation succeeded.
            this.smModule.ModelIntf.BeginIgnoreFieldConstraint();
        }

        /// <summary>
        /// 处理唯一性
        /// </summary>
        /// <param name="canSave"></param>
        private void ProcessUniqueRule(ref bool canSave)
        {
            if (this._UniqueRules == null)
            {
                return;
            }

            // Model constraints are checked first, so an invalid record throws before any
            // uniqueness query reaches the server.
            this.CheckModelRule();
            this.CheckUniqueRule(ref canSave);
        }

        /// <summary>
        /// 保存前进行检查
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="canSave"></param>
        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            // ProcessUniqueRule runs even when the base handler has already set canSave to false.
            base.OnBeforeSave(arguments, ref canSave);
            ProcessUniqueRule(ref canSave);
        }

        #endregion

        /// <summary>
        /// 为当前模块直接添加一个新的HZDW记录
        /// </summary>
        public IGSPRecord NewHZDWRecord()
        {
            // Creates the HZDW record owned by the current organisation with this frame's type,
            // then an HZDW_LB row linking its ID (read after Append) to the category from
            // GetHZDWLBID.
            IGSPTable tableHzdw = this.dbModule.TableByName("HZDW");
            IGSPRecord hzdwRecord = tableHzdw.NewRecord();
            hzdwRecord.SetAsInteger("BZJGID", this.ModuleContext.OrgID);
            hzdwRecord.SetAsInteger("LX", this.GYSLX);
            tableHzdw.Append(hzdwRecord);

            IGSPTable tableHzdwLb = this.dbModule.TableByName("HZDW_LB");
            IGSPRecord hzdwLbRecord = tableHzdwLb.NewRecord();
            hzdwLbRecord.GetFieldByName("HZDWID").AsInteger = hzdwRecord.ID;
            hzdwLbRecord.GetFieldByName("HZDWLBID").AsInteger = GetHZDWLBID();
            tableHzdwLb.Append(hzdwLbRecord);

            return hzdwRecord;
        }

        protected virtual int GetHZDWLBID()
        {
            // Takes the ZY_HZDWLBZD row whose LX equals GYSLX. Derived frames can override this to
            // pick a different category.
            IGSPTable tableZyHzdwLbZd = this.dbModule.TableByName("ZY_HZDWLBZD");
            //定位ZY_HZDWLBZD的记录
            IGSPRecord zyHzdwLbRecord = tableZyHzdwLbZd.Locate("LX", this.GYSLX);
            return zyHzdwLbRecord.ID;
        }

        protected override bool GetExtraReadonly()
        {
            // The extra read-only state applies only when the base asks for it and the frame is in
            // browse mode.
            return base.GetExtraReadonly() && IsBrowseMode();
        }

        protected bool IsBrowseMode()
        {
            // Browse mode depends only on the public HZDWID property being set above 0.
            return HZDWID > 0;
        }

        #region 模块实现的抽象方法

        protected override string GetParentTableKeyName()
        {
            // The key that links list rows to HZDW. It is also passed to the delete-right check in
            // acDelete_Executing.
            return "HZDWID";
        }

        protected override string GetParentTableName()
        {
            return "HZDW";
        }

        protected override Control GetPageNavParent()
        {
            // No page navigation parent is provided for this frame.
            return null;
        }

        protected override bool NeedAddSGDWorBZDWCol()
        {
            return false;
        }
        #endregion

        #region 事件处理

        private void acThisFilter_Executing(object sender, EventArgs e)
        {
            // After rebuilding, the first row (if any) becomes current and the list tab is shown.
            this.Rebuild();
            //进入列表页签
            if (this.dsList.RowNodes.Count > 0)
                this.dsList.CurrentRecord = this.dsList.RowNodes[0].RecordIntf;
            this.wpWorkSpace.SelectedTab = this.tsList;
        }

        #region 做出删除后的刷新
        protected override void acDelete_Executing(object sender, EventArgs e)
        {
            // Only the HZDW master record of each selected row is deleted, through ~HZDWID. Rows
            // without delete rights are skipped without a message.
            if (MsgBox.ConfirmDlgYesNo("确实要删除选中的项吗?") == DialogResult.Yes)
            {
                IGSPRecordList reDelete = this.ggList.GetSelectedRecords();
                // The command log position and data state are saved so that a failed or throwing
                // save can be rolled back to them.
                int orgCommandPoss = this.BizModel.CommandLog.CommandLog.Position;
                DataState orgDataState = this.dataStateModule;
                bool saved = false;
                try
                {
                    for (int i = 0; i < reDelete.Count; i++)
                    { // 取得当前记录
                        IGSPRecord record = reDelete[i];
                        if (GEPSRightCalculator.Instance.CanOperate(this.ModuleCode, GEPSOperateType.Delete, record, this.GetParentTableKeyName(), ModuleContext, true, false))
                            record.GetMasterRecord("~HZDWID").Delete();
                    }
                    this.LogCommand();
                    this.dataStateModule = DataState.Delete;
                    // The deletions are logged as one command and saved with the data state set to
                    // Delete.
                    if (this.Save(null))
                        saved = true;
                }
                finally
                {
                    // When the save did not succeed, the command log is rewound and the data state
                    // restored. Afterwards, if no list rows remain, the first tab is selected.
                    if (!saved)
                    {
                        this.BizModel.CommandLog.CommandLog.Position = orgCommandPoss;
                        this.dataStateModule = orgDataState;
                    }
                }
                //由于是删除分供商，本模块会一次性将所有RowNode都删除，这里是一个简单的实现（特别的实现：非常关键）
                if (this.dsList.RowNodes.Count <= 0)
                    this.wpWorkSpace.SelectedIndex = 0;
            }
        }
        #endregion

        #region ImportExcel
        //在列的ExecuteUpdateField事件中加入此方法可以在导入时创建记录。
        void acImportExcel_ExecuteUpdateField(object sender, GSPExecuteUpdateExcelFieldEventArgs e)
        {
            // Only the HZDWID column is intercepted. For example, EditFieldName
            // "HZDWID.~BZJGID.Name" gives fieldName "~BZJGID.Name" and sonTable "BZJGID" (taken
            // from index 1 up to the dot), so the cell is marked handled and skipped.
            if (string.Equals(e.Field.FieldName, "HZDWID"))
            {
                string fieldName = string.Empty;
                string sonTable = string.Empty;
                int position;
                //打开Excel时记录不存在，因此需要记录导入时修改那张表
                if (!string.IsNullOrEmpty(e.FieldSetting.EditFieldName))
                {
                    position = e.FieldSetting.EditFieldName.IndexOf(".");
                    fieldName = e.FieldSetting.EditFieldName.Substring(position + 1);
                    position = fieldName.IndexOf(".");
                    if (position != -1)
                    {
                        sonTable = fieldName.Substring(1, position - 1);
                        if (sonTable == "BZJGID")
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Without an EditFieldName, the cell is marked handled and nothing is written.
                    e.Handled = true;
                    return;
                }
                if (string.IsNullOrEmpty(fieldName))
                {
                    // An EditFieldName ending in a dot (for example "HZDWID.") leaves fieldName
                    // empty, and the event returns without marking the cell handled.
                    return;
                }
                IGSPRecord record;
                string fieldValue = e.FieldValue;
                // A required HZDW field given an empty value removes the HZDW row for this cell's
                // ID, then aborts with an exception naming the field.
                IGSPTable bizDB = this.dbModule.TableByName("HZDW");
                //检查空值
                if (bizDB.TableSchema.FindFieldSchema(fieldName).Required && fieldValue == string.Empty)
                {
                    bizDB.Remove(bizDB.Locate("HZDWID", e.Field.AsInteger));
                    throw new GEPSException(string.Format("必填字段{0}不能为空", bizDB.TableSchema.FindFieldSchema(fieldName).DisplayName), -1);
                }
                //若导入的列名称为BM时对于新增一条记录的情况进行处理
                if (string.Equals(fieldName, "BM"))
                {
                    // The BM column is the one that creates the HZDW record and writes its ID into
                    // the HZDWID cell. Other columns look up the record by the ID the cell holds
                    // when they run.
                    record = NewHZDWRecord();
                    e.Field.AsInteger = record.ID;
                }
                else
                {
                    record = bizDB.FindByID(e.Field.AsInteger);
                    if (string.Equals(fieldName, "ZCDID"))
                    {
                        // ZCDID is imported as a region name and translated to the ZY_DYZD record
                        // ID by matching MC.
                        IGSPRecord areaMatch = this.BizDB.TableByName("ZY_DYZD").Locate("MC", fieldValue);
                        if (areaMatch != null)
                        {
                            fieldValue = areaMatch.ID.ToString();
                        }
                        else
                        {
                            // An unknown non-empty region name removes the row and throws. An
                            // empty name clears the field.
                            if (!string.IsNullOrEmpty(fieldValue))
                            {
                                bizDB.Remove(bizDB.Locate("HZDWID", e.Field.AsInteger));
                                throw new GEPSException(string.Format("注册地[{0}]在地域字典里不存在！", fieldValue), -1);
                            }
                            fieldValue = string.Empty;
                        }
                    }
                }

                if (record != null)
                {
                    // If no record was found, nothing is written, but the cell is still marked
                    // handled.
                    record.SetAsString(fieldName, fieldValue);
                }
                e.Handled = true;
            }
        }

        //注册地要进行Clone
        protected void SyncZCD(int AZCDID)
        {
            // Commands are paused so that adding the region record is not logged. The finally
            // block resumes them even when an exception is thrown.
            this.BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                IGSPTable zydyzdTable = this.dbModule.TableByName("ZY_DYZD");
                if (zydyzdTable.Locate("DYID", AZCDID) == null)
                {
                    IGSPRecord zyZDRecord = zydyzdTable.NewRecord();
                    zyZDRecord.ID = AZCDID;
                    zydyzdTable.Append(zyZDRecord);
                }
            }
            finally
            {
                this.BizModel.ModelIntf.EndPauseCommand();
            }
        }

        /// <summary>
        /// 开始数据绑定时禁止粘贴多行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ggList_BeginBindEvents(object sender, EventArgs e)
        {
            // Turns off cell filling, then sets AllowPasteMultiLines to "false". pasteRemove is
            // true, so an existing definition is removed and a fresh one is added, and repeated
            // binds never leave two entries.
            this.ggList.GridSetting.CellFilling = false;
            //输入数据时不允许跨越多行输入
            String pasteProp = "AllowPasteMultiLines";
            String pasteDefValue = "false";
            Boolean pasteRemove = true;

            IGSPExtPropDef pasteDef = this.ggList.GridSetting.ExtPropDefs.Find(pasteProp);
            if (pasteDef != null)
            {
                if (pasteRemove)
                {
                    this.ggList.GridSetting.ExtPropDefs.Remove(pasteProp);
                }
                else
                {
                    return;
                }
            }

            pasteDef = this.ggList.GridSetting.ExtPropDefs.Add();
            pasteDef.Code = pasteProp;
            pasteDef.Value = pasteDefValue;
        }
        #endregion

        #endregion

        #region Clean Code
        /// <summary>
        /// 导入后刷新该模块的grid
        /// </summary>
        private void acImportExcel_Executing(object sender, EventArgs e)
        {
            // Reloads the module after the grid-based import runs.
            this.acRefresh.Execute();
        }

        #endregion

        #region ImportExcel~

        private void acExcelImport_Executing(object sender, EventArgs e)
        {
            DoImportExcel();
        }

        /// <summary>
        /// Cancelling the file dialog returns without a refresh. Otherwise the module is reloaded
        /// in import mode and the typed importer runs. Success logs the changes as a command.
        /// Failure discards them and refreshes. GC.Collect runs in every case, including cancel.
        /// </summary>
        protected virtual void DoImportExcel()
        {
            bool importResult;
            try
            {
                string fileName;
                //选择文件名
                if (!ExcelOpUtils.SelectImportExcelFile(out fileName) || String.IsNullOrEmpty(fileName))
                {
                    return;
                }
                ImportRefreshModule();
                IGSPView gspXHView = this.BizModel.TableByName("HZDW") as IGSPView;
                IGSPView gspView = this.BizModel.TableByName(tblList.TableName) as IGSPView;
                importResult = Doimport(gspXHView, gspView, fileName);
                if (importResult)
                    this.BizModel.LogCommand();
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

        private bool Doimport(IGSPView AvwHZDWDataView, IGSPView AvwGYSDataView, string AfileName)
        {
            // Each of the five module codes picks its importer type, and all of them get the same
            // arguments. Any other code returns false, which makes DoImportExcel discard and
            // refresh.
            switch (this.ModuleCode)
            {
                case "MODULE.CLGYSML":
                    return GEPSHZDWExcelImPort.Execute<GEPSCLGYSExcelImPort>(smModule, AvwHZDWDataView, AvwGYSDataView,
                         GYSLX, GetHZDWLBID(), this.ModuleContext.OrgID, _UniqueRules, AfileName);
                case "MODULE.JXGYSML":
                    return GEPSHZDWExcelImPort.Execute<GEPSJXGYSExcelImPort>(smModule, AvwHZDWDataView, AvwGYSDataView,
                        GYSLX, GetHZDWLBID(), this.ModuleContext.OrgID, _UniqueRules, AfileName);
                case "MODULE.LWFBSML":
                    return GEPSHZDWExcelImPort.Execute<GEPSLWFBSExcelImPort>(smModule, AvwHZDWDataView, AvwGYSDataView,
                         GYSLX, GetHZDWLBID(), this.ModuleContext.OrgID, _UniqueRules, AfileName);
                case "MODULE.ZYFBSML":
                    return GEPSHZDWExcelImPort.Execute<GEPSZYFBSExcelImPort>(smModule, AvwHZDWDataView, AvwGYSDataView,
                        GYSLX, GetHZDWLBID(), this.ModuleContext.OrgID, _UniqueRules, AfileName);

                case "MODULE.JZFBSML":
                    return GEPSHZDWExcelImPort.Execute<GEPSJZFBSExcelImPort>(smModule, AvwHZDWDataView, AvwGYSDataView,
                        GYSLX, GetHZDWLBID(), this.ModuleContext.OrgID, _UniqueRules, AfileName);
                default:
                    return false;
            }
        }

        void ImportRefreshModule()
        {
            // IsImport is true only during this refresh, and the finally block resets it to false
            // even if the refresh throws.
            GEPSDBUtils.AddFilterParameter(this.smModule, "IsImport", "true", GEPDataType.Boolean, true);
            try
            {
                this.DoRefresh();
            }
            finally
            {
                GEPSDBUtils.AddFilterParameter(this.smModule, "IsImport", "false", GEPDataType.Boolean, true);
            }
        }

        #endregion
        #region Exportexcel
        private void acExcelImport_Updating(object sender, EventArgs e)
        {
            // Import is enabled only when the action's own state allows it and acNew is currently
            // enabled.
            acExcelImport.Enabled = acExcelImport.EnableState && acNew.Enabled;
        }
        #endregion

        #region 设为本机构分供商
        private void DoAfterSetGYS(IGSPRecord AHZDWRecord)
        {
            // Takes ownership: BZJGID becomes this organisation, PDZT is set to HG and PDDJ is
            // cleared. HZDW_LS rows of type LX_GYJG belonging to child organisations are then
            // deleted. After that, the row is focused, its DataOrgSrcType is set to BJ when the
            // field exists, and rights are recalculated.
            AHZDWRecord.SetAsInteger("BZJGID", this.ModuleContext.OrgID);
            AHZDWRecord.SetAsInteger("PDZT", GEPSModelTypes.HZDW_PDZT_HG);
            AHZDWRecord.SetIsNull("PDDJ", true);
            this.BizModel.ExecuteSQL(string.Format(
                "delete from hzdw_ls where (HZDWID={0}) and IsChildRecord(~JGID.OrgPID, {1}) and (LX=HZDW_LS.LX_GYJG)",
                AHZDWRecord.ID, this.ModuleContext.OrgID));

            //定位
            FocusHZDWRecord(AHZDWRecord.ID);
            //如果有数据来源就调整为本级
            IGSPRecord hzdwListRecord = this.tblList.Locate("HZDWID", AHZDWRecord.ID);
            if (hzdwListRecord.FindField("DataOrgSrcType") != null)
                hzdwListRecord.SetAsInteger("DataOrgSrcType", GEPSModelTypes.DataScope_LX_BJ);
            //重新计算当前供应商分供商的权限
            CalcRight(hzdwListRecord);
        }

        private void acSetGYS_Executing(object sender, EventArgs e)
        {
            // This relies on acSetGYS_Updating, which enables the action only when a current row
            // exists.
            IGSPRecord hzdwRecord = dsList.CurrentRecord.GetMasterRecord("~HZDWID");
            DoAfterSetGYS(hzdwRecord);
            this.LogCommand();
        }

        private void acSetGYS_Updating(object sender, EventArgs e)
        {
            // Enabled only outside browse mode, with a current row whose HZDW is owned by another
            // organisation inside this enterprise. For example, with EntOutlineCode "01", an owner
            // level code of "0103" enables the action and "0201" does not.
            acSetGYS.Enabled =
                acSetGYS.EnableState &&
                dsList.CurrentRecord != null &&
                !IsBrowseMode() &&//浏览模式下不允许
                    dsList.CurrentRecord.EvalExpr("~HZDWID.BZJGID").AsInteger != this.ModuleContext.OrgID &&
                    dsList.CurrentRecord.EvalExpr("~HZDWID.~BZJGID._LevelCode").AsString.StartsWith(this.ModuleContext.EntOutlineCode);
            // Hidden for enterprise projects, matching the action's VisibleExpr.
            acSetGYS.Visible = !this.ModuleContext.EntProject;
        }
        #endregion
        #endregion
    }
}
