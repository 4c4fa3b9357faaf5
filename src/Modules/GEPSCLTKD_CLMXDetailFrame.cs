/*
 * Sets up the detail grid of a bill frame registered under "TGEPSCLTKD_CLMXDetailFrame". OnInit
 * binds the grid to table CL_TKD_MX, chooses its layout file by project type and subscribes to
 * record changes. After data loads, it hides Excel import and registers a
 * GEPSAssignDefaultCBKMTrigger over CL_TKD_MX rows that pass an organisation and material-type
 * filter. On each record change, the column captioned conDYJX is enabled only while the current
 * record's TKDID bill has a detail row of material category type 16.
 */
using System.Linq;
using Braletor.Common;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Business.Modules
{
    [GEPSTypeRegisterAttribute(GEPSType.Frame,
        Key = "TGEPSCLTKD_CLMXDetailFrame", DisplayName = "材料退库单-退库明细")]
    public class GEPSCLTKD_CLMXDetailFrame : GEPSBillCLDetailFrame
    {
        protected const string conDYJX = "对应机械";

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            acImportExcel.VisibleExpr = "false";
            string filterExpr;
            // A row passes when its TLDWID's GLJGID is the current OrgID or null.
            filterExpr = "((~TKDID.~TLDWID.GLJGID = " + ModuleContext.OrgID.ToString() +
                         ") or (~TKDID.~TLDWID.GLJGID IS Null))";
            // Rows whose material category type is 4 or 8 are also left out.
            filterExpr += " and (~CLID.~CLLBID.LX <> 4) and (~CLID.~CLLBID.LX <> 8)";
            GEPSAssignDefaultCBKMTrigger trigger = new GEPSAssignDefaultCBKMTrigger(BillFrame.MainTable.TableIntf,
                "", "");
            trigger.AddDetailTable(BizDB.TableByName("CL_TKD_MX"), "~BillID", "~ZCMXID", filterExpr, true);
            ModelTriggers.Add(trigger);
        }

        private bool FXGJXColHideInitied;

        private void dsBillDetail_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // Caption lookup uses TitleRows[0] at the same index as ColSettings, and only the last
            // matching column is handled because of the break.
            for (int i = ggBillDetail.GridSetting.ColSettings.Count - 1; i >= 0; i--)
            {
                if (GrandStrUtils.SameText(ggBillDetail.GridSetting.TitleRows[0].Cells[i].Caption, conDYJX, true) &&
                    (e.Record != null) && (e.Record.FindField("CLID").Value != null))
                {
                    // The query covers every detail row of the bill, not just the current record,
                    // so a single type-16 row enables the column for all rows.
                    IGSPTable ldmxTable =
                        BizModel.TableByName("CL_TKD_MX", "").ExecuteSQL(
                            "select * from CL_TKD_MX where (TKDID=" +
                            e.Record.EvalExpr("TKDID").AsInteger.ToString() +
                            ") and (~CLID.~CLLBID.LX = 16)", false);
                    // A null result is treated like an empty one and disables the column.
                    if ((ldmxTable != null) && (ldmxTable.RecordCount != 0))
                    {
                        ggBillDetail.GridSetting.ColSettings[i].Enabled = true;
                        ggBillDetail.ReBind(true, true);
                    }
                    else
                    {
                        ggBillDetail.GridSetting.ColSettings[i].Enabled = false;
                        ggBillDetail.ReBind(true, true);
                    }
                    break;
                }
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            ggBillDetail.PersistentValue = "TKMX.gsf";
            tblBillDetail.TableName = "CL_TKD_MX";
            // With a null ModuleContext the layout stays TKMX.gsf.
            if ((ModuleContext != null) && (!ModuleContext.EntProject))
            {
                ggBillDetail.PersistentValue = "TKMX_GS.GSF";
            }
            dsBillDetail.RecordChanged += dsBillDetail_RecordChanged;
        }
    }
}
