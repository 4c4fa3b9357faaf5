/*
 * Divides costs by share of output. The constructor loads a ratio model for the given year, month
 * and organization, and each accounting object's ratio is read from its row in the Ratio table.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSCostDividerByOutput : GEPSCostDivider
    {
        int FYear;
        int FMonth;
        int FOrgID;
        IGSPModel FRatioModel;
        IGSPTable FRatioTable;

        public override bool CheckCanDivide(bool ANeedCheckMessage)
        {
            bool Result;
            // No ratio rows means there are no output statistics for the period, so division is
            // refused. The prompt is shown only when ANeedCheckMessage is true.
            Result = FRatioTable.RecordCount > 0;
            if (!Result)
            {
                if (ANeedCheckMessage)
                {
                    MsgBox.PromptDlg("本期产值统计不存在，无法按产值比例自动分摊");
                }
            }
            return Result;
        }

        public GEPSCostDividerByOutput(int AYear, int AMonth, int AOrgID)
            :base()
        {
            FYear = AYear;
            FMonth = AMonth;
            FOrgID = AOrgID;
            // The ratios are loaded once here, so CheckCanDivide and GetDivideRatio see the data
            // as it stood at construction.
            FetchDivideRatio();
        }

        void FetchDivideRatio()
        {
            GEPSSubModel _Model = new GEPSSubModel();
            _Model.PersistentValue = "COMMON.CBGLBizRules.CostDivideByOutput";
            GEPSDBUtils.AddFilterParameter(_Model, "Year", FYear.ToString(), GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(_Model, "Month", FMonth.ToString(), GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(_Model, "OrgID", FOrgID.ToString(), GEPDataType.dtInteger, true);
            _Model.Active();
            FRatioModel = _Model.ModelIntf;
            FRatioTable = FRatioModel.TableByName("Ratio", "");
        }

        protected override double GetDivideRatio(int AHSDXID)
        {
            double Result;
            IGSPRecord _RatioRecord = FRatioTable.Locate("HSDXID", AHSDXID);
            // An object without a ratio row gets 0, and the base class then removes any existing
            // detail row for that object.
            if (_RatioRecord == null)
            {
                Result = 0;
            }
            else
            {
                Result = _RatioRecord.GetAsFloat("Ratio");
            }
            return Result;
        }
    }
}
