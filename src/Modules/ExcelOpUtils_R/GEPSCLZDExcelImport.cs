/*
 * Sets up the material dictionary import on top of GEPSLBExcelImport. OnInitialize fills the
 * base's field lists from the material arrays in ExcelZDConsts and names CL_CLLBZD as the category
 * table and CL_CLZD as the item table. DoImportRecord passes every imported field value to
 * ExcelOpUtils.DoImportDetailTable. The table info that drives this detail import is built from
 * the import view on the first record and reused for every record after it.
 */
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Grids;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.C1Excel;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    #region 材料Excel导入
    #region 材料

    public class GEPSCLZDExcelImport : GEPSLBExcelImport
    {
        public GEPSExcelTableInfo FCLExcelTableInfo { get; set; }

        public GEPSCLZDExcelImport(Form AOwner)
            : base(AOwner)
        {

        }

        protected override void DoImportRecord(IGSPRecord ARecord, IGSPRecordList AImportedRecords, string AFieldName, string AFieldValue)
        {
            // The table info is built only while the field is still null. A value assigned to
            // FCLExcelTableInfo before the import starts is therefore used as it is, and the
            // import view is read at most once per importer.
            if (FCLExcelTableInfo == null)
                FCLExcelTableInfo = ExcelZDUtils.CreateCLExcelTableInfo(this.FImportView);
            //导入明细
            ExcelOpUtils.DoImportDetailTable(ARecord, AImportedRecords, AFieldName, AFieldValue, FCLExcelTableInfo);
        }

        protected override void OnInitialize()
        {
            // Only FLBImportFields is replaced by a new list. The other lists are appended to, so
            // the base must have created them before this runs.
            FLBImportFields = new List<string>();
            for (int i = 0; i <= ExcelZDConsts.CCLSystemFields.Length - 1; i++)
                FSystemFields.Add(ExcelZDConsts.CCLSystemFields[i]);
            for (int i = 0; i <= ExcelZDConsts.CCLLBImportFields.Length - 1; i++)
                FLBImportFields.Add(ExcelZDConsts.CCLLBImportFields[i]);
            for (int i = 0; i <= ExcelZDConsts.CCLImportFields.Length - 1; i++)
            {
                // Each material import field is added to both lists, serving as its own display
                // expression.
                FImportFields.Add(ExcelZDConsts.CCLImportFields[i]);
                FDisplayExprs.Add(ExcelZDConsts.CCLImportFields[i]);
            }
            for (int i = 0; i <= ExcelZDConsts.CCLMatchKeys.Length - 1; i++)
                FMatchKeys.Add(ExcelZDConsts.CCLMatchKeys[i]);
            for (int i = 0; i <= ExcelZDConsts.CCLRequiredFields.Length - 1; i++)
                FRequiredFields.Add(ExcelZDConsts.CCLRequiredFields[i]);
            // The ID field names, the table names, CurrentZDType and the flag are what set this
            // importer apart from the machinery importers that share the same base.
            FLBIDFieldName = "CLLBID";
            FLBPIDFieldName = "CLLBPID";
            FLBTableName = "CL_CLLBZD";
            FTableName = "CL_CLZD";
            CurrentZDType = ZDType.CLZD;
            FIsCLZDImport = true;
        }
    }

    #endregion


    #endregion
}
