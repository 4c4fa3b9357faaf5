/*
 * Defines monthly production statistics. The abstract GEPSSCTJStrategy adds nothing to the period
 * strategy. GEPSYDSCTJStrategy supplies month-based field names, tables and config path, and
 * builds the list of unit projects offered for addition from the same month's plan detail. It also
 * validates on save through GEPSSCJHTJUtils.CheckTJYB and asks for a year and month through a
 * dialog. The project variant returns the same summary amount fields as its parent.
 */
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public abstract class GEPSSCTJStrategy : GEPSSCTJZQStrategy
    {
        protected GEPSSCTJStrategy()
        {
        }
    }

    /// <summary>
    /// 月度生产统计策略基类
    /// </summary>
    public class GEPSYDSCTJStrategy : GEPSSCTJStrategy
    {
        /// <summary>
        /// 判断单位工程是否可添加
        /// </summary>
        protected override bool CanAddDWGC(IGSPRecord AMasterRecord, IGSPRecord ADWGCRecord)
        {
            // This check accepts every unit project; the candidates are narrowed in
            // GetAvalibleDWGCList.
            return true;
        }

        protected override IGSPRecordList GetAvalibleDWGCList()
        {
            IGSPRecordList LList = GEPSUtils.CreateRecordList();
            // Reads the monthly plan detail rows whose master matches the current year, month and
            // the module's organization; the ~YDSCJHID path filters on master columns.
            IGSPTable LMXTable = Model.ExecuteSQL(string.Format(" Select * from SC_YDSCJH_MX  where (~YDSCJHID.NF = {0}) and (~YDSCJHID.YF = {1}) and (~YDSCJHID.BZJGID = {2}) ",
                GetNF(), GetZQ(), ModuleContext.OrgID), false);
            IGSPTable LDWGCTable = Model.TableByName("XM_DWGC");
            // Keeps each XM_DWGC record that has a row in that month's plan with a non-null
            // BYMGCZT. Projects missing from the plan, or planned without a status, are left out.
            for (int LDWGCCount = 0; LDWGCCount < LDWGCTable.RecordCount; LDWGCCount++)
            {
                IGSPRecord LRecord = LMXTable.Locate("DWGCID", LDWGCTable.GetRecords(LDWGCCount).GetAsInteger("DWGCID"));
                if (LRecord != null && !LRecord.GetIsNull("BYMGCZT"))
                {
                    LList.Add(LDWGCTable.GetRecords(LDWGCCount));
                }
            }
            return LList;
        }

        protected override string GetGCZTFields()
        {
            return "BYMGCZT";
        }

        protected override string GetBWGCFields()
        {
            return "BYMBWGCID";
        }

        protected string GetRQFields()
        {
            return "GCZTRQ";
        }

        protected override bool GetCZQFZYMode()
        {
            return GEPSClientRuntime.Session.SystemOption.GetAsBoolean("YDSCTJCZQFZY");
        }

        protected override string GetTJZQFieldName()
        {
            return "YF";
        }

        protected override string GetListenSRJEFields()
        {
            // With the option off it listens to SRZXWCCZ and SRBQTZ. With it on it listens to
            // JZMJ, ZXWCCZ and BQTZ instead.
            if (!GetCZQFZYMode())
                return GetMXSRJEFields();
            else
                return "JZMJ;ZXWCCZ;BQTZ";
        }

        public override bool CanSave()
        {
            // Save is allowed only when CheckTJYB passes for the detail table, using the status,
            // part-project and GCZTRQ date fields under the status-date filter.
            return GEPSSCJHTJUtils.CheckTJYB(Model, GetGCZTRQFilter(), GetDetailTableName(), GetGCZTFields(), GetBWGCFields(), GetRQFields());
        }

        public override string GetConfigPath()
        {
            return "MODULE.YDSCTJ";
        }

        public override string GetHZCZMXJEFields()
        {
            return "ZXWCCZ;BQTZ";
        }
        
        public override string GetMXUpdateFields()
        {
            return "FBWCCZ;BYSJDD;BYMGCZT;BYMBWGCID;WCCD;GCZTRQ;" + GetMXSRJEFields();
        }

        public override string GetMXSRJEFields()
        {
            return "SRZXWCCZ;SRBQTZ";
        }

        public override string GetJGMXJEFields()
        {
            return "ZXWCCZ;BQTZ";
        }

        public override string GetMasterTableName()
        {
            return "SC_YDSCTJ";
        }

        public override GEPSTJZQFS GetTJFS()
        {
            return GEPSTJZQFS.zqY;
        }

        public override System.DateTime GetTJRQ()
        {
            // Encodes the first day of the selected month in month mode, e.g. period 3 gives 1
            // March of the chosen year.
            return GEPSSCJHTJUtils.EncodeJHTJZQ(new System.DateTime(GetNF(), GetZQ(), 1), GEPSTJZQFS.zqY);
        }

        public override bool SelectCycle(ref int ANF, ref int ATJZQ, IGEPSModule AModule)
        {
            using (GEPSSelectCycleForm LForm = new GEPSSelectCycleForm(null, AModule))
            {
                // Proposes the current year and month as defaults.
                LForm.Year = System.DateTime.Today.Year;
                LForm.Month = System.DateTime.Today.Month;
                if (LForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ANF = LForm.Year;
                    ATJZQ = LForm.Month;
                    return true;
                }
                else
                    return false;
            }
        }
    }

    /// <summary>
    /// 月度生产统计策略，项目
    /// </summary>
    public class GEPSXMYDSCTJStrategy : GEPSYDSCTJStrategy
    {
        /// <summary>
        /// Returns the same fields as the inherited GetHZCZMXJEFields.
        /// </summary>
        public override string GetHZCZMXJEFields()
        {
            return "ZXWCCZ;BQTZ";
        }
    }
}
