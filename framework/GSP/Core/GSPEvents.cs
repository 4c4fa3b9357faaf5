using System;

namespace Braletor.GSP.Core
{
    /// <summary>Called after a field changed; AIsExprUpdate is true when a formula set it.</summary>
    public delegate void GSPAfterUpdateFieldEvent(IGSPField AField, bool AIsExprUpdate);
    /// <summary>Called before a field changes; may replace the new value or refuse the change.</summary>
    public delegate void GSPBeforeUpdateFieldEvent(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange);
    /// <summary>Called after a record was inserted into a table.</summary>
    public delegate void GSPAfterInsertRecordEvent(IGSPRecord ARecord);
    /// <summary>Called before a record is inserted; may refuse.</summary>
    public delegate void GSPBeforeInsertRecordEvent(int AIndex, IGSPRecord ARecord, ref bool ACanInsert);
    /// <summary>Called after a record was deleted.</summary>
    public delegate void GSPAfterDeleteRecordEvent(IGSPRecord ARecord);
    /// <summary>Called before a record is deleted; may refuse.</summary>
    public delegate void GSPBeforeDeleteRecordEvent(IGSPRecord ARecord, ref bool ACanDelete);
    /// <summary>Data of ATable changed (ARecord null: many records).</summary>
    public delegate void GSPDataChangedEvent(IGSPTable ATable, IGSPRecord ARecord);
    /// <summary>Extra record filter for record lists and views.</summary>
    public delegate bool GSPFilterRecordEvent(IGSPRecord ARecord);

    /// <summary>Listener for field changes.</summary>
    public interface IGSPAfterUpdateFieldEvent { void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate); }
    /// <summary>Listener asked before a field changes.</summary>
    public interface IGSPBeforeUpdateFieldEvent { void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange); }
    /// <summary>Listener for inserted records.</summary>
    public interface IGSPAfterInsertRecordEvent { void OnAfterInsertRecord(IGSPRecord ARecord); }
    /// <summary>Listener asked before a record is inserted.</summary>
    public interface IGSPBeforeInsertRecordEvent { void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert); }
    /// <summary>Listener for deleted records.</summary>
    public interface IGSPAfterDeleteRecordEvent { void OnAfterDeleteRecord(IGSPRecord ARecord); }
    /// <summary>Listener asked before a record is deleted.</summary>
    public interface IGSPBeforeDeleteRecordEvent { void OnBeforeDeleteRecord(IGSPRecord ARecord, ref bool ACanDelete); }

    /// <summary>Base of the listeners made from a method: two made from the same method are equal, so either detaches the other.</summary>
    public abstract class GSPMethodHandler
    {
        private readonly Delegate FMethod;
        protected GSPMethodHandler(Delegate AMethod) { FMethod = AMethod; }
        public override bool Equals(object AObj) { return AObj is GSPMethodHandler LH && LH.GetType() == GetType() && Equals(LH.FMethod, FMethod); }
        public override int GetHashCode() { return FMethod == null ? 0 : FMethod.GetHashCode(); }
    }

    /// <summary>Listener made from a method (<c>new TGSPAfterUpdateFieldHandler(Method)</c>).</summary>
    public class TGSPAfterUpdateFieldHandler : GSPMethodHandler, IGSPAfterUpdateFieldEvent
    {
        private readonly GSPAfterUpdateFieldEvent FHandler;
        public TGSPAfterUpdateFieldHandler(GSPAfterUpdateFieldEvent AHandler) : base(AHandler) { FHandler = AHandler; }
        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate) { FHandler(AField, AIsExprUpdate); }
    }

    /// <summary>Listener made from a method (<c>new TGSPBeforeUpdateFieldHandler(Method)</c>).</summary>
    public class TGSPBeforeUpdateFieldHandler : GSPMethodHandler, IGSPBeforeUpdateFieldEvent
    {
        private readonly GSPBeforeUpdateFieldEvent FHandler;
        public TGSPBeforeUpdateFieldHandler(GSPBeforeUpdateFieldEvent AHandler) : base(AHandler) { FHandler = AHandler; }
        public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            FHandler(AField, ref ANewValue, AIsExprUpdate, ref ACanChange);
        }
    }

    /// <summary>Listener made from a method (<c>new TGSPAfterInsertRecordHandler(Method)</c>).</summary>
    public class TGSPAfterInsertRecordHandler : GSPMethodHandler, IGSPAfterInsertRecordEvent
    {
        private readonly GSPAfterInsertRecordEvent FHandler;
        public TGSPAfterInsertRecordHandler(GSPAfterInsertRecordEvent AHandler) : base(AHandler) { FHandler = AHandler; }
        public void OnAfterInsertRecord(IGSPRecord ARecord) { FHandler(ARecord); }
    }

    /// <summary>Listener made from a method (<c>new TGSPBeforeInsertRecordHandler(Method)</c>).</summary>
    public class TGSPBeforeInsertRecordHandler : GSPMethodHandler, IGSPBeforeInsertRecordEvent
    {
        private readonly GSPBeforeInsertRecordEvent FHandler;
        public TGSPBeforeInsertRecordHandler(GSPBeforeInsertRecordEvent AHandler) : base(AHandler) { FHandler = AHandler; }
        public void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert) { FHandler(AIndex, ARecord, ref ACanInsert); }
    }

    /// <summary>Listener made from a method (<c>new TGSPAfterDeleteRecordHandler(Method)</c>).</summary>
    public class TGSPAfterDeleteRecordHandler : GSPMethodHandler, IGSPAfterDeleteRecordEvent
    {
        private readonly GSPAfterDeleteRecordEvent FHandler;
        public TGSPAfterDeleteRecordHandler(GSPAfterDeleteRecordEvent AHandler) : base(AHandler) { FHandler = AHandler; }
        public void OnAfterDeleteRecord(IGSPRecord ARecord) { FHandler(ARecord); }
    }

    /// <summary>Listener made from a method (<c>new TGSPBeforeDeleteRecordHandler(Method)</c>).</summary>
    public class TGSPBeforeDeleteRecordHandler : GSPMethodHandler, IGSPBeforeDeleteRecordEvent
    {
        private readonly GSPBeforeDeleteRecordEvent FHandler;
        public TGSPBeforeDeleteRecordHandler(GSPBeforeDeleteRecordEvent AHandler) : base(AHandler) { FHandler = AHandler; }
        public void OnBeforeDeleteRecord(IGSPRecord ARecord, ref bool ACanDelete) { FHandler(ARecord, ref ACanDelete); }
    }
}
