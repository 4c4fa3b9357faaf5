/*
 * Guards changes to CLLBID on the master table. Before the change it collects the rows in the
 * configured detail views whose category is not under the new category's _LevelCode and asks for
 * confirmation. After the change it removes those rows in one batch. FRecordsCache and
 * FInClearState carry the selected rows and the confirmed state from the before-update call to the
 * after-update call. Rows whose category cannot be resolved are left in place.
 */
using System;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.Common.Xml;
using System.Collections.Generic;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Table trigger that clears detail rows outside the newly chosen material category when the
    /// master's CLLBID changes.
    /// </summary>
    [GEPSTypeRegister(GEPSType.tpClientTableTrigger, Key = "TGEPSCLLBClearDataTrigger", DisplayName = "主表材料类别修改，清空细表")]
    public class GEPSCLLBClearDataTrigger : GEPSTableTrigger, IGSPBeforeUpdateFieldEvent, IGSPAfterUpdateFieldEvent
    {
        public GEPSCLLBClearDataTrigger(IGSPTable ATable)
            : base(ATable)
        {
        }

        /// <summary>
        /// Captures the detail views to clear and attaches the CLLBID triggers straight away.
        /// </summary>
        public GEPSCLLBClearDataTrigger(IGSPTable ATable, List<IGSPView> AClearViews)
            : this(ATable)
        {
            FClearViews = new List<IGSPView>();
            FClearViews.AddRange(AClearViews);
            FForeignKeys = new List<IGSPForeignKeyFieldSchema>();
            foreach (IGSPView aView in FClearViews)
            {
                FForeignKeys.Add(aView.Table.TableSchema.FindForeignKey(TriggerTable.FullName));
            }
            AttachTriggers();
        }

        #region helpers
        /// <summary>
        /// A row is selected when ALevelCode is empty or its category's _LevelCode does not start
        /// with it. With new code "01", a row in category "0102" stays and one in "02" is removed.
        /// </summary>
        private IGSPRecordList GetClearRecords(IGSPRecord AMasterRecord, string ALevelCode)
        {
            IGSPRecordList Result = GSPEngine.Instance().CreateRecordList();
            IGSPRecord aCLLBRecord = null;
            foreach (IGSPView aView in FClearViews)
            {
                for (int j = 0; j < aView.RecordCount; j++)
                {
                    aCLLBRecord = null;
                    IGSPFieldSchema aCLLBIDField = aView.Table.TableSchema.FieldSchemas.Find("CLLBID");
                    if (aCLLBIDField != null && !aView.GetRecords(j).GetIsNull("CLLBID"))
                    {
                        // CLLBID is followed to its category record only when that field is
                        // artificial.
                        if (aCLLBIDField.FieldKind == TGSPFieldKind.tpArtificial)
                        {
                            aCLLBRecord = aView.GetRecords(j).GetMasterRecord("~CLLBID");
                        }
                    }
                    // A row's CLID category overrides the one read from CLLBID. aCLLBRecord is
                    // reset for each row, so a row with neither has no category.
                    if (!aView.GetRecords(j).GetIsNull("CLID")) aCLLBRecord = aView.GetRecords(j).GetMasterRecord("~CLID").GetMasterRecord("~CLLBID");
                    if (aCLLBRecord != null)
                    {
                        if (string.IsNullOrEmpty(ALevelCode) || !aCLLBRecord.GetAsString("_LevelCode").StartsWith(ALevelCode))
                        {
                            Result.Add(aView.GetRecords(j));
                        }
                    }
                }
            }
            return Result;
        }
        #endregion

        #region Triggers Table
        private List<IGSPView> FClearViews;
        private List<IGSPForeignKeyFieldSchema> FForeignKeys;
        private IGSPRecordList FRecordsCache;
        /// <summary>
        /// Set between a confirmed before-update and the matching after-update. While it is set,
        /// any nested CLLBID change skips the check.
        /// </summary>
        private bool FInClearState = false;

        public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (FInClearState)
                return;
            // Clearing CLLBID (a null value) never triggers removal.
            if (ANewValue == null)
                return;
            IGSPTable aCLLBZDTable = AField.Record.Table.Database.TableByName("CL_CLLBZD");
            IGSPRecord aCLLBZDRecord = aCLLBZDTable.Locate("CLLBID", ANewValue);
            // An ID not found in CL_CLLBZD allows the change without removing anything.
            if (aCLLBZDRecord == null)
                return;
            FRecordsCache = GetClearRecords(AField.Record, aCLLBZDRecord.GetAsString("_LevelCode"));
            if (FRecordsCache.Count > 0)
            {
                // Only Yes allows the change; No and Cancel both block it. When no rows match,
                // ACanChange keeps its incoming value and no question is asked.
                ACanChange = MsgBox.ConfirmDlgYesNoCancel("该操作会清空所有的细表记录，是否继续？") == System.Windows.Forms.DialogResult.Yes;
            }
            if (ACanChange)
            {
                FInClearState = true;
            }
            else
            {
                // A blocked change drops the cached rows so a later after-update has nothing to
                // remove.
                FRecordsCache.Clear();
            }
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if (!FInClearState)
                return;
            try
            {
                if (FRecordsCache.Count > 0)
                {
                    TriggerTable.Model.BatchRemoveRecord(FRecordsCache);
                    FRecordsCache.Clear();
                }
            }
            finally
            {
                // Resetting in finally means a failed batch removal does not leave later CLLBID
                // changes skipping the check.
                FInClearState = false;
            }
        }
        #endregion

        #region 重载函数
        public override void AttachTriggers()
        {
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(TriggerTable, "CLLBID", this, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, "CLLBID", this, true, true);
            base.AttachTriggers();
        }

        public override void DetachTriggers()
        {
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(TriggerTable, "CLLBID", this, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, "CLLBID", this, true);
            base.DetachTriggers();
        }
        #endregion

        #region 从XML加载
        /// <summary>
        /// Fills FClearViews from the node's detail frame views; the triggers are attached later
        /// through AttachTriggers.
        /// </summary>
        public override void LoadFromConfigXML(IXMLNode node, GEPSTabControl detailPages)
        {
            GEPSTriggers.DoBuildClearDetailFrameViews(Frame, node, detailPages, ref FClearViews);
        }
        #endregion
    }
}
