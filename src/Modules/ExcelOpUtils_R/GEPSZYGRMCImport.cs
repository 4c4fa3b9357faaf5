/*
 * Imports a master table with RY_ZS detail columns from Excel, matching the layout
 * GEPSZYGRMCExcelExporter writes: master fields in columns up to 12 and RY_ZS fields in 13–19.
 * Execute configures an instance from the model, import view and detail views. It then imports
 * directly when all system fields are matched, or shows the dialog otherwise. As records are
 * imported, DoImportRecord keeps the most recent master record in FCurrentMasterRecord and copies
 * its RYID into the detail records that follow it.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    //总·劳动工日明细
    public class GEPSZYGRMCImport : GEPSMasterDetailExcelImport
    {
        /// <summary>
        /// Holds the last imported master record, and stays null until the first one arrives.
        /// </summary>
        private IGSPRecord FCurrentMasterRecord;

        public GEPSZYGRMCImport(Form AOwner)
            : base(AOwner)
        {
        }

        protected override void DoImportRecord(IGSPRecord ARecord, IGSPRecordList AImportedRecords, string AFieldName, string AFieldValue)
        {
            base.DoImportRecord(ARecord, AImportedRecords, AFieldName, AFieldValue);

            if (ARecord.Table == FImportView.Table)
            {
                FCurrentMasterRecord = ARecord;
                return;
            }

            for (int i = 0; i <= FDetailImportInfos.Count - 1; i++)
            {
                // The null check means a detail record that arrives before any master record gets
                // no RYID from this method.
                if (FDetailImportInfos[i].ImportView.Table == ARecord.Table && FCurrentMasterRecord != null)
                {
                    ARecord.SetAsInteger(FDetailImportInfos[i].MasterIDFieldName, FCurrentMasterRecord.GetAsInteger(FDetailImportInfos[i].MasterIDFieldName));
                }
            }
        }

        /// <summary>
        /// AFieldValues has no default here and is stored in FFieldValues unchanged. The result is
        /// false on a cancelled file choice, true after a direct import, and otherwise the dialog's
        /// OK result.
        /// </summary>
        public static bool Execute(IGSPModel AModel, IGSPView AImportView, List<IGSPView> ADetailViews, string AFieldValues)
        {
            bool result = false;
            string FileName = "";

            if (!ExcelOpUtils.SelectImportExcelFile(out FileName))
            {
                return result;
            }

            GEPSZYGRMCImport FRM = new GEPSZYGRMCImport(null);
            FRM.FModel = AModel;
            FRM.FImportView = AImportView;

            if (FRM.FTableName == "Null" && FRM.FImportView != null)
            {
                FRM.FTableName = FRM.FImportView.Table.Name;
            }
            FRM.FFieldValues = AFieldValues;
            FRM.InitDetailInfos(ADetailViews);
            FRM.SetFileName(FileName);

            // Only a full match of system fields skips the dialog. For example, with one system
            // field left unmatched, the user gets the dialog.
            if (FRM.MatchedFields() == FRM.FSystemFields.Count)
            {
                FRM.DoImport();
                result = true;
            }
            else
            {
                result = FRM.ShowDialog() == DialogResult.OK;
            }

            return result;
        }

        protected override void InitDetailInfos(List<IGSPView> ADetailViews)
        {
            for (int i = 0; i <= ADetailViews.Count - 1; i++)
            {
                FDetailImportInfos.Add(new GEPSDetailImportInfo());
                FDetailImportInfos[i].ImportView = ADetailViews[i];
                FDetailImportInfos[i].TableName = ADetailViews[i].Table.Name;
                // Only RY_ZS gets an explicit column range here, using a case-insensitive name
                // check. Other detail tables keep the defaults, but every detail table is linked
                // by RYID.
                FDetailImportInfos[i].MasterIDFieldName = "RYID";

                if (FDetailImportInfos[i].TableName.ToLower().Equals("RY_ZS".ToLower()))
                {
                    FDetailImportInfos[i].StartColNo = 13;
                    FDetailImportInfos[i].EndColNo = 19;
                    FDetailImportInfos[i].SpecColName = "证书名称";
                }
            }
        }

        protected override void OnInitialize()
        {


            for (int i = 0; i <= ExcelZDConsts.CZYGRMCSystemFields.Length - 1; i++)
            {
                FSystemFields.Add(ExcelZDConsts.CZYGRMCSystemFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CZYGRMCImportFields.Length - 1; i++)
            {
                FImportFields.Add(ExcelZDConsts.CZYGRMCImportFields[i]);
                FDisplayExprs.Add(ExcelZDConsts.CZYGRMCImportFields[i]);
            }

            // Every system field is also added as a match key.
            for (int i = 0; i <= ExcelZDConsts.CZYGRMCSystemFields.Length - 1; i++)
            {
                FMatchKeys.Add(ExcelZDConsts.CZYGRMCSystemFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CZYGRMCRequiredFields.Length - 1; i++)
            {
                FRequiredFields.Add(ExcelZDConsts.CZYGRMCRequiredFields[i]);
            }

            FTableName = "Null";
            // The master columns stop at 12, directly before the RY_ZS range.
            FEndColNo = 12;
        }

        /// <summary>
        /// Answers true to the base class's OverrideMaster query in every case.
        /// </summary>
        protected override bool OverrideMaster()
        {
            bool result = true;
            return result;
        }
    }
}
