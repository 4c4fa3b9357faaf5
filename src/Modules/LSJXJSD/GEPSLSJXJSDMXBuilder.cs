/*
 * Builds a temporary machinery settlement from picked source bills; the detail frame runs it
 * through Execute. SynDJMX adds a JX_LSJSD_DJMX row for each picked record whose LSSYDID is not
 * yet in that table and returns the new rows. AfterSynDJMX copies each bill's machinery and fee
 * lines into the settlement unless matching rows already exist, and UpdateAfterSynDJMX adds each
 * bill's GZL sums into TJGZL and JSGZL. The frame's before-delete trigger reverses these steps.
 */
using System;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;

namespace Braletor.GEPS.Business.Modules.LSJXJSD
{
    public class GEPSLSJXJSDMXBuilder : Braletor.GEPS.Business.Common.GEPSJSDMXBuilder
    {
        public GEPSLSJXJSDMXBuilder(IGSPRecordList ARecords, IGSPRecord AJSDRecord, IGSPView AModifyView, IGSPView AResouceView)
            : base(ARecords, AJSDRecord, AModifyView, AResouceView)
        {
        }

       
        /// <summary>
        /// Same lookup as the frame's GetXTDJRecord, except that the DJ table is found through the
        /// settlement record's database.
        /// </summary>
        protected override IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord)
        {
            IGSPRecord vDJRecord = JSDRecord.Table.Database.FindTable("DJ").FindByID(ADJMXRecord.EvalExpr("~LSSYDID.DJID").AsInteger);
            return vDJRecord;
        }

        /// <summary>
        /// Loops over each new detail row and each machinery row in ResourceView, and adds the GZL
        /// sum of the bill's matching lines to both TJGZL and JSGZL, but only where the machinery
        /// row's LSJSDID equals the detail row's.
        /// </summary>
        protected override void UpdateAfterSynDJMX(IGSPRecordList ARecords)
        {
            IGSPTable vTable = ResourceView.Table.Database.FindTable("JX_LSSYD_MX");
            for (int vDJMXIndex = 0; vDJMXIndex < ARecords.Count; ++vDJMXIndex)
            {
                for (int vJXIndex = 0; vJXIndex < ResourceView.RecordCount; ++vJXIndex)
                {
                    string aExpr = String.Format(@"GZL[(LSSYDID = {0}) and (JXID = {1}) and (GZNR = '{2}') and (JFDW = '{3}') and (DJ = {4})].Sum",
                        ARecords[vDJMXIndex].GetAsInteger("LSSYDID"), ResourceView.GetRecords(vJXIndex).GetAsInteger("JXID"), ResourceView.GetRecords(vJXIndex).GetAsString("GZNR"), ResourceView.GetRecords(vJXIndex).GetAsString("JFDW"),
                        ResourceView.GetRecords(vJXIndex).GetAsString("DJ"));
                    // Evaluated for every pair, before the LSJSDID check. Example: bill lines with
                    // GZL values of 4 and 6 that match a row give 10, so a TJGZL of 5 becomes 15.
                    double vTJGZL = vTable.EvalExpr(aExpr).AsFloat;
                    if (ResourceView.GetRecords(vJXIndex).GetAsInteger("LSJSDID") == ARecords[vDJMXIndex].GetAsInteger("LSJSDID"))
                    {
                        ResourceView.GetRecords(vJXIndex).SetAsFloat("TJGZL", ResourceView.GetRecords(vJXIndex).GetAsFloat("TJGZL") + vTJGZL);
                        ResourceView.GetRecords(vJXIndex).SetAsFloat("JSGZL", ResourceView.GetRecords(vJXIndex).GetAsFloat("JSGZL") + vTJGZL);
                    }
                }
            }
        }

