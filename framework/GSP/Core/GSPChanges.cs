using System;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>Kind of change of a record in a change list.</summary>
    public enum GSPChangeType
    {
        Insert, Update, Delete
    }

    /// <summary>Old and new value of one field of a changed record.</summary>
    public class GSPFieldChange
    {
        public string FieldName;
        public object OldValue;
        public object NewValue;
    }

    /// <summary>One changed record: inserted (all its values as new), updated (changed fields) or deleted.</summary>
    public class GSPRecordChange
    {
        public int RecordID;
        public GSPChangeType ChangeType;
        public IGSPRecord Record;
        public readonly List<GSPFieldChange> Fields = new List<GSPFieldChange>();

        public GSPFieldChange Find(string AFieldName)
        {
            return Fields.Find(LF => string.Equals(LF.FieldName, AFieldName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The changed records of one table.</summary>
    public class GSPTableChange
    {
        public string TableName;
        public readonly List<GSPRecordChange> Records = new List<GSPRecordChange>();

        public GSPRecordChange Find(int ARecordID)
        {
            return Records.Find(LR => LR.RecordID == ARecordID);
        }
    }

    /// <summary>Extra properties of a field schema as text ("DigitType=JE | Precision=2").</summary>
    public class GSPExtPropDefs
    {
        public string AsString { get; set; }
    }

    /// <summary>Error raised by the data engine.</summary>
    public class GSPException : Exception
    {
        public int ErrorCode { get; set; }

        public GSPException(string AMessage) : base(AMessage) { }

        public GSPException(string AMessage, int AErrorCode) : base(AMessage) { ErrorCode = AErrorCode; }

        /// <summary>Throws a GSPException with the message.</summary>
        public static void GSPError(string AMessage) { throw new GSPException(AMessage); }

        public static void GSPError(string AMessage, int AErrorCode) { throw new GSPException(AMessage, AErrorCode); }
    }
}

namespace Braletor.GSP.Core
{
    /// <summary>The grid column an Excel cell is imported into.</summary>
    public class GSPExcelFieldSetting
    {
        /// <summary>Field (or "Table.Field") the column edits.</summary>
        public string EditFieldName { get; set; }
    }

    /// <summary>Asks a handler to write one imported Excel cell into a field; Handled = true skips the default write.</summary>
    public class GSPExecuteUpdateExcelFieldEventArgs : EventArgs
    {
        public IGSPField Field { get; set; }
        public GSPExcelFieldSetting FieldSetting { get; set; }
        public string FieldValue { get; set; }
        public bool Handled { get; set; }
    }
}
