/*
 * When a new bill is inserted, this bill frame opens a selection editor on the new record. If the
 * user confirms and the base class also allows the insert, it filters a sub-model by the record's
 * FBHTID and FFRQ values, loads it, and copies three totals from its FB_HT table into the record.
 * OnInitialize must run first, since it creates that sub-model.
 */
namespace Braletor.GEPS.Business.Modules.LWFFFD
{
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Editors;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;

    [GEPSTypeRegister(GEPSType.Frame, Key="TGEPSLWFFFDFrame", DisplayName="劳务费发放单")]
    internal class GEPSLWFFFDFrame : GEPSBillFrame
    {
        private GEPSSubModel smJEMX;

        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // Only inserts in new mode get the editor. Other modes return at once and leave
            // ACanInsert as the caller passed it.
            if (base.BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dmNew)
            {
                return;
            }
            using (GEPSEditor editor = GEPSEditor.CreateEditor(this, this, "edtrSelectLWFFFD", null))
            {
                if (editor != null)
                {
                    ((GEPSModifyFieldEditor) editor).EditRecord = ARecord;
                    // Cancelling the editor blocks the insert before the base check runs.
                    ACanInsert = editor.Activate();
                    if (ACanInsert)
                    {
                        base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
                        if (ACanInsert)
                        {
                            // The filters are set before loading, so the query uses the values
                            // just chosen in the editor.
                            GEPSDBUtils.AddIntegerFilterParameter(this.smJEMX, "FBHTID", ARecord.GetAsInteger("FBHTID"), true);
                            GEPSDBUtils.AddDateTimeFilterParameter(this.smJEMX, "FFRQ", GEPSUtils.TryGetDatetimeValue(ARecord, "FFRQ"), true);
                            // The first use activates the sub-model, and later inserts rebuild it
                            // with the new filters.
                            if (this.smJEMX.Actived)
                            {
                                this.smJEMX.Rebuild();
                            }
                            else
                            {
                                this.smJEMX.Active();
                            }
                            // Only the first FB_HT row is read.
                            IGSPRecord record = this.smJEMX.TableByName("FB_HT", "").GetRecords(0);
                            ARecord.SetAsFloat("YJLWFZE", record.GetAsFloat("YJLWFZE"));
                            ARecord.SetAsFloat("YZFLWFZE", record.GetAsFloat("YZFLWFZE"));
                            ARecord.SetAsFloat("LJKKZE", record.GetAsFloat("LJKKZE"));
                        }
                    }
                }
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.tblBillList.TableName = "FB_LWFFFD";
            this.smJEMX = new GEPSSubModel();
            this.smJEMX.Owner = this;
            this.smJEMX.PersistentValue = base.ModuleSubModelID("JEMX");
        }
    }
}
