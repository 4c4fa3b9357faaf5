/*
 * Defines the output-value statistics detail grids that sit under a bill. Each frame narrows the
 * shared bill-detail view to the current bill's rows whose DJLX contains one document-type code,
 * sets its own grid persistence value, and supplies the field mapping used when source documents
 * are copied in. The reward/penalty frame also fills JFLBID from the matching FB_JFD row. The
 * material-accounting frame keeps a second table for material lines, fills it and a per-bill
 * material summary when documents are added, and a delete trigger on the material-line table
 * removes a summary row. Table names come from virtual methods so the settlement variants can
 * reuse this logic.
 */
using System.ComponentModel;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 产值统计任务单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBCZTJRWDDetailFrame", "产值统计任务单细表", GEPSType.btBillModule)]
    public class GEPSFBCZTJRWDDetailFrame : GEPSFBTJDJDetailFrame
    {
        protected override string GetBillModuleTitle() { return "任务单"; }

        #region 初始化表格
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ggBillDetail.PersistentValue = "RWD.GSF";
            // Pos(...) > 0 keeps rows whose upper-cased DJLX contains RWD anywhere, so a type of
            // 'rwd01' becomes 'RWD01' and passes, provided BillID equals the ID of the current
            // dsBillList row.
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (Pos('RWD', UpperCase(DJLX)) > 0)";
        }

        #endregion

        protected override string GetBillMappingFields()
        {
            // Semicolon-separated mapping: DJID, JE and DJLX by name, plus the A=B entry pairing
            // DJJE with JE.
            return "DJID;JE;DJLX;DJJE=JE";
        }
    }

    /// <summary>
    /// 产值统计计时工单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBCZTJJSGDDetailFrame", "产值统计计时工单细表", GEPSType.btBillModule)]
    public class GEPSFBCZTJJSGDDetailFrame : GEPSFBTJDJDetailFrame
    {
        protected override string GetBillModuleTitle()
        {
            return "计时工单";
        }

        #region 初始化表格

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ggBillDetail.PersistentValue = "JSGD.GSF";
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (Pos('JSGD', UpperCase(DJLX)) > 0)";
        }

        #endregion

        protected override string GetBillMappingFields()
        {
            return "DJID;JE;DJLX;DJJE=JE";
        }
    }

    /// <summary>
    /// 产值统计奖罚单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBCZTJJFDDetailFrame", "产值统计奖罚单细表", GEPSType.btBillModule)]
    public class GEPSFBCZTJJFDDetailFrame : GEPSFBTJDJDetailFrame
    {
        /// <summary>
        /// Declared with new, so it hides the inherited DoAddDJ rather than overriding it and runs
        /// only when called through this type. Each record is copied into the detail view with the
        /// mapping fields before its category is looked up.
        /// </summary>
        new protected void DoAddDJ(IGSPRecordList records, object para)
        {
            for (int i = 0; i < records.Count; i++)
            {
                // 增加默认字段
                IGSPRecord dest = GEPSUtils.CopyRecord(records[i], this.tblBillDetail.ViewIntf,
                    GetBillMappingFields());

                //根据引用的单据获取相应的类别
                object djid = dest.GetAsInteger("DJID");
                // FB_JFD is taken from the same data model as the source record, and its row whose
                // DJID equals the copied DJID supplies JFLBID for the new detail row.
                IGSPRecord masterRecord = records[i].Table.Model.TableByName("FB_JFD", "").Locate("DJID",
                    djid);
                dest.SetAsInteger("JFLBID", masterRecord.GetAsInteger("JFLBID"));
            }
        }

        protected override string GetBillMappingFields()
        {
            return "DJID;JE;DJLX;DJJE=JE";
        }

        protected override string GetBillModuleTitle()
        {
            return "奖罚单";
        }

        #region 初始化表格

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ggBillDetail.PersistentValue = "JFD.GSF";
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (Pos('JFD', UpperCase(DJLX)) > 0)";
        }

        #endregion
    }

    /// <summary>
    /// 产值统计材料核算单据细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBCZTJCLHSDJDetailFrame", "产值统计材料核算单据细表", GEPSType.btBillModule)]
    public class GEPSFBCZTJCLHSDJDetailFrame : GEPSFBTJDJDetailFrame
    {
        /// <summary>
        /// Built in OnInitialize and attached in OnAfterLoadData, so OnInitialize must run first.
        /// </summary>
        private TGSPAfterDeleteRecordHandler _afterDeleteRecordHandler;
        /// <summary>
        /// Holds the material lines of each added document; created in OnInitialize and bound to
        /// the detail table's database in OnLoadData before Active.
        /// </summary>
        private GSPTable FTBLCLHSDJMX;

        #region 增加、删除单据

        /// <summary>
        /// Copies the documents into the detail table, then writes each CLMX material line of the
        /// source model both as a line under its detail row and, if no match exists yet, as a row
        /// in the per-bill material summary.
        /// </summary>
        new protected void DoAddHSDJ(IGSPRecordList ARecords, object AParam)
        {
            GEPSControlUtils.CopyRecords(ARecords, this.tblBillDetail, GetBillMappingFields(), true,
                null);

            #region 明细
            // Indexes ARecords[0] to reach the source model, so at least one record must be
            // passed.
            IGSPRecordList srcCLMXRecords = ARecords[0].Table.Model.TableByName("CLMX", "").CreateRecordList("Checked", null);
            IGSPTable cztjCLHSMX = this.BizDB.TableByName(GetCLHSMXTableName());
            // The material-line table's foreign key to the detail table gives the field that links
            // each line to its detail row.
            string hsdjmxMasterFieldName = FTBLCLHSDJMX.TableSchema.FindForeignKey(this.tblBillDetail.TableName).FieldName;

            for (int i = 0; i < srcCLMXRecords.Count; i++)
            {
                #region 写入到材料核算【材料单据明细表】和单据表【材料明细子表】

                // Finds the detail row just copied for this line's document, whose ID becomes the
                // foreign-key value below.
                IGSPRecord djmxRecord = this.vwBillDetail.Locate("DJID", srcCLMXRecords[i].GetValue("DJID"));
                GEPSControlUtils.CopyRecord(srcCLMXRecords[i], this.FTBLCLHSDJMX, string.Format("{0}={1};CLID;BZDJ;BZSL;HSDXID",
                    hsdjmxMasterFieldName, djmxRecord.ID), true, null);
                #endregion

                //写入【材料汇总】中
                object[] valueSets = new object[] { this.BillFrame.CurrentBill.ID , srcCLMXRecords[i].GetAsInteger("CLID")
                        , srcCLMXRecords[i].GetValue("BZDJ"),srcCLMXRecords[i].GetValue("HSDXID") };
                // Summary rows are keyed by bill, material, unit price and HSDXID. For example,
                // two lines with the same CLID, BZDJ 12.5 and HSDXID give one summary row, while a
                // second price of 13 gives a second row.
                IGSPRecord cztjCLHSMXRecord = cztjCLHSMX.Locate("BillID; CLID; CGDJ; HSDXID", valueSets);
                // An existing match is left unchanged; only a new combination adds a row.
                if (cztjCLHSMXRecord == null)
                {
                    cztjCLHSMXRecord = cztjCLHSMX.NewRecord();
                    cztjCLHSMXRecord.SetAsInteger("CLID", srcCLMXRecords[i].GetAsInteger("CLID"));
                    cztjCLHSMXRecord.SetAsFloat("CGDJ", srcCLMXRecords[i].GetAsFloat("BZDJ"));
                    // A new summary row starts with ZZDJ equal to CGDJ, both taken from the line's
                    // BZDJ.
                    cztjCLHSMXRecord.SetAsFloat("ZZDJ", srcCLMXRecords[i].GetAsFloat("BZDJ"));
                    object hsdxid = srcCLMXRecords[i].GetValue("HSDXID");
                    cztjCLHSMXRecord.SetValue("HSDXID", hsdxid);
                    cztjCLHSMX.Append(cztjCLHSMXRecord);
                }

            }

            #endregion

            LogCommand();
        }
        /// <summary>
        /// After-delete handler on the material-line table; each call deletes at most one summary
        /// row.
        /// </summary>
        private void DoAfterDeleteCLHSMX(IGSPRecord ARecord)
        {
            //删除单据表[材料核算明细表]中字段[NeedDelete]=0的记录
            IGSPRecord detailRecord = this.BizDB.TableByName(GetCLHSMXTableName()).LocateEx("NeedDelete", 0);
            if (detailRecord != null)
            {
                detailRecord.Delete();
            }

            LogCommand();
        }
        #endregion
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Attached only after data has loaded, so the material-line table looked up by name is
            // available.
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.BizDB.TableByName(GetCLHSDJMXTableName()), _afterDeleteRecordHandler, true, true);
        }
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // FTBLCLHSDJMX has no database when created, so it is bound to the detail table's
            // database before being activated.
            FTBLCLHSDJMX.Database = this.tblBillDetail.Database;
            FTBLCLHSDJMX.Active();
        }
        protected override string GetBillMappingFields()
        {
            // Unlike the sibling frames, JE is not copied under its own name, only as DJJE.
            return "DJID;DJJE=JE;DJLX";
        }

        protected override string GetBillModuleTitle()
        {
            return "单据";
        }

        /// <summary>
        /// Read in OnInitialize and OnAfterLoadData; subclasses override it to redirect the
        /// material-line table and its trigger.
        /// </summary>
        protected virtual string GetCLHSDJMXTableName()
        {
            return "FB_CZTJ_CLHSDJMX";
        }

        /// <summary>
        /// Read by the add and delete handlers; subclasses override it to redirect the material
        /// summary table.
        /// </summary>
        protected virtual string GetCLHSMXTableName()
        {
            return "FB_CZTJ_CLHSMX";
        }

        #region 初始化界面

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ConfigPath = "MODULE.YS.TJ.FB";

            // Only the table name is set here; the database is assigned in OnLoadData.
            this.FTBLCLHSDJMX = new GSPTable();
            this.FTBLCLHSDJMX.TableName = GetCLHSDJMXTableName();
            this.ggBillDetail.PersistentValue = "CLHSDJ.GSF";
            // Keeps outbound, transfer and return documents of the current bill, matched by DJLX
            // containing CKD, ZRZCD or TKD.
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID)" +
                "   and ((Pos('CKD', UpperCase(DJLX)) > 0) OR (Pos('ZRZCD', UpperCase(DJLX)) > 0) OR (Pos('TKD', UpperCase(DJLX)) > 0))";

            this._afterDeleteRecordHandler = new TGSPAfterDeleteRecordHandler(DoAfterDeleteCLHSMX);
        }

        #endregion
    }

    /// <summary>
    /// 产值统计材料核算明细
    /// </summary>
    [GEPSTypeRegister("TGEPSFBCZTJCLHSMXDetailFrame", "产值统计材料核算明细", GEPSType.btBillModule)]
    [ToolboxItem(false)]
    public class GEPSFBCZTJCLHSMXDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// Virtual so settlement variants can point the same grid at another summary table.
        /// </summary>
        protected virtual string GetBillDetailTableName()
        {
            return "FB_CZTJ_CLHSMX";
        }

        #region 初始化表格

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The table name must be set here, before data is loaded.
            this.tblBillDetail.TableName = GetBillDetailTableName();
            this.ggBillDetail.PersistentValue = "CLHSMX.GSF";
        }

        #endregion
    }

}
