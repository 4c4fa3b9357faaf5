/*
 * Exports a master table with two detail tables, RY_JCCJL and RY_ZS, to Excel. It uses the CGZRYMC
 * field and caption arrays together with CRYMCFieldWidths. The three Create methods slice these
 * arrays into master columns 0–13, RY_ZS columns 14–20 and RY_JCCJL columns 21–23. Execute then
 * passes the master layout plus both detail layouts to the base DoExecute. InitDetailExportInfos
 * links each detail to the master by RYID and assigns its column range by table name, matching the
 * ranges GEPSZYRYGLImport reads.
 */
using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.C1Extension;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    public class GEPSZYRYGLExporter:GEPSMasterDetailExcelExporter
    {
        /// <summary>
        /// Array indexes equal column positions, so the three arrays need at least 24 entries to
        /// cover all three layouts.
        /// </summary>
        public static GEPSExcelTableInfo CreateRYMCExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo tableInfo = new GEPSExcelTableInfo(AView);
            for (int i = 0; i <= 13; i++)
            {
                tableInfo.AddCol(ExcelZDConsts.CGZRYMCSystemFields[i],
                    ExcelZDConsts.CGZRYMCImportFields[i],
                    ExcelZDConsts.CGZRYMCImportFields[i],
                    ExcelZDConsts.CRYMCFieldWidths[i]);
            }
            return tableInfo;
        }

        public static GEPSExcelTableInfo CreateRYJCCExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo tableInfo = new GEPSExcelTableInfo(AView);
            // Indexes 21–23 match StartColNo 21 and EndColNo 23, which InitDetailExportInfos sets
            // for RY_JCCJL.
            for (int i = 21; i <= 23; i++)
            {
                tableInfo.AddCol(ExcelZDConsts.CGZRYMCSystemFields[i],
                    ExcelZDConsts.CGZRYMCImportFields[i],
                    ExcelZDConsts.CGZRYMCImportFields[i],
                    ExcelZDConsts.CRYMCFieldWidths[i]);
            }
            return tableInfo;
        }

        public static GEPSExcelTableInfo CreateRYZSExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo tableInfo = new GEPSExcelTableInfo(AView);
            // Indexes 14–20 match the RY_ZS range set in InitDetailExportInfos, and sit between
            // the master block and the RY_JCCJL block.
            for (int i = 14; i <= 20; i++)
            {
                tableInfo.AddCol(ExcelZDConsts.CGZRYMCSystemFields[i],
                    ExcelZDConsts.CGZRYMCImportFields[i],
                    ExcelZDConsts.CGZRYMCImportFields[i],
                    ExcelZDConsts.CRYMCFieldWidths[i]);
            }
            return tableInfo;
        }

        public static void Execute(
            IGSPView ARYView,
            IGSPView AJCCView,
            IGSPView AZSView)
        {
            GEPSExcelTableInfo RYMCExcelTableInfo = GEPSZYRYGLExporter.CreateRYMCExcelTableInfo(ARYView);
            GEPSExcelTableInfo RYJCCExcelTableInfo = GEPSZYRYGLExporter.CreateRYJCCExcelTableInfo(AJCCView);
            GEPSExcelTableInfo RYZSExcelTableInfo = GEPSZYRYGLExporter.CreateRYZSExcelTableInfo(AZSView);

            // The RY_JCCJL layout is listed before RY_ZS. Column ranges are assigned by table name
            // below, so this list order does not decide which columns each table gets.
            DoExecute<GEPSZYRYGLExporter>(
                RYMCExcelTableInfo,
                new List<GEPSExcelTableInfo>() { RYJCCExcelTableInfo, RYZSExcelTableInfo });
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

                // The table name checks ignore case. A detail table that matches neither name
                // keeps the default range.
                if (FDetailExportInfos[i].TableName.ToLower().Equals("RY_JCCJL".ToLower()))
                {
                    FDetailExportInfos[i].StartColNo = 21;
                    FDetailExportInfos[i].EndColNo = 23;
                }

                if (FDetailExportInfos[i].TableName.ToLower().Equals("RY_ZS".ToLower()))
                {
                    FDetailExportInfos[i].StartColNo = 14;
                    FDetailExportInfos[i].EndColNo = 20;
                }
            }
        }
    }
}
