/*
 * Keeps one ID field, a supplier ID field and two optional name fields on the same record
 * consistent with each other. The values come from the ID fields' MasterRecord. When the ID field
 * changes, the supplier ID is copied from that record's YFID field and both names are filled in.
 * When the supplier ID is changed to a value that no longer matches that YFID, the ID field and
 * its name are cleared first. When the supplier ID changes, its name is refreshed from its own
 * MasterRecord's MC. The three handlers share the FInUpdate flag, so the writes they make to each
 * other's fields do not re-trigger them.
 */
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    [GEPSTypeRegisterAttribute("TGEPSLinkHT_GYSTrigger", "合同供应商联动", GEPSType.Trigger)]
    public class GEPSLinkHT_GYSTrigger : GEPSTableTrigger
    {
        private string FGYSIDFieldName;
        private string FHTMCFieldName;
        private string FGYSMCFieldName;
        private string FHTIDFieldName;
        /// <summary>
        /// Re-entrancy guard shared by all three handlers. For example, DoAfterUpdateHT assigns the
        /// supplier ID field, which fires buGYS and auGYS. Both of those return immediately while
        /// the flag is set, so DoAfterUpdateHT fills the supplier name itself.
        /// </summary>
        private bool FInUpdate = false;
        private IGSPAfterUpdateFieldEvent auHT;
        private IGSPAfterUpdateFieldEvent auGYS;
        private IGSPBeforeUpdateFieldEvent buGYS;

        /// <summary>
        /// Only creates the handler delegates. The field names stay null and nothing is attached
        /// until LoadFromConfigXML and AttachTriggers run.
        /// </summary>
        public GEPSLinkHT_GYSTrigger(IGSPTable ATable)
            : base(ATable)
        {
            auHT = new TGSPAfterUpdateFieldHandler(DoAfterUpdateHT);
            auGYS = new TGSPAfterUpdateFieldHandler(DoAfterUpdateGYS);
            buGYS = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateGYS);
        }

        /// <summary>
        /// Builds a ready-to-use trigger: it sets the field names directly and attaches the
        /// handlers immediately, without reading the XML configuration.
        /// </summary>
        public GEPSLinkHT_GYSTrigger(IGSPTable ATable, string AHTIDFieldName, string AGYSIDFieldName = "GYSID", string AHTMCFieldName = "", string AGYSMCFieldName = "")
            : this(ATable)
        {
            FGYSIDFieldName = AGYSIDFieldName;
            FHTMCFieldName = AHTMCFieldName;
            FGYSMCFieldName = AGYSMCFieldName;
            FHTIDFieldName = AHTIDFieldName;
            AttachTriggers();
        }

        /// <summary>
        /// Runs before the supplier ID changes. If the ID field's MasterRecord has no YFID, or its
        /// YFID differs from the incoming value, the ID field is cleared so the two fields cannot
        /// disagree.
        /// </summary>
        private void DoBeforeUpdateGYS(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (FInUpdate)
                return;
            ACanChange = true;
            FInUpdate = true;
            try
            {
                IGSPField htIDField = AField.Record.GetFieldByName(FHTIDFieldName);
                if (htIDField.MasterRecord != null)
                {
                    IGSPField htYFIDField = htIDField.MasterRecord.FindField("YFID");
                    if (htYFIDField == null || htYFIDField.Compare(ANewValue) != TGSPCompareResult.crEqual)
                    {
                        // Clearing may be refused elsewhere. If the ID field is still non-null
                        // afterwards, the supplier change is rejected; otherwise the ID name field
                        // is cleared as well.
                        htIDField.IsNull = true;
                        if (!htIDField.IsNull)
                        {
                            ACanChange = false;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(FHTMCFieldName))
                                AField.Record.SetIsNull(FHTMCFieldName, true);
                        }
                    }
                }
                
            }
            finally
            {
                FInUpdate = false;
            }
        }

        /// <summary>
        /// After the supplier ID changes, its name is emptied when the ID is null, or copied from
        /// the MC field of the supplier's MasterRecord otherwise. Nothing happens when no name
        /// field is configured.
        /// </summary>
        private void DoAfterUpdateGYS(IGSPField AField, bool AIsExprUpdate)
        {
            if (FInUpdate)
                return;
            FInUpdate = true;
            try
            {
                if (!string.IsNullOrEmpty(FGYSMCFieldName))
                {
                    if (AField.IsNull)
                        AField.Record.SetIsNull(FGYSMCFieldName, true);
                    else
                        AField.Record.GetFieldByName(FGYSMCFieldName).Assign(AField.MasterRecord.GetFieldByName("MC"));
                }
            }
            finally
            {
                FInUpdate = false;
            }
        }

        /// <summary>
        /// A non-null ID pulls the supplier ID (from YFID, when that field exists), the ID name and
        /// the supplier name from the linked records. A null ID clears the supplier ID and both
        /// configured name fields.
        /// </summary>
        private void DoAfterUpdateHT(IGSPField AField, bool AIsExprUpdate)
        {
            if (FInUpdate)
                return;
            
            FInUpdate = true;
            try
            {
                if (!AField.IsNull)
                {
                    IGSPRecord htRecord = AField.MasterRecord.GetMasterRecord("~HTID");
                    IGSPField YFIDField = htRecord.FindField("YFID");
                    if (YFIDField != null)
                        AField.Record.GetFieldByName(FGYSIDFieldName).Assign(YFIDField);

                    if (!string.IsNullOrEmpty(FHTMCFieldName))
                        AField.Record.SetAsString(FHTMCFieldName, htRecord.GetAsString("MC"));
                    if (!string.IsNullOrEmpty(FGYSMCFieldName))
                    {
                        // A missing or null YFID has no MasterRecord to read MC from, so the
                        // supplier name is cleared instead.
                        if (YFIDField != null && !YFIDField.IsNull)
                            AField.Record.SetAsString(FGYSMCFieldName, YFIDField.MasterRecord.GetAsString("MC"));
                        else
                            AField.Record.SetIsNull(FGYSMCFieldName, true);
                    }
                }
                else
                {
                    AField.Record.SetIsNull(FGYSIDFieldName, true);
                    if (!string.IsNullOrEmpty(FHTMCFieldName))
                        AField.Record.SetIsNull(FHTMCFieldName, true);
                    if (!string.IsNullOrEmpty(FGYSMCFieldName))
                        AField.Record.SetIsNull(FGYSMCFieldName, true);
                }
            }
            finally
            {
                FInUpdate = false;
            }
        }

        /// <summary>
        /// The field names must already be set, because each handler is bound to a table field by
        /// name.
        /// </summary>
        public override void AttachTriggers()
        {
            base.AttachTriggers();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, FHTIDFieldName, auHT, true, false);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(TriggerTable, FGYSIDFieldName, buGYS, true, false);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, FGYSIDFieldName, auGYS, true, false);
        }

        public override void DetachTriggers()
        {
            base.DetachTriggers();
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, FHTIDFieldName, auHT, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(TriggerTable, FGYSIDFieldName, buGYS, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, FGYSIDFieldName, auGYS, true);
        }

        /// <summary>
        /// The defaults are HTID and GYSID. The name fields default to empty, which turns off every
        /// step that writes them.
        /// </summary>
        public override void LoadFromConfigXML(IXMLNode node, GEPSTabControl detailPages)
        {
            FHTIDFieldName = GEPSClientUtils.ReadStrFromNode(Frame, node, "HTIDFieldName", "HTID");
            FGYSIDFieldName = GEPSClientUtils.ReadStrFromNode(Frame, node, "GYSIDFieldName", "GYSID");
            FHTMCFieldName = GEPSClientUtils.ReadStrFromNode(Frame, node, "HTMCFieldName", string.Empty);
            FGYSMCFieldName = GEPSClientUtils.ReadStrFromNode(Frame, node, "GYSMCFieldName", string.Empty);
        }
    }
}
