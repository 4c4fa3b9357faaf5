/*
 * Keeps the price lines of an FB_JGZD record (FB_JGZD_JGMX) in step with per-item price rows
 * (FB_JGZD_XMJGMX), which are keyed by item line and price line. When the current item line
 * (FB_JGZD_XMMX) changes, DJ and SL are copied from each matching per-item row into the price
 * lines, and lines without a match are zeroed. An edit to DJ or SL on a price line goes the other
 * way through a field trigger, which creates, updates or deletes the per-item row for the current
 * item line. Triggers are attached when BizModel is set and detached when it is replaced or
 * disposed.
 */
namespace Braletor.GEPS.Business.Modules.FBJGZD
{
    using System;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GSP.WinForm;
    using System.Windows.Forms;
    using C1.C1Excel;

    public class GEPSFBJGZDSyncStrategy : IDisposable
    {
        /// <summary>
        /// Values of the LX field on a price line; type 2 lines are judged by DJ alone in
        /// CanDeleteXMJGMXRecord and DoUpdateXMJGMX.
        /// </summary>
        public const int conKTJ = 1;
        public const int conGDJ = 2;
        private IGSPModel FModel;
        private IGSPRecord FFBJGRecord;
        private IGSPRecord FXMMXRecord;
        /// <summary>
        /// Created once in the constructor so that attach and detach hand the trigger installer the
        /// same delegates.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _updateXMJGMXHandler;
        private TGSPAfterDeleteRecordHandler _afterDeleteLastXMRecord;
        #region Delete XMJGMX Record Event
        private void DoAfterDeleteLastXMRecord(IGSPRecord ARecord)
        {
            // Acts only when no item line is current.
            if (XMMXRecord != null)
                return;
            // The reset runs with commands and events paused and observers locked, so zeroing every
            // line acts as one silent step.
            BizModel.BeginPauseCommand();
            BizModel.BeginLockObservers();
            BizModel.BeginPauseEvents();
            try
            {
                // Zeroes DJ and SL on each price line of the current FB_JGZD record through the
                // overridable DoResetJGMXRecord.
                IGSPRecordList LJGMXRecords = FBJGRecord.GetDetailRecords("FB_JGZD_JGMX", "");
                for (int i = 0; i < LJGMXRecords.Count; i++)
                {
                    DoResetJGMXRecord(LJGMXRecords[i]);
                }
            }
            finally
            {
                BizModel.EndPauseEvents();
                BizModel.EndLockObservers();
                BizModel.EndPauseCommand();
            }
        }
        #endregion
        public IGSPModel BizModel
        {
            get
            {
                return FModel;
            }
            set
            {
                // Reassigning the same model does nothing, so triggers are not attached twice to
                // one model.
                if (FModel == value)
                    return;
                // DetachTriggers reads BizModel, so it must run before FModel is replaced to
                // unhook the old model's tables.
                if (FModel != null)
                    DetachTriggers();
                FModel = value;
                if (FModel != null)
                    AttachTriggers();
            }
        }
        #region FB_JGZD_XMMX EditRecordChange
        /// <summary>
        /// A non-null record also sets FBJGRecord to its master via ~FBJGID. A null record clears
        /// XMMXRecord, so DoUpdateJGMX then returns without changes.
        /// </summary>
        public void DoXMMXRecordChange(object Sender, RecordChangeEventArgs e)
        {
            if (e.Record != null)
                FBJGRecord = e.Record.GetMasterRecord("~FBJGID");
            XMMXRecord = e.Record;
            DoUpdateJGMX();
        }
        #endregion

        public IGSPRecord FBJGRecord
        {
            get
            {
                return FFBJGRecord;
            }
            set
            {
                FFBJGRecord = value;
            }
        }
        public IGSPRecord XMMXRecord
        {
            get
            {
                return FXMMXRecord;
            }
            set
            {
                FXMMXRecord = value;
            }
        }
        #region AttachTriggers
        protected virtual void AttachTriggers()
        {
            // DJ and SL edits on a price line both run DoUpdateXMJGMX, and deleting an item line
            // runs DoAfterDeleteLastXMRecord.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizModel.TableByName("FB_JGZD_JGMX"),
                "DJ", _updateXMJGMXHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizModel.TableByName("FB_JGZD_JGMX"),
                "SL", _updateXMJGMXHandler, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(BizModel.TableByName("FB_JGZD_XMMX"),
                _afterDeleteLastXMRecord, true, true);
        }
        #endregion

        #region DetachTriggers
        protected virtual void DetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizModel.TableByName("FB_JGZD_JGMX"),
                "DJ", _updateXMJGMXHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizModel.TableByName("FB_JGZD_JGMX"),
                "SL", _updateXMJGMXHandler, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(BizModel.TableByName("FB_JGZD_XMMX"),
                _afterDeleteLastXMRecord, true);
        }
        #endregion

        public GEPSFBJGZDSyncStrategy()
        {
            _updateXMJGMXHandler = new TGSPAfterUpdateFieldHandler(DoUpdateXMJGMX);
            _afterDeleteLastXMRecord = new TGSPAfterDeleteRecordHandler(DoAfterDeleteLastXMRecord);
        }

