/*
 * Every public overload, whichever form the table comes in, ends in one of four private helpers
 * that work on lists held by the table's schema. Field events go through AttachField and
 * DetachField with a field list normalized to "A;B" form. Record events go through AttachRecord
 * and DetachRecord. A component is first resolved to its loaded table and a table to its schema,
 * and either step throws GSPException when there is nothing to resolve. Arrays are joined with ";"
 * and then normalized like strings, so ["A", "B"] and "A, B" give the same key. The class keeps no
 * state of its own: every registration lives in the schema's event containers.
 */
using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Attaches and detaches listeners to the insert, delete and update-field events of one table
    /// (given as IGSPTable, a table component, or a field schema for one field). Each table has its
    /// own schema, so a listener fires for that table only. A listener is never attached twice for
    /// the same fields (in any order); detaching with fields removes its attachment for those fields.
    /// AIsExprUpdate: field listeners also run when a formula sets the field (record events have no
    /// formula origin). AUnique and the detach flag are kept for the callers; attaching is always
    /// unique and detaching always removes the listener.
    /// </summary>
    public class TriggerInstaller
    {
        /// <summary>
        /// Protected, so the class is reached only through its static members and is never created
        /// from outside a subclass.
        /// </summary>
        protected TriggerInstaller()
        {
        }

        #region After update field
        /// <summary>
        /// The field list is normalized inside AttachField, so "A,B" and then "B; A" attach the
        /// handler only once.
        /// </summary>
        public static void AttachAfterUpdateFieldTrigger(IGSPTable ATable, string AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachField(Schema(ATable).FieldEventContainer.AfterUpdateEventList, AFieldNames, AHandler, AIsExprUpdate);
        }

        /// <summary>
        /// A null array becomes "" through Join, which reaches the list as an empty field list.
        /// </summary>
        public static void AttachAfterUpdateFieldTrigger(IGSPTable ATable, string[] AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachAfterUpdateFieldTrigger(ATable, Join(AFieldNames), AHandler, AIsExprUpdate, AUnique);
        }

        /// <summary>
        /// Table throws unless the component's table is already loaded, so this works only after
        /// the component has its table.
        /// </summary>
        public static void AttachAfterUpdateFieldTrigger(GSPViewProvider ATable, string AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachAfterUpdateFieldTrigger(Table(ATable), AFieldNames, AHandler, AIsExprUpdate, AUnique);
        }

        public static void AttachAfterUpdateFieldTrigger(GSPViewProvider ATable, string[] AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachAfterUpdateFieldTrigger(Table(ATable), Join(AFieldNames), AHandler, AIsExprUpdate, AUnique);
        }

        /// <summary>
        /// Only the one field name is passed, so this matches an attach made earlier with that name
        /// as a string, in any case.
        /// </summary>
        public static void AttachAfterUpdateFieldTrigger(IGSPFieldSchema AField, IGSPAfterUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachField(AField.TableSchema.FieldEventContainer.AfterUpdateEventList, AField.FieldName, AHandler, AIsExprUpdate);
        }

        /// <summary>
        /// An empty or null AFieldNames removes every entry of this handler in the list, whatever
        /// its fields. A non-empty one removes only the entry with exactly that set, so detaching
        /// "A" leaves an entry attached for "A;B" in place.
        /// </summary>
        public static void DetachAfterUpdateFieldTrigger(IGSPTable ATable, string AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachField(Schema(ATable).FieldEventContainer.AfterUpdateEventList, AFieldNames, AHandler);
        }

        public static void DetachAfterUpdateFieldTrigger(IGSPTable ATable, string[] AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            // A null array detaches the handler from every field entry it has here, because Join
            // gives "" for null.
            DetachAfterUpdateFieldTrigger(ATable, Join(AFieldNames), AHandler);
        }

        public static void DetachAfterUpdateFieldTrigger(GSPViewProvider ATable, string AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachAfterUpdateFieldTrigger(Table(ATable), AFieldNames, AHandler);
        }

        public static void DetachAfterUpdateFieldTrigger(GSPViewProvider ATable, string[] AFieldNames, IGSPAfterUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachAfterUpdateFieldTrigger(Table(ATable), Join(AFieldNames), AHandler);
        }

        /// <summary>
        /// Removes only the entry attached for this single field, not entries that list the field
        /// among others.
        /// </summary>
        public static void DetachAfterUpdateFieldTrigger(IGSPFieldSchema AField, IGSPAfterUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachField(AField.TableSchema.FieldEventContainer.AfterUpdateEventList, AField.FieldName, AHandler);
        }
        #endregion

        #region Before update field
        /// <summary>
        /// Same routing as the after-update overloads, but into BeforeUpdateEventList. Entries in
        /// the two lists are separate, so attaching or detaching on one leaves the other unchanged.
        /// </summary>
        public static void AttachBeforeUpdateFieldTrigger(IGSPTable ATable, string AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachField(Schema(ATable).FieldEventContainer.BeforeUpdateEventList, AFieldNames, AHandler, AIsExprUpdate);
        }

        public static void AttachBeforeUpdateFieldTrigger(IGSPTable ATable, string[] AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachBeforeUpdateFieldTrigger(ATable, Join(AFieldNames), AHandler, AIsExprUpdate, AUnique);
        }

        public static void AttachBeforeUpdateFieldTrigger(GSPViewProvider ATable, string AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachBeforeUpdateFieldTrigger(Table(ATable), AFieldNames, AHandler, AIsExprUpdate, AUnique);
        }

        public static void AttachBeforeUpdateFieldTrigger(GSPViewProvider ATable, string[] AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachBeforeUpdateFieldTrigger(Table(ATable), Join(AFieldNames), AHandler, AIsExprUpdate, AUnique);
        }

        public static void AttachBeforeUpdateFieldTrigger(IGSPFieldSchema AField, IGSPBeforeUpdateFieldEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            // The list comes from the schema that owns the field, so no table or component needs
            // to be passed.
            AttachField(AField.TableSchema.FieldEventContainer.BeforeUpdateEventList, AField.FieldName, AHandler, AIsExprUpdate);
        }

        public static void DetachBeforeUpdateFieldTrigger(IGSPTable ATable, string AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachField(Schema(ATable).FieldEventContainer.BeforeUpdateEventList, AFieldNames, AHandler);
        }

        public static void DetachBeforeUpdateFieldTrigger(IGSPTable ATable, string[] AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachBeforeUpdateFieldTrigger(ATable, Join(AFieldNames), AHandler);
        }

        public static void DetachBeforeUpdateFieldTrigger(GSPViewProvider ATable, string AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachBeforeUpdateFieldTrigger(Table(ATable), AFieldNames, AHandler);
        }

        public static void DetachBeforeUpdateFieldTrigger(GSPViewProvider ATable, string[] AFieldNames, IGSPBeforeUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachBeforeUpdateFieldTrigger(Table(ATable), Join(AFieldNames), AHandler);
        }

        public static void DetachBeforeUpdateFieldTrigger(IGSPFieldSchema AField, IGSPBeforeUpdateFieldEvent AHandler, bool ADetachAll = true)
        {
            DetachField(AField.TableSchema.FieldEventContainer.BeforeUpdateEventList, AField.FieldName, AHandler);
        }
        #endregion

        #region Record events
        /// <summary>
        /// Record events take no field list. AttachRecord adds the handler only when the list does
        /// not already contain it, so attaching it twice leaves one entry.
        /// </summary>
        public static void AttachBeforeInsertRecordTrigger(IGSPTable ATable, IGSPBeforeInsertRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachRecord(Schema(ATable).RecordEventContainer.BeforeInsertEventList, AHandler);
        }

        /// <summary>
        /// Only the handler is passed on to the table form.
        /// </summary>
        public static void AttachBeforeInsertRecordTrigger(GSPViewProvider ATable, IGSPBeforeInsertRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachBeforeInsertRecordTrigger(Table(ATable), AHandler);
        }

        /// <summary>
        /// DetachRecord keeps removing until Remove fails, so every copy of the handler goes, even
        /// if one reached the list by another route.
        /// </summary>
        public static void DetachBeforeInsertRecordTrigger(IGSPTable ATable, IGSPBeforeInsertRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachRecord(Schema(ATable).RecordEventContainer.BeforeInsertEventList, AHandler);
        }

        public static void DetachBeforeInsertRecordTrigger(GSPViewProvider ATable, IGSPBeforeInsertRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachBeforeInsertRecordTrigger(Table(ATable), AHandler);
        }

        public static void AttachAfterInsertRecordTrigger(IGSPTable ATable, IGSPAfterInsertRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachRecord(Schema(ATable).RecordEventContainer.AfterInsertEventList, AHandler);
        }

        public static void AttachAfterInsertRecordTrigger(GSPViewProvider ATable, IGSPAfterInsertRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachAfterInsertRecordTrigger(Table(ATable), AHandler);
        }

        public static void DetachAfterInsertRecordTrigger(IGSPTable ATable, IGSPAfterInsertRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachRecord(Schema(ATable).RecordEventContainer.AfterInsertEventList, AHandler);
        }

        public static void DetachAfterInsertRecordTrigger(GSPViewProvider ATable, IGSPAfterInsertRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachAfterInsertRecordTrigger(Table(ATable), AHandler);
        }

        public static void AttachBeforeDeleteRecordTrigger(IGSPTable ATable, IGSPBeforeDeleteRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachRecord(Schema(ATable).RecordEventContainer.BeforeDeleteEventList, AHandler);
        }

        public static void AttachBeforeDeleteRecordTrigger(GSPViewProvider ATable, IGSPBeforeDeleteRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachBeforeDeleteRecordTrigger(Table(ATable), AHandler);
        }

        public static void DetachBeforeDeleteRecordTrigger(IGSPTable ATable, IGSPBeforeDeleteRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachRecord(Schema(ATable).RecordEventContainer.BeforeDeleteEventList, AHandler);
        }

        public static void DetachBeforeDeleteRecordTrigger(GSPViewProvider ATable, IGSPBeforeDeleteRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachBeforeDeleteRecordTrigger(Table(ATable), AHandler);
        }

        public static void AttachAfterDeleteRecordTrigger(IGSPTable ATable, IGSPAfterDeleteRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachRecord(Schema(ATable).RecordEventContainer.AfterDeleteEventList, AHandler);
        }

        public static void AttachAfterDeleteRecordTrigger(GSPViewProvider ATable, IGSPAfterDeleteRecordEvent AHandler, bool AIsExprUpdate = true, bool AUnique = true)
        {
            AttachAfterDeleteRecordTrigger(Table(ATable), AHandler);
        }

        public static void DetachAfterDeleteRecordTrigger(IGSPTable ATable, IGSPAfterDeleteRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachRecord(Schema(ATable).RecordEventContainer.AfterDeleteEventList, AHandler);
        }

        public static void DetachAfterDeleteRecordTrigger(GSPViewProvider ATable, IGSPAfterDeleteRecordEvent AHandler, bool ADetachAll = true)
        {
            DetachAfterDeleteRecordTrigger(Table(ATable), AHandler);
        }
        #endregion

        /// <summary>
        /// The exception text carries the component's TableName, or an empty name when the
        /// component itself is null.
        /// </summary>
        private static IGSPTable Table(GSPViewProvider AComponent)
        {
            if (AComponent == null || AComponent.TableIntf == null)
                throw new GSPException(string.Format("表组件[{0}]的表未加载，无法挂接触发器", AComponent == null ? "" : AComponent.TableName));
            return AComponent.TableIntf;
        }

        private static IGSPTableSchema Schema(IGSPTable ATable)
        {
            if (ATable == null)
                throw new GSPException("没有表，无法挂接触发器");
            return ATable.TableSchema;
        }

        /// <summary>
        /// An array such as ["A", "B"] becomes "A;B", and Normalize then handles it the same way as
        /// a string.
        /// </summary>
        private static string Join(string[] AFieldNames)
        {
            return AFieldNames == null ? "" : string.Join(";", AFieldNames);
        }

        /// <summary>"A; B" or "A,B" as "A;B".</summary>
        private static string Normalize(string AFieldNames)
        {
            // Example: "A; B,,C " splits into "A", " B", "C ", which are trimmed and give "A;B;C".
            // Case and order are kept, and SameFields ignores both.
            List<string> LNames = new List<string>();
            foreach (string LName in (AFieldNames ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (LName.Trim().Length > 0)
                    LNames.Add(LName.Trim());
            return string.Join(";", LNames.ToArray());
        }

        private static void AttachField<T>(IGSPFieldEventList<T> AList, string AFieldNames, T AHandler, bool AIsExprUpdate) where T : class
        {
            if (AHandler == null)
                return;
            string LFields = Normalize(AFieldNames);
            // Duplicates can only be checked on the concrete GSPFieldEventList, whose Entries are
            // visible. With any other implementation the handler goes straight to Attach.
            GSPFieldEventList<T> LList = AList as GSPFieldEventList<T>;
            // AIsExprUpdate is not compared, so a second attach with the same handler and fields
            // but a different flag is skipped and the first flag stays.
            if (LList != null && LList.Entries.Exists(LE => Equals(LE.Handler, AHandler) && SameFields(LE.Fields, LFields)))
                return;
            AList.Attach(AHandler, LFields, AIsExprUpdate);
        }

        private static void DetachField<T>(IGSPFieldEventList<T> AList, string AFieldNames, T AHandler) where T : class
        {
            if (AHandler == null)
                return;
            // With the concrete list, entries are removed from Entries by handler and field set.
            // Otherwise AList.Detach gets the handler alone, without the fields.
            GSPFieldEventList<T> LList = AList as GSPFieldEventList<T>;
            string LFields = Normalize(AFieldNames);
            if (LList != null)
                LList.Entries.RemoveAll(LE => Equals(LE.Handler, AHandler) && (LFields == "" || SameFields(LE.Fields, LFields)));
            else
                AList.Detach(AHandler);
        }

        /// <summary>True when AFields and the "A;B" list name the same fields, in any order and case.</summary>
        private static bool SameFields(string[] AFields, string AList)
        {
            // Example: fields ["a", "B"] against "b;A" have equal counts, and each one is found
            // ignoring case, so the result is true.
            List<string> LOther = new List<string>(AList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            return AFields.Length == LOther.Count
                && Array.TrueForAll(AFields, LF => LOther.Exists(LO => string.Equals(LF, LO, StringComparison.OrdinalIgnoreCase)));
        }

        private static void AttachRecord<T>(IList<T> AList, T AHandler) where T : class
        {
            // The check uses the list's Contains, so "already attached" means equal by the
            // handler's own equality.
            if (AHandler != null && !AList.Contains(AHandler))
                AList.Add(AHandler);
        }

        private static void DetachRecord<T>(IList<T> AList, T AHandler) where T : class
        {
            while (AHandler != null && AList.Remove(AHandler))
            {
            }
        }
    }
}
