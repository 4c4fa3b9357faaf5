/*
 * Registers this ledger frame and, after the sub-model of its YearDetailFrame, CycleDetailFrame or
 * CLMXDetailFrame is activated or rebuilt, smData_Update fills derived tables in that sub-model.
 * It tags each LBMXZ row with its category level and lists the categories at the chosen level. It
 * sums amounts per category for the selected ZQ and for every ZQ, then writes running balances
 * into DJMXZ. The overrides give the base frame its master table, tree field and KFID filter.
 * AppendTZMX copies a source sub-model's CLMX and SHFJFMX rows into the ledger tables of a target
 * sub-model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Controls;
namespace Braletor.GEPS.Business.Modules.CLSJZ
{
    /// <summary>
    /// Registers the frame under the key TGEPSCLSJZFrame with GEPSType.C.
    /// </summary>
    [GEPSTypeRegister("TGEPSCLSJZFrame", "材料三级帐", GEPSType.C)]
    public class GEPSCLSJZFrame : GEPSWZTZFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSCLSJZFrame()
        {
            InitializeComponent();
            ((Control)this.GEPSFilterFrame).Height = 35;

            // The same handler is hooked to both AfterActive and AfterRebuild of each of the three
            // sub-models; the sender tells it which sub-model's tables to work on.
            this.YearDetailFrame.smData.AfterActive += smData_Update;
            this.YearDetailFrame.smData.AfterRebuild += smData_Update;

            this.CycleDetailFrame.smData.AfterActive += smData_Update;
            this.CycleDetailFrame.smData.AfterRebuild += smData_Update;

            this.CLMXDetailFrame.smData.AfterActive += smData_Update;
            this.CLMXDetailFrame.smData.AfterRebuild += smData_Update;
        }

        /// <summary>
        /// Works only on tables of the sub-model passed as sender, so it must stay attached to
        /// GEPSSubModel events. The steps must run in this order because the later filters match on
        /// the LevelCLLBID written by the first loop.
        /// </summary>
        private void smData_Update(object sender, EventArgs e)
        {
            GEPSSubModel t_module = (GEPSSubModel)sender;
            IGSPTable t_tableDetail = t_module.TableByName("LBMXZ");
            for (int i = 0; i < t_tableDetail.RecordCount; i++)
            {
                // Copies the value that the record's expression ~CLLBID.LevelCLLBID yields into
                // its LevelCLLBID field.
                t_tableDetail.GetRecords(i).SetAsInteger("LevelCLLBID", t_tableDetail.GetRecords(i).EvalExpr("~CLLBID.LevelCLLBID").AsInteger);
            }

            // Picks the CLLBTree rows whose Level equals the CLLBLevel value in the first
            // CLLBLevel record. For example, a value of 2 builds the filter "Level=2", and
            // CLLBLevel must hold at least one record. These rows drive every per-category loop
            // below and are appended to CLLBs with their BM, MC and LevelCLLBID.
            IGSPRecordList t_listLevelLB = t_module.TableByName("CLLBTree").CreateRecordList("Level=" + t_module.TableByName("CLLBLevel")[0].GetAsInteger("CLLBLevel"));
            IGSPTable t_LevelCLLB = t_module.TableByName("CLLBs");
            for (int i = 0; i < t_listLevelLB.Count; i++)
            {
                t_LevelCLLB.Append(t_LevelCLLB.NewRecord("BM;MC;LevelCLLBID", new object[]{
                    t_listLevelLB[i].GetAsString("BM"),t_listLevelLB[i].GetAsString("MC"),t_listLevelLB[i].GetAsInteger("LevelCLLBID")}));
            }


            //当前周期按类别汇总
            IGSPTable t_CLLBTree_Sum = t_module.TableByName("CLLBTree_Sum");
            // The single-period summary runs only when the ZQ argument is set. It appends one
            // CLLBTree_Sum row per category, with zero totals when no detail rows match.
            if (!t_module.Arguments.GetIsNull("ZQ"))
            {
                for (int i = 0; i < t_listLevelLB.Count; i++)
                {
                    double t_JSJE = 0;
                    double t_ZJJE = 0;
                    double t_QCJE = 0;

                    // For ZQ 3 and LevelCLLBID 12, the filter is "(ZQ=3) AND (LevelCLLBID=12)".
                    IGSPRecordList t_liszq = t_tableDetail.CreateRecordList("(ZQ=" + t_module.Arguments.GetValue<int>("ZQ") + ") AND (LevelCLLBID=" + t_listLevelLB[i].GetAsInteger("LevelCLLBID") + ")");
                    t_tableDetail.Sort("ZQ");

                    for (int j = 0; j < t_liszq.Count; j++)
                    {
                        t_JSJE += t_liszq[j].GetAsFloat("JSJE");
                        t_ZJJE += t_liszq[j].GetAsFloat("ZJJE");
                        t_QCJE += t_liszq[j].GetAsFloat("QCJE");
                    }
                    IGSPRecord t_RecordSum = t_CLLBTree_Sum.NewRecord();
                    t_RecordSum.SetAsString("BM", t_listLevelLB[i].GetAsString("BM"));
                    t_RecordSum.SetAsString("MC", t_listLevelLB[i].GetAsString("MC"));
                    t_RecordSum.SetAsFloat("JSJE", t_JSJE);
                    t_RecordSum.SetAsFloat("ZJJE", t_ZJJE);
                    t_RecordSum.SetAsFloat("QCJE", t_QCJE);

                    t_CLLBTree_Sum.Append(t_RecordSum);
                }
            }

            //各期累计
            IGSPTable t_CLLB_RecordSum = t_module.TableByName("LBMXZ_SUM");
            IGSPTable t_ZQ = t_module.TableByName("ZQ");
            // Appends one LBMXZ_SUM row per category per ZQ record, in ZQ table order, so 3
            // categories and 12 periods give 36 rows.
            for (int i = 0; i < t_listLevelLB.Count; i++)
            {
                for (int j = 0; j < t_ZQ.RecordCount; j++)
                {
                    double t_JSJE = 0;
                    double t_ZJJE = 0;
                    double t_QCJE = 0;
                    IGSPRecordList t_list = t_tableDetail.CreateRecordList("(ZQ=" + t_ZQ[j].GetAsInteger("ZQ") + ") AND (LevelCLLBID=" + t_listLevelLB[i].GetAsInteger("LevelCLLBID") + ")");
                    t_tableDetail.Sort("ZQ");
                    if (t_list.Count > 0)
                    {
                        for (int k = 0; k < t_list.Count; k++)
                        {
                            t_JSJE += t_list[k].GetAsFloat("JSJE");
                            t_ZJJE += t_list[k].GetAsFloat("ZJJE");
                            t_QCJE += t_list[k].GetAsFloat("QCJE");
                        }
                    }
                    else
                    {
                        // A period with no detail rows takes its QCJE from the QMJE of the
                        // LBMXZ_SUM row for the previous period number and the same category,
                        // leaving JSJE and ZJJE at 0. If no such row exists, QCJE stays 0.
                        IGSPRecord t_lastZQRecord = t_CLLB_RecordSum.Locate("ZQ;LevelCLLBID", new object[] { t_ZQ[j].GetAsInteger("ZQ") - 1, t_listLevelLB[i].GetAsInteger("LevelCLLBID") });
                        if (t_lastZQRecord != null)
                        {
                            t_QCJE = t_lastZQRecord.GetAsFloat("QMJE");
                        }
                    }

                    IGSPRecord t_RecordSum = t_CLLB_RecordSum.NewRecord();
                    t_RecordSum.SetAsInteger("ZQ", t_ZQ[j].GetAsInteger("ZQ"));
                    t_RecordSum.SetAsInteger("LevelCLLBID", t_listLevelLB[i].GetAsInteger("LevelCLLBID"));
                    t_RecordSum.SetAsFloat("JSJE", t_JSJE);
                    t_RecordSum.SetAsFloat("ZJJE", t_ZJJE);
                    t_RecordSum.SetAsFloat("QCJE", t_QCJE);

                    t_CLLB_RecordSum.Append(t_RecordSum);
                }
            }

            //数量金额式明细账 计算结存数量及金额
            IGSPTable t_tableDetailDJMX = t_module.TableByName("DJMXZ");
            IGSPTable t_tableCLMX = t_module.TableByName("CLMXZ");

            // Each CLMXZ row's QCSL and QCJE seed a running balance. Every DJMXZ row with the same
            // CLID, taken in table order, adds ZJSL−JSSL and ZJJE−JSJE and stores the result in
            // JCSL and JCJE. For example, with QCSL 10, rows with ZJSL 5/JSSL 2 and then ZJSL
            // 0/JSSL 4 give JCSL 13 and then 9.
            for (int i = 0; i < t_tableCLMX.RecordCount; i++)
            {
                double t_ret_QCSL = t_tableCLMX.GetRecords(i).GetAsFloat("QCSL");
                double t_ret_QCJE = t_tableCLMX.GetRecords(i).GetAsFloat("QCJE");

                for (int j = 0; j < t_tableDetailDJMX.RecordCount; j++)
                {
                    IGSPRecord t_DJMX = t_tableDetailDJMX.GetRecords(j);
                    if (t_DJMX.GetAsInteger("CLID") == t_tableCLMX.GetRecords(i).GetAsInteger("CLID"))
                    {
                        t_ret_QCSL += (t_DJMX.GetAsFloat("ZJSL") - t_DJMX.GetAsFloat("JSSL"));
                        t_ret_QCJE += (t_DJMX.GetAsFloat("ZJJE") - t_DJMX.GetAsFloat("JSJE"));
                        t_DJMX.SetAsFloat("JCSL", t_ret_QCSL);
                        t_DJMX.SetAsFloat("JCJE", t_ret_QCJE);
                    }
                }
            }

        }

        /// <summary>
        /// Returns KFID as the only field name the base frame uses when it rebuilds its TZ tree.
        /// </summary>
        protected override string[] GetRebuildTZTreeFieldNames()
        {
            return new string[] { "KFID" };
        }

        /// <summary>
        /// CL_SJZ is the master table name handed to the base frame.
        /// </summary>
        protected override string GetMasterTable()
        {
            return "CL_SJZ";
        }

        /// <summary>
        /// Keeps the base filter parameters and adds an integer KFID parameter bound to the KFID
        /// field of the filter frame's dsFilter.
        /// </summary>
        protected override void InitFilterParameter(GEPSSubModel module)
        {
            base.InitFilterParameter(module);
            GEPSDBUtils.AddFilterParameter(module,
                "KFID", "@GEPSFilterFrame.dsFilter.KFID", Braletor.GSP.Core.GEPDataType.Integer, true);
        }
        /// <summary>
        /// Copies all CLMX rows into DJJZMX with JZDJID taken from ATZDJID, then copies them again
        /// into CL_SJZ_CLMX with SJZID taken from ATZID. Only after that does it copy SHFJFMX fee
        /// rows into CL_SJZ_SHFJFMX. The fee pass must come last, because it matches against the
        /// CL_SJZ_CLMX rows that the second copy fills.
        /// </summary>
        protected override void AppendTZMX(GEPSSubModel ASourceModule, GEPSSubModel ATargetModule
            , int ATZID, int ATZDJID)
        {
            IGSPRecordList t_tzmx = ASourceModule.TableByName("CLMX").CreateRecordList();
            GEPSClientUtils.CopyRecords(t_tzmx
                , ATargetModule.TableByName("DJJZMX")
                , string.Format("JZDJID={0};DJID", ATZDJID));

            t_tzmx = ASourceModule.TableByName("CLMX").CreateRecordList();
            GEPSClientUtils.CopyRecords(t_tzmx
                , ATargetModule.TableByName("CL_SJZ_CLMX")
                , string.Format("SJZID={0};*", ATZID));

            IGSPTable t_CLMX = ATargetModule.TableByName("CL_SJZ_CLMX");
            IGSPTable t_shfjf = ASourceModule.TableByName("SHFJFMX");
            IGSPTable t_tzshfjf = ATargetModule.TableByName("CL_SJZ_SHFJFMX");

            for (int i = 0; i < t_shfjf.RecordCount; i++)
            {
                IGSPRecord t_shfjf_item = t_shfjf.GetRecords(i);
                // Finds the CL_SJZ_CLMX rows that have the fee row's DJID and CLID. For example,
                // DJID 7 and CLID 3 give "(DJID=7)and(CLID=3)".
                t_tzmx = t_CLMX.CreateRecordList(
                    string.Format("(DJID={0})and(CLID={1})",
                    t_shfjf_item.GetAsInteger("DJID"),
                    t_shfjf_item.GetAsInteger("CLID")));

                for (int j = 0; j < t_tzmx.Count; j++)
                {
                    // Makes one fee copy per matching row, with SJZCLMXID set to that row's ID. A
                    // fee row with no match is not copied, and one with two matches is copied
                    // twice.
                    string t_repItem = string.Format("SJZID={0};SJZCLMXID={1};SHFJFID;DJ;SL;JE", ATZID, t_tzmx[j].ID);
                    GEPSClientUtils.CopyRecord(t_shfjf_item, t_tzshfjf, t_repItem);
                }
            }



        }

        /// <summary>
        /// Disposes the designer container before the base frame.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
