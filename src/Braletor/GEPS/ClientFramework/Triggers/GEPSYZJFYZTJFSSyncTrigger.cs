/*
 * Keeps the YZTJFS-type field tied to a boolean YZJF-type field. Whenever the boolean is false,
 * whether on a newly inserted record or after an edit, the dependent field is cleared. When the
 * boolean is switched on and the dependent field is empty, the field's schema default is written
 * into it as an integer.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.Common.Xml;
using Braletor.GSP.WinForm;
using System;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    [GEPSTypeRegisterAttribute(GEPSType.Trigger, Key = "TGEPSYZJFYZTJFSSyncTrigger", DisplayName = "月租统计方式联动")]
    public class GEPSYZJFYZTJFSSyncTrigger : GEPSTableTrigger
    {
        private IGSPAfterUpdateFieldEvent auYZJF;
        private IGSPAfterInsertRecordEvent air;

        /// <summary>
        /// Both names start empty and are set only by LoadFromConfigXML, so the configuration must
        /// be loaded before AttachTriggers binds the update handler to FYZJFFieldName.
        /// </summary>
        private string FYZJFFieldName = string.Empty;
        private string FYZTJFSFieldName = string.Empty;

        public GEPSYZJFYZTJFSSyncTrigger(IGSPTable table)
            : base(table)
        {
            air = new TGSPAfterInsertRecordHandler(DoAfterInsertRecord);
            auYZJF = new TGSPAfterUpdateFieldHandler(DoAfterUpdateYZJFField);
        }

        public override void AttachTriggers()
        {
            base.AttachTriggers();
            TriggerInstaller.AttachAfterInsertRecordTrigger(TriggerTable, air, true, false);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, FYZJFFieldName, auYZJF, true, false);
        }

        public override void DetachTriggers()
        {
            base.DetachTriggers();
            TriggerInstaller.DetachAfterInsertRecordTrigger(TriggerTable, air, false);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, FYZJFFieldName, auYZJF, false);
        }

        /// <summary>
        /// New records start consistent: a false flag leaves the dependent field null.
        /// </summary>
        private void DoAfterInsertRecord(IGSPRecord ARecord)
        {
            if (!ARecord.GetAsBoolean(FYZJFFieldName))
                ARecord.SetIsNull(FYZTJFSFieldName, true);
        }

        private void DoAfterUpdateYZJFField(IGSPField AField,bool AIsExprUpdate)
        {
            if (!AField.AsBoolean)
                AField.Record.SetIsNull(FYZTJFSFieldName, true);
            else
            {
                // An existing value is never overwritten. Only an empty field with a default gets
                // one; for example, a DefaultExpr of "2" writes 2. Convert.ToInt32 throws if the
                // default is not integer text.
                if(AField.Record.FindField(FYZTJFSFieldName).IsNull&&!string.IsNullOrEmpty(AField.Record.FindField(FYZTJFSFieldName).FieldSchema.DefaultExpr))
                    AField.Record.SetAsInteger(FYZTJFSFieldName, Convert.ToInt32(AField.Record.FindField(FYZTJFSFieldName).FieldSchema.DefaultExpr));
            }
        }

        /// <summary>
        /// Field names fall back to YZJF and YZTJFS when the node does not supply them.
        /// </summary>
        public override void LoadFromConfigXML(IXMLNode ANode, GEPSTabControl ADetailPages)
        {
            FYZJFFieldName = GEPSClientUtils.ReadStrFromNode(Frame, ANode, "YZJFFieldName", "YZJF");
            FYZTJFSFieldName = GEPSClientUtils.ReadStrFromNode(Frame, ANode, "YZTJFSFieldName", "YZTJFS");
        }    
    }
}