        /// <summary>
        /// Uses LX from the row's price line. Example: LX 1 with DJ 0 and SL 0 is deletable, and LX
        /// 1 with DJ 0 and SL 3 is kept. LX 2 with DJ 0 is deletable whatever SL is.
        /// </summary>
        protected virtual bool CanDeleteXMJGMXRecord(IGSPRecord ARecord)
        {
            bool Result = false;
            if (ARecord.GetAsFloat("DJ") == 0 && ARecord.GetAsFloat("SL") == 0 && ARecord.GetMasterRecord("~JGMXID").GetAsInteger("LX") == conKTJ)
            {
                Result = true;
            }
            else if (ARecord.GetAsFloat("DJ") == 0 && ARecord.GetMasterRecord("~JGMXID").GetAsInteger("LX") == conGDJ)
            {
                Result = true;
            }
            return Result;
        }
        /// <summary>
        /// FB_JGZD_JGMX FieldValueChange
        /// </summary>
        /// <param name="AField"> Current Value </param>
        /// <param name="AIsExprUpdate"> default false</param>
        protected void DoUpdateXMJGMX(IGSPField AField, bool AIsExprUpdate)
        {
            // Editing DJ on an LX 2 line forces SL to 1 with events paused, so that write does not
            // fire the SL trigger back into this method. The copy below then stores DJ with SL 1.
            if (AField.FieldName.ToLower().Equals("DJ".ToLower()) && AField.Record.GetAsInteger("LX") == conGDJ)
            {
                BizModel.BeginPauseEvents();
                try
                {
                    AField.Record.SetAsFloat("SL", 1);
                }
                finally
                {
                    BizModel.EndPauseEvents();
                }


            }
            IGSPRecord LXMJGMXRecord;
            IGSPTable LXMJGMXTable = BizModel.TableByName("FB_JGZD_XMJGMX");
            // Reads XMMXRecord.ID, so a current item line must be set before price lines are
            // edited. A missing row for this item and price line pair is created and appended.
            LXMJGMXRecord = LXMJGMXTable.Locate("XMMXID;JGMXID", XMMXRecord.ID, AField.Record.ID);
            if (LXMJGMXRecord == null)
            {
                LXMJGMXRecord = LXMJGMXTable.NewRecord();
                LXMJGMXRecord.SetAsInteger("XMMXID", XMMXRecord.ID);
                LXMJGMXRecord.SetAsInteger("JGMXID", AField.Record.ID);
                LXMJGMXTable.Append(LXMJGMXRecord);
            }
            DoUpdateXMJGMXRecord(LXMJGMXRecord, AField.Record);
            // Runs after the copy, so a row created just above is removed again if the edit left
            // it empty.
            if (CanDeleteXMJGMXRecord(LXMJGMXRecord))
            {
                LXMJGMXRecord.Delete();
            }
        }
        protected virtual void DoUpdateXMJGMXRecord(IGSPRecord AXMJGMXRecord, IGSPRecord AJGMXRecord)
        {
            AXMJGMXRecord.SetAsFloat("DJ", AJGMXRecord.GetAsFloat("DJ"));
            AXMJGMXRecord.SetAsFloat("SL", AJGMXRecord.GetAsFloat("SL"));
        }
        protected virtual void DoResetJGMXRecord(IGSPRecord ARecord)
        {
            ARecord.SetAsFloat("DJ", 0);
            ARecord.SetAsFloat("SL", 0);
        }
        private void DoUpdateJGMX()
        {
            // FBJGRecord must be set as well, since its price lines are read next.
            if (XMMXRecord == null || BizModel == null)
                return;
            int loopCount;
            IGSPRecord LXMJGMXRecord;
            IGSPRecordList LJGMXRecords = FBJGRecord.GetDetailRecords("FB_JGZD_JGMX", "");
            // Events are paused because DJ and SL, written below, are the fields whose triggers
            // call DoUpdateXMJGMX.
            BizModel.BeginPauseCommand();
            BizModel.BeginPauseEvents();
            try
            {
                for (loopCount = 0; loopCount < LJGMXRecords.Count; loopCount++)
                {
                    LXMJGMXRecord = BizModel.TableByName("FB_JGZD_XMJGMX").Locate("XMMXID;JGMXID", XMMXRecord.ID, LJGMXRecords[loopCount].ID);
                    DoUpdateJGMXRecord(LXMJGMXRecord, LJGMXRecords[loopCount]);
                }
            }
            finally
            {
                BizModel.EndPauseEvents();
                BizModel.EndPauseCommand();
            }
        }

        /// <summary>
        /// A price line with no per-item row for the current item line gets DJ and SL of zero, so
        /// values shown for an earlier item line do not remain.
        /// </summary>
        protected virtual void DoUpdateJGMXRecord(IGSPRecord AXMJGMXRecord, IGSPRecord AJGMXRecord)
        {
            if (AXMJGMXRecord == null)
            {
                AJGMXRecord.SetAsFloat("DJ", 0);
                AJGMXRecord.SetAsFloat("SL", 0);
                return;
            }
            AJGMXRecord.SetAsFloat("DJ", AXMJGMXRecord.GetAsFloat("DJ"));
            AJGMXRecord.SetAsFloat("SL", AXMJGMXRecord.GetAsFloat("SL"));
        }
        #region FB_JGZD_JGMX EditRecordChange
        public void DoFBJGRecordChange(object Sender, RecordChangeEventArgs e)
        {
            FBJGRecord = e.Record;
        }
        #endregion


        #region Dispose
        #region IDisposable Members

        public void Dispose()
        {
            // Triggers are detached only when a model is set. BizModel itself is left assigned.
            if (BizModel != null)
                DetachTriggers();
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion
    }
}
