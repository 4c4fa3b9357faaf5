/*
 * Imports the sheet layout that GEPSZYRYGLExporter writes: master fields in columns up to 13,
 * RY_ZS in 14–20 and RY_JCCJL in 21–23, with field lists taken from the CGZRYMC arrays.
 * OnInitialize fills the system, import, display, match-key and required lists. InitDetailInfos
 * describes each detail view with its RYID link, column range and a column caption. No
 * DoImportRecord override or Execute is declared here, so record linkage and start-up come from
 * the base class.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    public class GEPSZYRYGLImport : GEPSMasterDetailExcelImport
    {
        public GEPSZYRYGLImport(Form AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Answers true to the base class's OverrideMaster query in every case.
        /// </summary>
        protected override bool OverrideMaster()
        {
            return true;
        }

        protected override void OnInitialize()
        {
            for (int i = 0; i <= ExcelZDConsts.CGZRYMCSystemFields.Length - 1; i++)
            {
                FSystemFields.Add(ExcelZDConsts.CGZRYMCSystemFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CGZRYMCImportFields.Length - 1; i++)
            {
                FImportFields.Add(ExcelZDConsts.CGZRYMCImportFields[i]);
                FDisplayExprs.Add(ExcelZDConsts.CGZRYMCImportFields[i]);
            }

            // Match keys come from their own CGZRYMCMatchKeys array rather than from the system
            // fields.
            for (int i = 0; i <= ExcelZDConsts.CGZRYMCMatchKeys.Length - 1; i++)
            {
                FMatchKeys.Add(ExcelZDConsts.CGZRYMCMatchKeys[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CGZRYMCRequiredFields.Length - 1; i++)
            {
                FRequiredFields.Add(ExcelZDConsts.CGZRYMCRequiredFields[i]);
            }

            FTableName = "Null";
            // The master columns end at 13, just before the RY_ZS range that starts at 14.
            FEndColNo = 13;
        }

        protected override void InitDetailInfos(List<IGSPView> ADetailViews)
        {
            for (int i = 0; i <= ADetailViews.Count - 1; i++)
            {
                FDetailImportInfos.Add(new GEPSDetailImportInfo());
                FDetailImportInfos[i].ImportView = ADetailViews[i];
                FDetailImportInfos[i].TableName = ADetailViews[i].Table.Name;
                FDetailImportInfos[i].MasterIDFieldName = "RYID";

                // Ranges are chosen by table name, ignoring case. Other detail tables keep the
                // defaults but still link by RYID.
                if (FDetailImportInfos[i].TableName.ToLower().Equals("RY_JCCJL".ToLower()))
                {
                    FDetailImportInfos[i].StartColNo = 21;
                    FDetailImportInfos[i].EndColNo = 23;
                    FDetailImportInfos[i].SpecColName = "进场日期";
                }

                if (FDetailImportInfos[i].TableName.ToLower().Equals("RY_ZS".ToLower()))
                {
                    FDetailImportInfos[i].StartColNo = 14;
                    FDetailImportInfos[i].EndColNo = 20;
                    FDetailImportInfos[i].SpecColName = "证书名称";
                }
            }
        }
    }
}
