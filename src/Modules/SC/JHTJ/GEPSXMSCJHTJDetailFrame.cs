/*
 * Extends report and YS generation so that each runs the inherited step first and then a
 * project-level pass on the same model. The YS pass reads the table named by GetSRCZTableName. For
 * each source row it locates the grid-view row with the same DWGCID and builds a detail record
 * under that row's ID from the strategy's amount fields. Subclasses choose the source table by
 * overriding GetSRCZTableName.
 */
using SCJHTJ = Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSXMSCJHTJDetailFrame : GEPSSCJHTJDetailFrame
    {
        /// <summary>
        /// 验收数据汇总到项目
        /// </summary>
        private void XMGenerateYSData(IGSPModel AModel)
        {
            int i;
            // The table name comes from the virtual GetSRCZTableName, which both subclasses shown
            // override.
            IGSPTable SRCZTable = AModel.TableByName(GetSRCZTableName());
            IGSPRecord SRCZRecord;
            IGSPRecord XMJHRecord;
            IGSPView dataView = this.vpiBillDetail.View;

            #region  逐条修改掘进施工进度月度计划

            for (i = 0; i < SRCZTable.RecordCount; i++)
            {
                SRCZRecord = SRCZTable.GetRecords(i);
                // Source rows whose DWGCID matches no row in the grid view are skipped without any
                // change.
                XMJHRecord = dataView.Locate("DWGCID", SRCZRecord.GetAsInteger("DWGCID"));
                if (XMJHRecord != null)
                {
                    GenerateCZMXRecord(SRCZRecord, XMJHRecord.ID, TJZQStrategy.GetHZCZMXJEFields()); // 改变累计完成
                }
            }

            #endregion
        }

        /// <summary>
        /// Returns an empty name here. Subclasses supply the real source table name.
        /// </summary>
        protected virtual string GetSRCZTableName()
        {
            return string.Empty;
        }

        #region 项目掘进计划特有的方法 报 和 已实施

        public override void GenerateReportedData(IGSPModel AReportedModel)
        {
            base.GenerateReportedData(AReportedModel);
            GenerateHZDataFromChild(AReportedModel);
        }

        public override void GenerateSelectedReportedData(IGSPModel ASelectedReportedModel)
        {
            base.GenerateSelectedReportedData(ASelectedReportedModel);
            GenerateHZDataFromChild(ASelectedReportedModel);
        }

        /// <summary>
        /// The inherited YS generation runs before the project pass, so the pass sees the view as
        /// the base step left it.
        /// </summary>
        public override void GenerateYSData(IGSPModel AYSModel)
        {
            base.GenerateYSData(AYSModel);
            XMGenerateYSData(AYSModel);
        }

        public override void GenerateSelectedYSData(IGSPModel ASelectedYSModel)
        {
            base.GenerateSelectedYSData(ASelectedYSModel);
            XMGenerateYSData(ASelectedYSModel);
        }

        #endregion
    }
}
