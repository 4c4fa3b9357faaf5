using System;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Keeps quantity and amount of a row in step through a unit price (APriceExpr, evaluated on the
    /// row): a new quantity sets JE = SL * price; a new amount sets SL = JE / price. Nothing happens
    /// while the price is null, and an amount is not turned back into a quantity at price 0.
    /// </summary>
    public class GEPSSLAndJESyncTrigger : GEPSTableTrigger, IGSPAfterUpdateFieldEvent
    {
        private readonly string FSLField;
        private readonly string FJEField;
        private readonly string FPriceExpr;
        private bool FInUpdate;

        public GEPSSLAndJESyncTrigger(IGSPTable ATable, string ASLField, string AJEField, string APriceExpr)
            : base(ATable)
        {
            FSLField = ASLField;
            FJEField = AJEField;
            FPriceExpr = APriceExpr;
            AttachTriggers();
        }

        public override void AttachTriggers()
        {
            base.AttachTriggers();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, new[] { FSLField, FJEField }, this, false, true);
        }

        public override void DetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, new[] { FSLField, FJEField }, this);
            base.DetachTriggers();
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if (FInUpdate)
                return;
            IGSPRecord LRecord = AField.Record;
            IGEPData LPrice = LRecord.EvalExpr(FPriceExpr);
            if (LPrice == null || LPrice.IsNull)
                return;
            FInUpdate = true;
            try
            {
                if (string.Equals(AField.FieldName, FSLField, StringComparison.OrdinalIgnoreCase))
                    LRecord.SetAsFloat(FJEField, RoundTo(LRecord, FJEField, LRecord.GetAsFloat(FSLField) * LPrice.AsFloat));
                else if (LPrice.AsFloat != 0)
                    LRecord.SetAsFloat(FSLField, RoundTo(LRecord, FSLField, LRecord.GetAsFloat(FJEField) / LPrice.AsFloat));
            }
            finally
            {
                FInUpdate = false;
            }
        }
    }
}
