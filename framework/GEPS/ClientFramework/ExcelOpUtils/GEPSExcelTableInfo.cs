using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>
    /// The Excel columns of a view: title, field path ("F", "~FK.F", "~FK.~FK2.F"; empty for a column
    /// without field), display expression and width, and the cell values of a record.
    /// </summary>
    public class GEPSExcelTableInfo
    {
        private class TColInfo
        {
            public string Title;
            public string FieldName;
            public string DisplayExpr;
            public int Width;
        }

        private readonly List<TColInfo> FCols = new List<TColInfo>();

        public IGSPView FView;

        public GEPSExcelTableInfo(IGSPView AView)
        {
            FView = AView;
        }

        public void AddCol(string ATitle, string AFieldName, string ADisplayExpr, int AWidth)
        {
            FCols.Add(new TColInfo { Title = ATitle, FieldName = AFieldName ?? "", DisplayExpr = ADisplayExpr ?? "", Width = AWidth });
        }

        /// <summary>Binds the columns to the view's table: a column whose field the table lacks gets no field (empty cells).</summary>
        public void Compile()
        {
            if (FView == null)
                return;
            foreach (TColInfo LCol in FCols)
                if (FirstField(LCol.FieldName).Length > 0 && FView.Table.TableSchema.FindFieldSchema(FirstField(LCol.FieldName)) == null)
                    LCol.FieldName = "";
        }

        public int GetExcelColCount()
        {
            return FCols.Count;
        }

        /// <summary>Width of column ACol in twips (widths are given in pixels).</summary>
        public int GetExcelColWidths(int ACol)
        {
            return FCols[ACol].Width * 15;
        }

        public string GetExcelTitleName(int ACol)
        {
            return FCols[ACol].Title;
        }

        public string GetFieldName(int ACol)
        {
            return FCols[ACol].FieldName;
        }

        /// <summary>Value of column ACol for ARecord (null for none); AColSpan is left as it is (one cell per column).</summary>
        public object GetExcelValue(int ACol, IGSPRecord ARecord, ref int AColSpan)
        {
            return ReadPath(ARecord, FCols[ACol].FieldName);
        }

        /// <summary>The value APath reads from ARecord: dates as DateTime, check boxes as "√".</summary>
        public static object ReadPath(IGSPRecord ARecord, string APath)
        {
            if (ARecord == null || string.IsNullOrEmpty(APath))
                return null;
            IGSPField LField = ARecord.FindField(FirstField(APath));
            if (LField == null || LField.IsNull)
                return null;
            if (APath.StartsWith("~"))
            {
                IGSPRecord LMaster = LField.MasterRecord;
                if (LMaster == null)
                {
                    IGSPTable LTable = GSPExcelHelper.MasterTable(LField);
                    LMaster = LTable == null ? null : LTable.FindByID(LField.AsInteger);
                }
                return ReadPath(LMaster, APath.Substring(APath.IndexOf('.') + 1));
            }
            switch (LField.DataType)
            {
                case TGSPDataType.dtDateTime:
                    return DateTime.FromOADate(LField.AsFloat);
                case TGSPDataType.dtBoolean:
                    return LField.AsBoolean ? "√" : null;
                case TGSPDataType.dtInteger:
                    return LField.AsInteger;
                case TGSPDataType.dtFloat:
                    return LField.AsFloat;
                default:
                    return LField.AsString;
            }
        }

        /// <summary>The first field of a path: "F" of "F", "FK" of "~FK.F".</summary>
        public static string FirstField(string APath)
        {
            if (string.IsNullOrEmpty(APath))
                return "";
            if (!APath.StartsWith("~"))
                return APath;
            int LDot = APath.IndexOf('.');
            return LDot < 0 ? APath.Substring(1) : APath.Substring(1, LDot - 1);
        }
    }

    /// <summary>Where a detail table goes in a master-detail export: its columns, link field and first column.</summary>
    public class GEPSDetailExportInfo
    {
        public GEPSExcelTableInfo ExcelTableInfo { get; set; }
        public IGSPView ExportView { get; set; }
        public string TableName { get; set; }
        public string MasterIDFieldName { get; set; }
        public int StartColNo { get; set; }
        public int EndColNo { get; set; }
    }

    /// <summary>Where a detail table comes from in a master-detail import: its columns, link field and the column
    /// (SpecColName) whose cell says a row has a detail record.</summary>
    public class GEPSDetailImportInfo
    {
        public IGSPView ImportView { get; set; }
        public string TableName { get; set; }
        public string MasterIDFieldName { get; set; }
        public int StartColNo { get; set; }
        public int EndColNo { get; set; }
        public string SpecColName { get; set; }
    }
}
