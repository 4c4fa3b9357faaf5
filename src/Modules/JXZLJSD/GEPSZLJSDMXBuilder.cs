/*
 * Turns the bills picked for a machinery lease settlement into rows of that settlement. SynDJMX
 * copies each picked bill into JX_ZLJSD_JCCDJ, tagged with the settlement's ID, unless that
 * ZLJCDID is already in the table. AfterSynDJMX appends one resource-view row for each BM/MC fee
 * pair found in those bills' JX_JCD_FYMX lines. UpdateAfterSynDJMX then adds every bill's fee
 * amounts into the resource-view rows, so those rows must already exist for the amounts to land.
 */
using System.Linq;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    public class GEPSZLJSDMXBuilder : GEPSJSDMXBuilder
    {
        #region Constructors
        // Methods
        public GEPSZLJSDMXBuilder(IGSPRecordList ARecords, IGSPRecord AJSDRecord, IGSPView AModifyView, IGSPView AResouceView)
            : base(ARecords, AJSDRecord, AModifyView, AResouceView)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// 获取销售单或者采购单
        /// </summary>
        /// <param name="ADJMXRecord"></param>
        /// <returns></returns>
        protected override IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord)
        {
            // Follows the ZLJCDID reference of the detail record to its DJID and looks that ID up
            // in the DJ table of the settlement record's database.
            return JSDRecord.Table.Database.FindTable("DJ").FindByID(ADJMXRecord.EvalExpr("~ZLJCDID.DJID").AsInteger);
        }

        protected override void UpdateAfterSynDJMX(IGSPRecordList ARecords)
        {
            // Each bill's fee lines are read from this table, matched by JCDID and the BM/MC pair
            // of a resource-view row.
            IGSPTable jx_jcd_fymx_table = this.ResourceView.Table.Database.FindTable("JX_JCD_FYMX");

            // Every resource-view row is evaluated against every bill, so the work grows as bills
            // times rows.
            for (int j = 0; j < ARecords.Count; j++)
            {
                for (int i = 0; i <this.ResourceView.RecordCount; i++)
                {
                    // Only JE is aggregated with .Sum, so several fee lines with the same BM and
                    // MC in one bill are totalled; DW, DJ and SL take a single matched value.
                    string je_str = string.Format("JE[(JCDID = {0}) and (BM = '{1}') and (MC = '{2}')].Sum",
                                                ARecords[j].GetAsInteger("ZLJCDID"), ResourceView.GetRecords(i).GetAsString("BM"), ResourceView.GetRecords(i).GetAsString("MC"));
                    
                    string dw_str = string.Format("DW[(JCDID = {0}) and (BM = '{1}') and (MC = '{2}')]",
                                                ARecords[j].GetAsInteger("ZLJCDID"), ResourceView.GetRecords(i).GetAsString("BM"), ResourceView.GetRecords(i).GetAsString("MC"));

                    string dj_str = string.Format("DJ[(JCDID = {0}) and (BM = '{1}') and (MC = '{2}')]",
                                                ARecords[j].GetAsInteger("ZLJCDID"), ResourceView.GetRecords(i).GetAsString("BM"), ResourceView.GetRecords(i).GetAsString("MC"));

                    string sl_str = string.Format("SL[(JCDID = {0}) and (BM = '{1}') and (MC = '{2}')]",
                                                ARecords[j].GetAsInteger("ZLJCDID"), ResourceView.GetRecords(i).GetAsString("BM"), ResourceView.GetRecords(i).GetAsString("MC"));

                    double je = jx_jcd_fymx_table.EvalExpr(je_str).AsFloat;
                    string dw = jx_jcd_fymx_table.EvalExpr(dw_str).AsString;
                    double dj = jx_jcd_fymx_table.EvalExpr(dj_str).AsFloat;
                    double sl = jx_jcd_fymx_table.EvalExpr(sl_str).AsFloat;

                    // A bill with no unit leaves the row's DW as it was, since an empty or null
                    // string is appended; otherwise the bill's unit replaces it, so the last bill
                    // with a unit wins.
                    if (dw == "" || dw == null)
                    {
                        ResourceView.GetRecords(i).SetAsString("DW", ResourceView.GetRecords(i).GetAsString("DW") + dw);
                    }
                    else
                    {
                        ResourceView.GetRecords(i).SetAsString("DW", dw);
                    }

                    // SL accumulates across bills just like JE, and DJ is the summed JE over the
                    // summed SL. Example: the same fee at DJ 10 in two bills stays at DJ 10.
                    ResourceView.GetRecords(i).SetAsFloat("SL", ResourceView.GetRecords(i).GetAsFloat("SL") + sl);
                    ResourceView.GetRecords(i).SetAsFloat("JE", ResourceView.GetRecords(i).GetAsFloat("JE") + je);
                    // DJ is recomputed from the running totals: bill A adds SL 2 and JE 20, bill B
                    // adds SL 2 and JE 40, so SL 4 and JE 60 give DJ 15.
                    if (ResourceView.GetRecords(i).GetAsFloat("SL") != 0)
                    {
                        ResourceView.GetRecords(i).SetAsFloat("DJ", ResourceView.GetRecords(i).GetAsFloat("JE") / ResourceView.GetRecords(i).GetAsFloat("SL"));
                    }
                    else if (dj != 0)
                    {
                        // With no quantity at all, the bill's own DJ is used if it is non-zero;
                        // otherwise DJ keeps its earlier value.
                        ResourceView.GetRecords(i).SetAsFloat("DJ", dj);
                    }

                    // JSJE grows by the same summed amount as JE, so both track this bill's fees.
                    ResourceView.GetRecords(i).SetAsFloat("JSJE", ResourceView.GetRecords(i).GetAsFloat("JSJE") + je);
                }
            }
        }

        /// <summary>
        /// 根据单据表的记录，同步创建结算报表
        /// </summary>
        protected override IGSPRecordList SynDJMX()
        {
            // Collects only the records created in this call; bills skipped below are not
            // returned.
            IGSPRecordList result = GSPEngine.Instance().CreateRecordList();
            IGSPTable jcd_table = this.ResourceView.Table.Database.TableByName("JX_ZLJSD_JCCDJ");

            for (int i = 0; i < DJRecords.Count; i++)
            {                             
                       // The lookup is on ZLJCDID alone, across the whole table, so a bill already
                       // present there is not copied again.
                       if(jcd_table.Locate("ZLJCDID",DJRecords[i].GetAsInteger("ZLJCDID")) == null)
                       {
                           // Copies the picked bill record into JX_ZLJSD_JCCDJ, using "ZLJCDID" as
                           // the field spec.
                           IGSPRecord record_Copyed = Braletor.GEPS.ClientFramework.GEPSClientUtils.CopyRecord(DJRecords[i],
                                                                                                             jcd_table, "ZLJCDID", null);
                            // Binds the new row to the settlement being built.
                            record_Copyed.SetAsInteger("ZLJSDID", JSDRecord.ID);

                            result.Add(record_Copyed);
                       }
            }
            
            return result;
        }

        protected override void AfterSynDJMX(IGSPRecordList ARecords)
        {
            IGSPRecordList fymx_Records = null, djmx_Records = null;

            IGSPRecord record = null;
            
            for (int i = 0; i < ARecords.Count; i++)
            {
                // Loads the fee lines of one bill, matched by JCDID against the bill's ZLJCDID.
                fymx_Records = this.ResourceView.Table.Database.TableByName("JX_JCD_FYMX").CreateRecordList(string.Format("JCDID={0}", ARecords[i].GetAsInteger("ZLJCDID")), null);

                for (int j = 0; j < fymx_Records.Count; j++)
                {
                    // Searches by settlement ID, BM and MC, so a fee pair already held by the
                    // settlement does not get a second row.
                    if (ResourceView.Locate("ZLJSDID;BM;MC", JSDRecord.ID, fymx_Records[j].GetAsString("BM"), fymx_Records[j].GetAsString("MC")) == null)
                    {
                        record = ResourceView.NewRecord();
                        record.SetAsString("BM", fymx_Records[j].GetAsString("BM"));
                        record.SetAsString("MC", fymx_Records[j].GetAsString("MC"));

                        // CBKMID is set only when the fee line has one, so a null cost account is
                        // left unset on the new row.
                        if (!fymx_Records[j].GetIsNull("CBKMID"))
                        {
                            record.SetAsInteger("CBKMID", fymx_Records[j].GetAsInteger("CBKMID"));
                        }

                        record.SetAsInteger("ZLJSDID", JSDRecord.ID);

                        // Amounts stay unset here; UpdateAfterSynDJMX adds SL, JE, DJ and JSJE
                        // into these rows.
                        this.ResourceView.Append(record);
                    }
                }
            }
        }

        #endregion
    }
}
