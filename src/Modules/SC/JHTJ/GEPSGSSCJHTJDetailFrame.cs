/*
 * Pulls figures up from child units once the inherited report data has been built, both for the
 * full report and for the selected-rows report. CanHZCurrentReport decides whether that pull is
 * offered. It depends on the grid's current record: the record must come from a table whose name
 * contains "Org", must have a group, department or project Type, and must not be the module's own
 * organisation.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using SCJHTJ = Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business.Modules.SC;
using Braletor.GEPS.Business.Modules.SC.JHTJ;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSGSSCJHTJDetailFrame : GEPSSCJHTJDetailFrame
    {
        #region 公司掘进计划特有的方法 报
        /// <summary>
        /// 是否能从下级单位获取单位施工进度数据
        /// </summary>
        public override bool CanHZCurrentReport()
        {
            IGSPRecord currGeo = this.ggBillDetail.DataSource.CurrentRecord;
            if (currGeo != null && currGeo.Table.Name.Contains("Org"))
            {
                // Only group, department and project rows can be pulled from; any other type returns false.
                if (currGeo.GetAsInteger("Type") == GEPSModelTypes.Org_GROUP || currGeo.GetAsInteger("Type") == GEPSModelTypes.Org_DEPARTMENT || currGeo.GetAsInteger("Type") == GEPSModelTypes.Org_PROJECT)
                {
                    // This excludes the organisation the module is working for, so only units
                    // other than the current one qualify.
                    return currGeo.ID != this.ModuleContext.OrgID;
                }
            }
            return false;
        }

        public override void GenerateReportedData(IGSPModel AReportedModel)
        {
            // The base generation runs first and fills the model. GenerateHZDataFromChild then
            // works on that same model.
            base.GenerateReportedData(AReportedModel);
            GenerateHZDataFromChild(AReportedModel);
        }

        public override void GenerateSelectedReportedData(IGSPModel ASelectedReportedModel)
        {
            base.GenerateSelectedReportedData(ASelectedReportedModel);
            GenerateHZDataFromChild(ASelectedReportedModel);
        }

        #endregion
    }
}
