using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GSP.WinForm
{
    /// <summary>
    /// Writes the text of an Excel cell into a field: by the field's type, or, for a display expression
    /// "~FK.F" over the foreign key field, the ID of the master record whose F has that text.
    /// </summary>
    public static class GSPExcelHelper
    {
        public static void ExcelValueToFieldValue(IGSPField AField, string ADisplayExpr, string AValue)
        {
            ExcelValueToFieldValue(AField, ADisplayExpr, AValue, null);
        }

        /// <summary>AMasterRecords, when given, gathers the master record the value named.</summary>
        public static void ExcelValueToFieldValue(IGSPField AField, object ADisplayExpr, string AValue, ICollection<IGSPRecord> AMasterRecords)
        {
            if (AField == null)
                return;
            string LExpr = ADisplayExpr as string ?? (ADisplayExpr is TGSPFieldInfo ? ((TGSPFieldInfo)ADisplayExpr).DisplayExpr ?? ((TGSPFieldInfo)ADisplayExpr).FieldName : null);
            string LText = (AValue ?? "").Trim();
            int LDot = string.IsNullOrEmpty(LExpr) ? -1 : LExpr.IndexOf('.');
            if (LDot < 0 || !LExpr.StartsWith("~") || !string.Equals(LExpr.Substring(1, LDot - 1), AField.FieldName, StringComparison.OrdinalIgnoreCase))
            {
                GSPDBCustomGrid.WriteField(AField, LText);
                return;
            }
            if (LText.Length == 0)
            {
                AField.IsNull = true;
                return;
            }
            IGSPRecord LMaster = FindMaster(AField, LExpr.Substring(LDot + 1), LText);
            if (LMaster == null)
                throw new GSPException(string.Format("[{0}]中找不到“{1}”", AField.FieldSchema == null ? AField.FieldName : AField.FieldSchema.DisplayName, LText), 0);
            AField.AsInteger = LMaster.ID;
            if (AMasterRecords != null)
                AMasterRecords.Add(LMaster);
        }

        /// <summary>The record of AField's master table (or of AList) whose AMasterField reads AText.</summary>
        public static IGSPRecord FindMaster(IGSPField AField, string AMasterField, string AText, IEnumerable<IGSPRecord> AList = null)
        {
            if (AList == null)
            {
                IGSPTable LTable = MasterTable(AField);
                if (LTable == null)
                    return null;
                AList = LTable.CreateRecordList();
            }
            foreach (IGSPRecord LRecord in AList)
                if (string.Equals(LRecord.GetAsString(AMasterField), AText, StringComparison.OrdinalIgnoreCase))
                    return LRecord;
            return null;
        }

        /// <summary>The table a foreign key field points at, found in the model of the field's table.</summary>
        public static IGSPTable MasterTable(IGSPField AField)
        {
            IGSPForeignKeyFieldSchema LSchema = AField.FieldSchema as IGSPForeignKeyFieldSchema;
            IGSPModel LModel = AField.Record == null ? null : AField.Record.Table.Model;
            if (LSchema == null || string.IsNullOrEmpty(LSchema.MasterTableName) || LModel == null)
                return null;
            return LModel.FindTable(LSchema.MasterTableName);
        }
    }
}
