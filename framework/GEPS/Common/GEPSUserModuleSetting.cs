/*
 * Wraps one deploy record from the session's ModuleDeployTable, as built by
 * GEPSSession._GetUserModuleRecord, so callers can treat a user's module setting as an ordinary
 * IGSPRecord. The wrapper holds no data of its own: each property and method forwards straight to
 * that record. Reads therefore show the deploy record's current values, and writes change the
 * deploy record itself, which other readers of the table then see.
 */
using System;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>A user's setting of a deployed module: reads as its deploy record.</summary>
    public class GEPSUserModuleSetting : IGSPRecord
    {
        /// <summary>
        /// The one record that every member forwards to. It is set once in the constructor and
        /// never replaced, so two settings built from the same deploy record share all their data.
        /// </summary>
        private readonly IGSPRecord FRecord;

        /// <summary>
        /// ARecord is stored as given, with no null check; a null only fails later, on the first
        /// member call, with a NullReferenceException.
        /// </summary>
        public GEPSUserModuleSetting(IGSPRecord ARecord)
        {
            FRecord = ARecord;
        }

        /// <summary>
        /// Setting ID writes through to the wrapped record, changing the deploy record's own ID
        /// rather than a copy.
        /// </summary>
        public int ID { get { return FRecord.ID; } set { FRecord.ID = value; } }
        public IGSPTable Table { get { return FRecord.Table; } }
        public object Tag { get { return FRecord.Tag; } set { FRecord.Tag = value; } }
        public int FieldCount { get { return FRecord.FieldCount; } }
        public IGSPField this[int AIndex] { get { return FRecord[AIndex]; } }
        public IGSPField this[string AFieldName] { get { return FRecord[AFieldName]; } }
        public IGSPField FindField(string AFieldName) { return FRecord.FindField(AFieldName); }
        public IGSPField GetFieldByName(string AFieldName) { return FRecord.GetFieldByName(AFieldName); }
        public IGSPField GetFields(int AIndex) { return FRecord.GetFields(AIndex); }
        public IGSPField[] GetFields() { return FRecord.GetFields(); }
        public bool GetIsNull(string AFieldName) { return FRecord.GetIsNull(AFieldName); }
        public bool GetDataIsNull(string AFieldName) { return FRecord.GetDataIsNull(AFieldName); }
        public int GetAsInteger(string AFieldName) { return FRecord.GetAsInteger(AFieldName); }
        public double GetAsFloat(string AFieldName) { return FRecord.GetAsFloat(AFieldName); }
        public string GetAsString(string AFieldName) { return FRecord.GetAsString(AFieldName); }
        public bool GetAsBoolean(string AFieldName) { return FRecord.GetAsBoolean(AFieldName); }
        public object GetValue(string AFieldName) { return FRecord.GetValue(AFieldName); }
        public object GetValueOf(int AIndex) { return FRecord.GetValueOf(AIndex); }
        public bool GetIsNullOf(int AIndex) { return FRecord.GetIsNullOf(AIndex); }
        public void SetIsNull(string AFieldName, bool AIsNull) { FRecord.SetIsNull(AFieldName, AIsNull); }
        public void SetDataIsNull(string AFieldName, bool AIsNull) { FRecord.SetDataIsNull(AFieldName, AIsNull); }
        public void SetAsInteger(string AFieldName, int AValue) { FRecord.SetAsInteger(AFieldName, AValue); }
        public void SetAsFloat(string AFieldName, double AValue) { FRecord.SetAsFloat(AFieldName, AValue); }
        public void SetAsString(string AFieldName, string AValue) { FRecord.SetAsString(AFieldName, AValue); }
        public void SetAsBoolean(string AFieldName, bool AValue) { FRecord.SetAsBoolean(AFieldName, AValue); }
        /// <summary>
        /// Values set here land in the deploy record, not in a per-user store, so each setting
        /// wrapping that record sees the change.
        /// </summary>
        public void SetValue(string AFieldName, object AValue) { FRecord.SetValue(AFieldName, AValue); }
        public void SetExpression(string AFieldName, string AExpr) { FRecord.SetExpression(AFieldName, AExpr); }
        public IGEPData EvalExpr(string AExpr) { return FRecord.EvalExpr(AExpr); }
        public IGSPRecord GetMasterRecord(string APath) { return FRecord.GetMasterRecord(APath); }
        /// <summary>
        /// These default arguments belong to this class; a call made through an IGSPRecord
        /// reference uses the interface's defaults instead.
        /// </summary>
        public IGSPRecordList GetDetailRecords(string ATableName, string APath = "", bool ARecursive = false) { return FRecord.GetDetailRecords(ATableName, APath, ARecursive); }
        public bool HasDetailRecord(bool ARecursive = false) { return FRecord.HasDetailRecord(ARecursive); }
        public int Level(string AParentField = "") { return FRecord.Level(AParentField); }
        public bool IsLeaf(string AParentField = "") { return FRecord.IsLeaf(AParentField); }
        public bool IsAlone() { return FRecord.IsAlone(); }
        /// <summary>
        /// Delete acts on the wrapped deploy record itself, and the wrapper goes on pointing at it
        /// afterwards.
        /// </summary>
        public void Delete() { FRecord.Delete(); }
    }
}