        /// <summary>
        /// 引用单据后如果要把单据上相关费用引用到结算单上，则重写此方法，完成具体引用
        /// </summary>
        protected override void AfterSynDJMX(IGSPRecordList ARecords)
        {
            IGSPRecord vRecord = null;
            // Static view of this settlement's fee rows. It is built once before the loop and used
            // only to test whether a fee line is already there.
            IGSPView vViewObj = ResourceView.Table.Database.TableByName("JX_LSJSD_QTFYMX").CreateStaticView(String.Format(@"LSJSDID={0}", JSDRecord.ID), null);

            for (int vANRIndex = 0; vANRIndex < ARecords.Count; ++vANRIndex)
            {
                IGSPRecordList vJXRecords = ResourceView.Table.Database.TableByName("JX_LSSYD_MX").CreateRecordList(String.Format(@"LSSYDID={0}", ARecords[vANRIndex].GetAsInteger("LSSYDID")), null);
                for (int vJxRecordIndex = 0; vJxRecordIndex < vJXRecords.Count; vJxRecordIndex++)  //设备
                {
                    // A machinery line is copied only if ResourceView has no row for this
                    // settlement with the same JXID, GZNR, JFDW and DJ, so lines that repeat
                    // across bills share one row.
                    if (ResourceView.Locate("LSJSDID;JXID;GZNR;JFDW;DJ", new object[] { JSDRecord.ID, vJXRecords[vJxRecordIndex].GetAsInteger("JXID"), vJXRecords[vJxRecordIndex].GetAsString("GZNR"), vJXRecords[vJxRecordIndex].GetAsString("JFDW"), vJXRecords[vJxRecordIndex].GetAsFloat("DJ") }) == null)
                    {
                        // Copies the listed fields into a new row of the machinery table, using a
                        // field list that includes JSDJ=DJ. LSJSDID is then set to tie the row to
                        // this settlement.
                        vRecord = GEPSClientUtils.CopyRecord(vJXRecords[vJxRecordIndex], ResourceView.Table, "JXID; GZNR; JFDW; DJ; JSDJ=DJ");
                        vRecord.SetAsInteger("LSJSDID", JSDRecord.ID);
                    }
                }

                IGSPRecordList vQTFYRecords = ResourceView.Table.Database.TableByName("JX_LSSYD_FYMX").CreateRecordList(String.Format(@"LSSYDID={0}", ARecords[vANRIndex].GetAsInteger("LSSYDID")), null);
                for (int vQTFYIndex = 0; vQTFYIndex < vQTFYRecords.Count; vQTFYIndex++)
                {
                    // Fee lines whose LSSYDFYMXID is already in this settlement's fee view are
                    // skipped.
                    if (vViewObj.Locate("LSJSDID;LSSYDFYMXID", new object[] { JSDRecord.ID, vQTFYRecords[vQTFYIndex].GetAsInteger("LSSYDFYMXID") }) == null)
                    {
                        vRecord = GEPSClientUtils.CopyRecord(vQTFYRecords[vQTFYIndex], vViewObj.Table, "LSSYDFYMXID; BM; MC; DW; DJ; SL; JE");
                        vRecord.SetAsInteger("LSJSDID", JSDRecord.ID);
                    }
                }
            }
        }

        protected override IGSPRecordList SynDJMX()
        {
            IGSPRecordList vCopyRecords = GSPEngine.Instance().CreateRecordList();

            IGSPTable vTable = ResourceView.Table.Database.TableByName("JX_LSJSD_DJMX");

            for (int vIndex = 0; vIndex < DJRecords.Count; ++vIndex)
            {
                // The lookup uses LSSYDID alone, across the whole table, so a bill already
                // referenced by any detail row there is not added again.
                if (vTable.Locate("LSSYDID", DJRecords[vIndex].GetAsInteger("LSSYDID")) == null)
                {
                    IGSPRecord vCopyRecord =
                        GEPSClientUtils.CopyRecord(DJRecords[vIndex], vTable, "LSSYDID");

                    // Only LSSYDID is copied; the row is tied to this settlement through LSJSDID.
                    vCopyRecord.SetAsInteger("LSJSDID", JSDRecord.ID);
                    
                    vCopyRecords.Add(vCopyRecord);
                }
            }
            
            // Holds only the rows created here, and is empty when every picked bill was already
            // present.
            return vCopyRecords;
        }
    }
}
