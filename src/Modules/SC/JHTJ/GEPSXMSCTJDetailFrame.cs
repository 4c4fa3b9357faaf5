/*
 * Replaces YS generation entirely; the inherited step is not called. The single pass reads the
 * "CZTJHZ" table. For each row matched to a grid row by DWGCID, it builds a detail record and
 * writes a running total of FBWCCZ onto the grid row. The total restarts whenever DWGCID changes
 * between consecutive rows. For example, with rows (5, 10), (5, 20), (7, 3), row 5 ends at 30 and
 * row 7 at 3. With rows (5, 10), (7, 3), (5, 20), row 5 ends at 20.
 */
using System;
using Braletor.GEPS.ClientFramework.Templates;
using SCJHTJ = Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Modules.SC.JHTJ;


namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSXMSCTJDetailFrame : GEPSXMSCJHTJDetailFrame
    {
        private void XMGenerateYSData(IGSPModel AModel)
        {
            int i;
            // Starting at 0 means a first row with DWGCID 0 skips the reset, which is harmless
            // because currYSZ is already 0.
            int preDWGCID = 0;
            int currDWGCID;
            Double currYSZ = 0;

            IGSPTable SRCZTable = AModel.TableByName(GetSRCZTableName());
            IGSPRecord SRCZRecord;
            IGSPRecord XMJHRecord;
            IGSPView dataView = this.vpiBillDetail.View;

            #region  逐条修改掘进施工进度月度统计

            for (i = 0; i < SRCZTable.RecordCount; i++)
            {
                SRCZRecord = SRCZTable.GetRecords(i);
                currDWGCID = SRCZRecord.GetAsInteger("DWGCID"); // 记录本条记录施工活动的ID;

                XMJHRecord = dataView.Locate("DWGCID", currDWGCID);

                if (preDWGCID != currDWGCID) // 如果相邻记录之间的 DWGCID 不同，则本施工活动已经处理了（preDWGCID = 上一条DWGCID），只需将 currYSZ 置为0就可以了
                {
                    preDWGCID = currDWGCID;
                    currYSZ = 0;
                }
                if (XMJHRecord != null)
                {
                    GenerateCZMXRecord(SRCZRecord, XMJHRecord.ID, TJZQStrategy.GetHZCZMXJEFields()); // 改变累计完成
                    // Only matched rows add to the sum, and a match depends solely on DWGCID.
                    currYSZ += SRCZRecord.GetAsFloat("FBWCCZ");
                    // Each matched row overwrites the grid value, so after the last adjacent row
                    // the grid holds the group's total.
                    XMJHRecord.SetAsFloat("FBWCCZ", currYSZ); // 改变项目计划完成额
                }
            }

            #endregion
        }
        protected override string GetSRCZTableName()
        {
            return "CZTJHZ";
        }

        #region 项目掘进计划特有的方法 报 和 已实施

        public override bool CanHZCurrentYS()
        {
            // The same check as the monthly-plan frame, but without the module-code restriction.
            return base.ggBillDetail.DataSource.CurrentRecord != null && base.ggBillDetail.DataSource.CurrentRecord.Table.Name.Contains(TJZQStrategy.GetDetailTableName());

        }

        /// <summary>
        /// Does not call base, so only this pass runs.
        /// </summary>
        public override void GenerateYSData(IGSPModel AYSModel)
        {
            XMGenerateYSData(AYSModel);
        }

        public override void GenerateSelectedYSData(IGSPModel ASelectedYSModel)
        {
            XMGenerateYSData(ASelectedYSModel);
        }

        #endregion
    }
}
