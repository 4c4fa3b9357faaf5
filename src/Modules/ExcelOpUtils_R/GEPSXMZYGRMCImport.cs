/*
 * Imports an Excel sheet in which each row holds a master record in columns up to 12, plus detail
 * records in fixed column ranges: RY_ZS in 13–19 and RY_JCCJL in 20–22. Execute builds an
 * instance, wires in the model, import view and detail views, and then either imports straight
 * away or opens the dialog. During import, DoImportRecord remembers the latest master record and
 * copies its RYID into each detail record that follows. The shared FCurrentMasterRecord field is
 * what ties the details to the master imported before them.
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
    //项目总劳动工日明细
    public class GEPSXMZYGRMCImport : GEPSMasterDetailExcelImport
    {
        /// <summary>
        /// Last master record seen by DoImportRecord. Detail records read their RYID from it, so a
        /// master record must be imported before its details.
        /// </summary>
        private IGSPRecord FCurrentMasterRecord;

        public GEPSXMZYGRMCImport(Form AOwner)
            : base(AOwner)
        {
        }

        protected override void DoImportRecord(IGSPRecord ARecord, IGSPRecordList AImportedRecords, string AFieldName, string AFieldValue)
        {
            base.DoImportRecord(ARecord, AImportedRecords, AFieldName, AFieldValue);

            // A record is recognised as a master by comparing its table with the import view's
            // table. Master records only update the remembered master and skip the detail linkage
            // below.
            if (ARecord.Table == FImportView.Table)
            {
                FCurrentMasterRecord = ARecord;
                return;
            }

            // Each detail info whose view table matches the record's table copies the master's
            // RYID as an integer. For example, a master with RYID 57 gives every following RY_ZS
            // or RY_JCCJL record RYID 57.
            for (int i = 0; i <= FDetailImportInfos.Count - 1; i++)
            {
                if (FDetailImportInfos[i].ImportView.Table == ARecord.Table)
                {
                    ARecord.SetAsInteger(FDetailImportInfos[i].MasterIDFieldName, FCurrentMasterRecord.GetAsInteger(FDetailImportInfos[i].MasterIDFieldName));
                }
            }
        }

        /// <summary>
        /// Returns false when the user cancels the file choice, true after a direct import, and
        /// otherwise whether the dialog closed with OK.
        /// </summary>
        public static bool Execute(IGSPModel AModel, IGSPView AImportView, List<IGSPView> ADetailViews, string AFieldValues = "")
        {
            bool result = false;
            string FileName = "";

            if (!ExcelOpUtils.SelectImportExcelFile(out FileName))
            {
                return result;
            }

            GEPSXMZYGRMCImport FRM = new GEPSXMZYGRMCImport(null);
            FRM.FModel = AModel;
            FRM.FImportView = AImportView;

            // The table name falls back to the import view's table only while it still holds the
            // "Null" marker that OnInitialize assigns.
            if (FRM.FTableName == "Null" && FRM.FImportView != null)
            {
                FRM.FTableName = FRM.FImportView.Table.Name;
            }
            FRM.FFieldValues = AFieldValues;
            FRM.InitDetailInfos(ADetailViews);

            FRM.SetFileName(FileName);
            // When every system field has a matching Excel column, the import runs with no dialog.
            // Even one unmatched field sends the user to the dialog instead.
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
                // Every detail table links to the master through RYID. The table name checks below
                // ignore case, and a table named neither RY_ZS nor RY_JCCJL keeps the default
                // column range.
                FDetailImportInfos[i].MasterIDFieldName = "RYID";

                if (FDetailImportInfos[i].TableName.ToLower().Equals("RY_ZS".ToLower()))
                {
                    FDetailImportInfos[i].StartColNo = 13;
                    FDetailImportInfos[i].EndColNo = 19;
                    FDetailImportInfos[i].SpecColName = "证书名称";
                }

                if (FDetailImportInfos[i].TableName.ToLower().Equals("RY_JCCJL".ToLower()))
                {
                    FDetailImportInfos[i].StartColNo = 20;
                    FDetailImportInfos[i].EndColNo = 22;
                    FDetailImportInfos[i].SpecColName = "进场日期";
                }
            }
        }

        protected override void OnInitialize()
        {
            

            // The same system fields are added again as match keys below, so every system field
            // takes part in matching.
            for (int i = 0; i <= ExcelZDConsts.CZYGRGLSystemFields.Length - 1; i++)
            {
                FSystemFields.Add(ExcelZDConsts.CZYGRGLSystemFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CZYGRGLImportFields.Length - 1; i++)
            {
                FImportFields.Add(ExcelZDConsts.CZYGRGLImportFields[i]);
                FDisplayExprs.Add(ExcelZDConsts.CZYGRGLImportFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CZYGRGLSystemFields.Length - 1; i++)
            {
                FMatchKeys.Add(ExcelZDConsts.CZYGRGLSystemFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts.CZYGRGLRequiredFields.Length - 1; i++)
            {
                FRequiredFields.Add(ExcelZDConsts.CZYGRGLRequiredFields[i]);
            }

            FTableName = "Null";
            // The master columns end at 12, just before the RY_ZS range that starts at 13.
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
