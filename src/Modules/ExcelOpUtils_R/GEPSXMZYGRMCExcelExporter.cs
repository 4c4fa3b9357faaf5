/*
 * Exports on-site personnel to Excel as a master table with two detail tables, certificates and
 * inspection records. Each of the three table infos takes a fixed slice of the parallel CZYGRGL
 * arrays in ExcelZDConsts: entries 0 to 12 for the person view, 13 to 19 for certificates, and 20
 * to 22 for inspections. Execute builds all three and passes the master info and both detail infos
 * to the generic master-detail export. InitDetailExportInfos then links each detail table to its
 * master by RYID and places it in the same column range its table info was built from.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;


namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    #region 项目现场人员

    public class GEPSXMZYGRMCExcelExporter : GEPSMasterDetailExcelExporter
    {

        public static GEPSExcelTableInfo CreateRYMCExcelTableInfo(IGSPView AView)
        {
            // Every AddCol call reads one index across three parallel arrays and passes the import
            // field name as both the second and the third argument.
            GEPSExcelTableInfo MRYMCExcelTableInfo = new GEPSExcelTableInfo(AView);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[0], ExcelZDConsts.CZYGRGLImportFields[0], ExcelZDConsts.CZYGRGLImportFields[0], ExcelZDConsts.CZYGRGLFieldWidths[0]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[1], ExcelZDConsts.CZYGRGLImportFields[1], ExcelZDConsts.CZYGRGLImportFields[1], ExcelZDConsts.CZYGRGLFieldWidths[1]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[2], ExcelZDConsts.CZYGRGLImportFields[2], ExcelZDConsts.CZYGRGLImportFields[2], ExcelZDConsts.CZYGRGLFieldWidths[2]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[3], ExcelZDConsts.CZYGRGLImportFields[3], ExcelZDConsts.CZYGRGLImportFields[3], ExcelZDConsts.CZYGRGLFieldWidths[3]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[4], ExcelZDConsts.CZYGRGLImportFields[4], ExcelZDConsts.CZYGRGLImportFields[4], ExcelZDConsts.CZYGRGLFieldWidths[4]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[5], ExcelZDConsts.CZYGRGLImportFields[5], ExcelZDConsts.CZYGRGLImportFields[5], ExcelZDConsts.CZYGRGLFieldWidths[5]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[6], ExcelZDConsts.CZYGRGLImportFields[6], ExcelZDConsts.CZYGRGLImportFields[6], ExcelZDConsts.CZYGRGLFieldWidths[6]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[7], ExcelZDConsts.CZYGRGLImportFields[7], ExcelZDConsts.CZYGRGLImportFields[7], ExcelZDConsts.CZYGRGLFieldWidths[7]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[8], ExcelZDConsts.CZYGRGLImportFields[8], ExcelZDConsts.CZYGRGLImportFields[8], ExcelZDConsts.CZYGRGLFieldWidths[8]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[9], ExcelZDConsts.CZYGRGLImportFields[9], ExcelZDConsts.CZYGRGLImportFields[9], ExcelZDConsts.CZYGRGLFieldWidths[9]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[10], ExcelZDConsts.CZYGRGLImportFields[10], ExcelZDConsts.CZYGRGLImportFields[10], ExcelZDConsts.CZYGRGLFieldWidths[10]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[11], ExcelZDConsts.CZYGRGLImportFields[11], ExcelZDConsts.CZYGRGLImportFields[11], ExcelZDConsts.CZYGRGLFieldWidths[11]);
            MRYMCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[12], ExcelZDConsts.CZYGRGLImportFields[12], ExcelZDConsts.CZYGRGLImportFields[12], ExcelZDConsts.CZYGRGLFieldWidths[12]);
            return MRYMCExcelTableInfo;
        }
        public static GEPSExcelTableInfo CreateRYZSExcelTableInfo(IGSPView AView)
        {
            // Entries 13 to 19 must stay in line with StartColNo 13 and EndColNo 19, which
            // InitDetailExportInfos sets for RY_ZS.
            GEPSExcelTableInfo MRYZSExcelTableInfo = new GEPSExcelTableInfo(AView);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[13], ExcelZDConsts.CZYGRGLImportFields[13], ExcelZDConsts.CZYGRGLImportFields[13], ExcelZDConsts.CZYGRGLFieldWidths[13]);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[14], ExcelZDConsts.CZYGRGLImportFields[14], ExcelZDConsts.CZYGRGLImportFields[14], ExcelZDConsts.CZYGRGLFieldWidths[14]);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[15], ExcelZDConsts.CZYGRGLImportFields[15], ExcelZDConsts.CZYGRGLImportFields[15], ExcelZDConsts.CZYGRGLFieldWidths[15]);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[16], ExcelZDConsts.CZYGRGLImportFields[16], ExcelZDConsts.CZYGRGLImportFields[16], ExcelZDConsts.CZYGRGLFieldWidths[16]);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[17], ExcelZDConsts.CZYGRGLImportFields[17], ExcelZDConsts.CZYGRGLImportFields[17], ExcelZDConsts.CZYGRGLFieldWidths[17]);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[18], ExcelZDConsts.CZYGRGLImportFields[18], ExcelZDConsts.CZYGRGLImportFields[18], ExcelZDConsts.CZYGRGLFieldWidths[18]);
            MRYZSExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[19], ExcelZDConsts.CZYGRGLImportFields[19], ExcelZDConsts.CZYGRGLImportFields[19], ExcelZDConsts.CZYGRGLFieldWidths[19]);
            return MRYZSExcelTableInfo;
        }
        public static GEPSExcelTableInfo CreateRYJCCExcelTableInfo(IGSPView AView)
        {
            // Entries 20 to 22 must stay in line with the RY_JCCJL range 20 to 22. Together the
            // three builders need at least 23 entries in each array.
            GEPSExcelTableInfo MRYJCCExcelTableInfo = new GEPSExcelTableInfo(AView);
            MRYJCCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[20], ExcelZDConsts.CZYGRGLImportFields[20], ExcelZDConsts.CZYGRGLImportFields[20], ExcelZDConsts.CZYGRGLFieldWidths[20]);
            MRYJCCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[21], ExcelZDConsts.CZYGRGLImportFields[21], ExcelZDConsts.CZYGRGLImportFields[21], ExcelZDConsts.CZYGRGLFieldWidths[21]);
            MRYJCCExcelTableInfo.AddCol(ExcelZDConsts.CZYGRGLSystemFields[22], ExcelZDConsts.CZYGRGLImportFields[22], ExcelZDConsts.CZYGRGLImportFields[22], ExcelZDConsts.CZYGRGLFieldWidths[22]);
            return MRYJCCExcelTableInfo;
        }


        public static void Execute(IGSPView ARYView, IGSPView AZSView,IGSPView AJCCView)
        {
            GEPSExcelTableInfo MRYMCExcelTableInfo = CreateRYMCExcelTableInfo(ARYView);
            GEPSExcelTableInfo MRYZSExcelTableInfo = CreateRYZSExcelTableInfo(AZSView);
            GEPSExcelTableInfo MRYJCCExcelTableInfo = CreateRYJCCExcelTableInfo(AJCCView);
            // The certificate info comes before the inspection info, and this order decides their
            // positions in FDetailExportInfos.
            GEPSMasterDetailExcelExporter.DoExecute<GEPSXMZYGRMCExcelExporter>(MRYMCExcelTableInfo, new List<GEPSExcelTableInfo>() { MRYZSExcelTableInfo, MRYJCCExcelTableInfo });
        }

        protected override void InitDetailExportInfos(List<GEPSExcelTableInfo> ADetailExcelTableInfos)
        {
             // FDetailExportInfos[i] refers to the entry just added only if the list is empty when
             // the loop starts, so the base call must leave it empty.
             base.InitDetailExportInfos(ADetailExcelTableInfos);
             for (int i = 0; i <= ADetailExcelTableInfos.Count - 1; i++)
             {
                 FDetailExportInfos.Add(new GEPSDetailExportInfo());
                 FDetailExportInfos[i].ExcelTableInfo = ADetailExcelTableInfos[i];
                 FDetailExportInfos[i].TableName = ADetailExcelTableInfos[i].FView.Table.Name;
                 FDetailExportInfos[i].MasterIDFieldName = "RYID";
                 // Table names are compared case-insensitively through ToLower. A detail table
                 // with any other name keeps whatever column numbers a new GEPSDetailExportInfo
                 // starts with.
                 if (FDetailExportInfos[i].TableName.ToLower().Equals(("RY_ZS").ToLower()))
                 {
                     FDetailExportInfos[i].StartColNo = 13;//包含开始列
                     FDetailExportInfos[i].EndColNo = 19;//包含结束列
                 }
                 if (FDetailExportInfos[i].TableName.ToLower().Equals(("RY_JCCJL").ToLower()))
                 {
                     FDetailExportInfos[i].StartColNo = 20;//包含开始列
                     FDetailExportInfos[i].EndColNo = 22;//包含结束列
                 }
             }
        }
      
        
       
    }
    #endregion
}
