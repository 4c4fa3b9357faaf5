/*
 * Provides a popup editor that picks several QMC values from a grid and writes them back into one
 * comma-separated field. OnInit maps the edit field when no mapping is configured. If NeedInitData
 * is set, OnAfterActive calls InitData, which clears every check flag in the frame's table and
 * re-checks rows whose QMC matches an entry of the stored value. Stored entries that match no row
 * are kept in FSGBWNotInJDRW. OnSaveData writes those entries back first, followed by the QMC of
 * each selected record.
 */
using System;
using System.Windows.Forms;
using Braletor.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSSGBWMultiSelectPopupEditor", DisplayName = "多选施工部位")]
    public class GEPSSGBWMultiSelectPopupEditor : GEPSModifyFieldEditor
    {
        private string FCheckFieldName = string.Empty;
        /// <summary>
        /// 选中字段
        /// </summary>
        public string CheckFieldName
        {
            get { return FCheckFieldName; }
            set { FCheckFieldName = value; }
        }
        /// <summary>
        /// Holds the stored entries that InitData could not locate in the selection table, joined
        /// with commas, so that saving keeps them.
        /// </summary>
        private string FSGBWNotInJDRW = string.Empty;
        
        protected override GSPUserControl CreateFrame()
        {
           return new GEPSSGBWMultiSelectPopupFrame(FCurrentOrgID);
        }

        /// <summary>
        /// 选择表
        /// </summary>
        protected IGSPTable SelectTable
        {
            get { return GetSelectTable(); }
        }
        
        protected override void OnSaveData()
        {
            if (ModifyViewEditor == null)
            {
                base.OnSaveData();
                return;
            }
            if (MappingFields.Count == 0) return;
            IGSPRecordList recs = EditorFrame.GetSelectedRecords();
            // The field is first reset to the unmatched entries, and then each selected QMC is
            // appended. A comma goes before an item unless it is the first one and there were no
            // unmatched entries. For example, unmatched "A" with selected "B" and "C" gives
            // "A,B,C".
            EditRecord.SetAsString(MappingFields.AsString, FSGBWNotInJDRW);
            for (int i = 0; i < recs.Count; i++)
            {
                EditRecord.SetAsString(MappingFields.AsString, (i > 0 || !string.IsNullOrEmpty(FSGBWNotInJDRW) ? EditRecord.GetAsString(MappingFields.AsString) + "," : "") + recs[i].GetAsString("QMC").Trim());
            }
        }

        private int FCurrentOrgID;

        public int CurrentOrgID
        {
            get { return FCurrentOrgID; }
            set { FCurrentOrgID = value; }
        }

        private bool FNeedInitData;

        public bool NeedInitData
        {
            get { return FNeedInitData; }
            set { FNeedInitData = value; }
        }

        protected override void OnInit()
        {
            base.OnInit();
            if (EditField != null && MappingFields.Count == 0)
            {
                // With no configured mapping, the edited field is mapped to RWID.
                MappingFields.Add(EditField.FieldName, "RWID");
            }
        }

        protected override void OnAfterActive()
        {
            base.OnAfterActive();
            if (NeedInitData)
                InitData();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            FNeedInitData = GetConfigBoolVal("NeedInitData", FNeedInitData);
            FCheckFieldName = GetConfigStrVal("CheckFieldName", FCheckFieldName);
        }

        public virtual void InitData()
        {
            if (ModifyViewEditor == null) return;
            FSGBWNotInJDRW = "";
            // Sets the check column to false for all rows through SQL before re-marking, so
            // earlier selections are not carried over.
            SelectTable.ExecuteSQL(string.Format("update {0} set {1} = false", SelectTable.Name, CheckFieldName), false);

            if (!string.IsNullOrEmpty(MappingFields.AsString))
            {
                IGSPRecord rec;
                string[] sgbwArr = MappingFields.AsString.Split(',');
                for (int i = 0; i < sgbwArr.Length; i++)
                {
                    rec = SelectTable.Locate("QMC", Convert.ToString(sgbwArr[i]).Trim());
                    if (rec != null) rec.SetAsBoolean(CheckFieldName, true);
                    else FSGBWNotInJDRW = (string.IsNullOrEmpty(FSGBWNotInJDRW) ? "" : (FSGBWNotInJDRW + ",")) + Convert.ToString(sgbwArr[i]).Trim();
                }
            }
        }

        public virtual IGSPTable GetSelectTable()
        {
            IGSPTable selTable = (this.Frame as GEPSSGBWMultiSelectPopupFrame).SGBWMultiSelectDetailFrame.tblData.TableIntf;
            return selTable;
        }
    }
   
}
