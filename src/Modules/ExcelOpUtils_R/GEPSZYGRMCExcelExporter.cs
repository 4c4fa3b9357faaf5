/*
 * Exports a master table with RY_ZS detail columns to Excel, using the CZYGRMC field, caption and
 * width arrays. Execute builds one column layout for the master view from array entries 0–12 and
 * one for the detail view from entries 13–19. It then hands both layouts to the base DoExecute,
 * typed to this exporter. InitDetailExportInfos records the RYID link and the RY_ZS column range
 * for each detail layout; this is the same 13–19 range that GEPSZYGRMCImport reads back.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;
using System.Collections.Generic;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    public class GEPSZYGRMCExcelExporter : GEPSMasterDetailExcelExporter
    {
        /// <summary>
        /// Each AddCol takes the system field, the import caption twice and the width at the same
        /// index. The four arrays therefore need at least 20 entries to serve both layouts.
        /// </summary>
        public static GEPSExcelTableInfo CreateRYMCExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo tableInfo = new GEPSExcelTableInfo(AView);
            for (int i = 0; i <= 12; i++)
            {
                tableInfo.AddCol(ExcelZDConsts.CZYGRMCSystemFields[i],
                    ExcelZDConsts.CZYGRMCImportFields[i],
                    ExcelZDConsts.CZYGRMCImportFields[i],
                    ExcelZDConsts.CZYGRMCFieldWidths[i]);
            }
            return tableInfo;
        }

        public static GEPSExcelTableInfo CreateRYZSExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo tableInfo = new GEPSExcelTableInfo(AView);
            for (int i = 13; i <= 19; i++)
            {
                tableInfo.AddCol(ExcelZDConsts.CZYGRMCSystemFields[i],
                    ExcelZDConsts.CZYGRMCImportFields[i],
                    ExcelZDConsts.CZYGRMCImportFields[i],
                    ExcelZDConsts.CZYGRMCFieldWidths[i]);
            }
            return tableInfo;
        }

        public static void Execute(
            IGSPView ARYView,
            IGSPView AZSView)
        {
            GEPSExcelTableInfo RYMCExcelTableInfo = GEPSZYGRMCExcelExporter.CreateRYMCExcelTableInfo(ARYView);
            // The detail list passed below holds only this one layout, so InitDetailExportInfos
            // adds a single detail info.
            GEPSExcelTableInfo RYJCCExcelTableInfo = GEPSZYGRMCExcelExporter.CreateRYZSExcelTableInfo(AZSView);

            DoExecute<GEPSZYGRMCExcelExporter>(
                RYMCExcelTableInfo,
                new List<GEPSExcelTableInfo>() { RYJCCExcelTableInfo });
        }

        protected override void InitDetailExportInfos(
            List<GEPSExcelTableInfo> ADetailExcelTableInfos)
        {
            base.InitDetailExportInfos(ADetailExcelTableInfos);
            for (int i = 0; i <= ADetailExcelTableInfos.Count - 1; i++)
            {
                FDetailExportInfos.Add(new GEPSDetailExportInfo());
                FDetailExportInfos[i].ExcelTableInfo = ADetailExcelTableInfos[i];
                FDetailExportInfos[i].TableName = ADetailExcelTableInfos[i].FView.Table.Name;
                FDetailExportInfos[i].MasterIDFieldName = "RYID";

                // The column range is chosen by table name, ignoring case. Any other table keeps
                // the default range.
                if (FDetailExportInfos[i].TableName.ToLower().Equals("RY_ZS".ToLower()))
                {
                    FDetailExportInfos[i].StartColNo = 13;
                    FDetailExportInfos[i].EndColNo = 19;
                }
            }
        }
    }
}
