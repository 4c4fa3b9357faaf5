using System;
using System.Collections.Generic;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Watches the value of an expression on the records of a table: after any field change that
    /// alters the expression's value for a record, calls each attached handler with that record
    /// (handlers are delegates taking one IGSPRecord).
    /// </summary>
    public class GEPSDynExprUpdateTrigger : IGSPBeforeUpdateFieldEvent, IGSPAfterUpdateFieldEvent, IDisposable
    {
        private readonly IGSPTableSchema FSchema;
        private readonly string FExpr;
        private readonly List<Delegate> FHandlers = new List<Delegate>();
        private readonly Dictionary<IGSPRecord, object> FOldValues = new Dictionary<IGSPRecord, object>();
        private bool FAttached;

        public GEPSDynExprUpdateTrigger(IGSPTableSchema ASchema, string AExpr)
        {
            FSchema = ASchema;
            FExpr = AExpr;
            FSchema.FieldEventContainer.BeforeUpdateEventList.Attach(this, "", true);
            FSchema.FieldEventContainer.AfterUpdateEventList.Attach(this, "", true);
            FAttached = true;
        }

        public void AttachAfterUpdateTrigger(Delegate AHandler)
        {
            if (AHandler != null && !FHandlers.Contains(AHandler))
                FHandlers.Add(AHandler);
        }

        /// <summary>Removes the handler (a delegate of the same target and method counts as the same).</summary>
        public void DetachAfterUpdateTrigger(Delegate AHandler)
        {
            FHandlers.Remove(AHandler);
        }

        public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (FHandlers.Count > 0 && !FOldValues.ContainsKey(AField.Record))
                FOldValues[AField.Record] = Value(AField.Record);
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            object LOld;
            if (!FOldValues.TryGetValue(AField.Record, out LOld))
                return;
            FOldValues.Remove(AField.Record);
            if (Equals(LOld, Value(AField.Record)))
                return;
            foreach (Delegate LHandler in FHandlers.ToArray())
                LHandler.DynamicInvoke(AField.Record);
        }

        private object Value(IGSPRecord ARecord)
        {
            IGEPData LValue = ARecord.EvalExpr(FExpr);
            return LValue == null || LValue.IsNull ? null : LValue.AsVariant;
        }

        public void Dispose()
        {
            if (!FAttached)
                return;
            FSchema.FieldEventContainer.BeforeUpdateEventList.Detach(this);
            FSchema.FieldEventContainer.AfterUpdateEventList.Detach(this);
            FHandlers.Clear();
            FAttached = false;
        }
    }
}
