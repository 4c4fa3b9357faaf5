 /*
  * Builds per-category quantity summaries for a frame whose year and cycle detail sub-models feed
  * category and period tables. The constructor ties both detail frames' data models to one
  * handler, which runs after each model activates or rebuilds. The handler reads the category tree
  * at one level and appends three things: the categories, their totals for the current period
  * argument, and a per-period, per-category summary. The remaining overrides supply this frame's
  * master table name, its tree fields and its two filter parameters to the base frame, and copy
  * detail rows between models.
  */
 using System;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using C1.Win.C1Command;
using System.Data;
using Braletor.Common;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.CLSJZ
{
    [GEPSTypeRegister("TGEPSZYZZCLTZFrame", GEPSType.Class)]
    public class GEPSZYZZCLTZFrame : GEPSWZTZFrame
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both detail frames share one handler, so year and cycle data are summarised the same way
        /// whenever either model becomes active or is rebuilt.
        /// </summary>
        public GEPSZYZZCLTZFrame()
        {
            InitializeComponent();

            YearDetailFrame.smData.AfterActive += (sender, e) =>
                smData_Update(sender, e);
            YearDetailFrame.smData.AfterRebuild += (sender, e) =>
                smData_Update(sender, e);

            CycleDetailFrame.smData.AfterActive += (sender, e) =>
                smData_Update(sender, e);
            CycleDetailFrame.smData.AfterRebuild += (sender, e) =>
                smData_Update(sender, e);
        }

        /// <summary>
        /// The sender must be a GEPSSubModel holding the tables named here. Rows are appended to
        /// CLLBs, CLLBTree_Sum and LBMXZ_SUM on each call.
        /// </summary>
        private void smData_Update(object sender, EventArgs e)
        {
            GEPSSubModel module = (GEPSSubModel)sender;
            // The level comes from the first CLLBLevel row, so that table needs at least one
            // record. With level 2 the filter is "Level=2".
            IGSPRecordList LevelCLLBRecords = module.TableByName("CLLBTree", "")
                    .CreateRecordList("Level=" + module.TableByName("CLLBLevel", "")[0].GetAsInteger("CLLBLevel"), null);
            IGSPTable outCLLBTable = module.TableByName("CLLBs", "");
            for (int i = 0; i < LevelCLLBRecords.Count; i++)
            {
                outCLLBTable.Append(outCLLBTable.NewRecord("BM;MC;LevelCLLBID",
                    new object[] { LevelCLLBRecords[i].GetAsString("BM"), LevelCLLBRecords[i].GetAsString("MC"), LevelCLLBRecords[i].GetAsInteger("LevelCLLBID") }));
            }

            IGSPTable tree_Sum = module.TableByName("CLLBTree_Sum", "");
            IGSPTable mxzTable = module.TableByName("LBMXZ", "");
            // Current-period totals are built only when the ZQ argument is set. Each selected
            // category gets one CLLBTree_Sum row, even when no detail rows match and all sums stay
            // zero.
            if (!module.Arguments.GetIsNull("ZQ"))
            {
                for (int i = 0; i < LevelCLLBRecords.Count; i++)
                {
                    double jssl = 0;
                    double zjsl = 0;
                    double qcsl = 0;

                    // With ZQ 3 and LevelCLLBID 5 the filter reads "(ZQ=3) AND (LevelCLLBID=5)".
                    // The matching LBMXZ rows are then summed field by field.
                    IGSPRecordList recordList = mxzTable.CreateRecordList("(ZQ=" + module.Arguments.GetValue<int>("ZQ") + ") AND " +
                        "(LevelCLLBID=" + LevelCLLBRecords[i].GetAsInteger("LevelCLLBID") + ")", null);
                    mxzTable.Sort("ZQ");
                    for (int j = 0; j < recordList.Count; j++)
                    {
                        jssl += recordList[j].GetAsFloat("JSSL");
                        zjsl += recordList[j].GetAsFloat("ZJSL");
                        qcsl += recordList[j].GetAsFloat("QCSL");
                    }
                    IGSPRecord sumRecord = tree_Sum.NewRecord();
                    sumRecord.SetAsString("BM", LevelCLLBRecords[i].GetAsString("BM"));
                    sumRecord.SetAsString("MC", LevelCLLBRecords[i].GetAsString("MC"));

                    sumRecord.SetAsFloat("JSSL", jssl);
                    sumRecord.SetAsFloat("ZJSL", zjsl);
                    sumRecord.SetAsFloat("QCSL", qcsl);

                    tree_Sum.Append(sumRecord);
                }
            }

            IGSPTable mxzSum = module.TableByName("LBMXZ_SUM", "");
            IGSPTable zqTable = module.TableByName("ZQ", "");
            // One LBMXZ_SUM row is appended for every pair of category and ZQ row, so the row
            // count is the number of categories times the number of periods.
            for (int i = 0; i < LevelCLLBRecords.Count; i++)
            {
                for (int j = 0; j < zqTable.RecordCount; j++)
                {
                    double jssl = 0;
                    double zjsl = 0;
                    double qcsl = 0;

                    IGSPRecordList recordList = mxzTable.CreateRecordList("(ZQ=" + zqTable[j].GetAsInteger("ZQ") + ") AND " +
                        "(LevelCLLBID=" + LevelCLLBRecords[i].GetAsInteger("LevelCLLBID") + ")", null);
                    mxzTable.Sort("ZQ");
                    // When a period has detail rows, null quantities are skipped rather than
                    // added.
                    if (recordList.Count > 0)
                    {
                        for (int k = 0; k < recordList.Count; k++)
                        {
                            if (!recordList[k].GetIsNull("JSSL"))
                                jssl += recordList[k].GetAsFloat("JSSL");

                            if (!recordList[k].GetIsNull("ZJSL"))
                                zjsl += recordList[k].GetAsFloat("ZJSL");

                            if(!recordList[k].GetIsNull("QCSL"))
                                qcsl += recordList[k].GetAsFloat("QCSL");

                        }
                    }
                    else
                    {
                        // When a period has no detail rows, its opening quantity carries over from
                        // the previous period's closing quantity. For ZQ 3 and category 5, it
                        // reads QMSL from the LBMXZ_SUM row with ZQ 2 and LevelCLLBID 5, while
                        // JSSL and ZJSL stay 0. That row can be one appended earlier in this loop,
                        // if ZQ 2 came first in the ZQ table. If no such row exists, all three
                        // values are 0.
                        IGSPRecord preDatasValue = mxzSum.Locate("ZQ;LevelCLLBID", new object[] { zqTable[j].GetAsInteger("ZQ") - 1, LevelCLLBRecords[i].GetAsInteger("LevelCLLBID") });

                        if (preDatasValue != null)
                            qcsl = preDatasValue.GetAsFloat("QMSL");
                    }
                    IGSPRecord sumRecord = mxzSum.NewRecord();
                    sumRecord.SetAsInteger("ZQ", zqTable[j].GetAsInteger("ZQ"));
                    sumRecord.SetAsInteger("LevelCLLBID", LevelCLLBRecords[i].GetAsInteger("LevelCLLBID"));
                    sumRecord.SetAsFloat("JSSL", jssl);
                    sumRecord.SetAsFloat("ZJSL", zjsl);
                    sumRecord.SetAsFloat("QCSL", qcsl);

                    mxzSum.Append(sumRecord);
                }
            }
        }

        /// <summary>
        /// Returns the fields the base frame uses when it rebuilds the tree.
        /// </summary>
        protected override string[] GetRebuildTZTreeFieldNames()
        {
            return new string[] { "KFID", "Type" };
        }

        /// <summary>
        /// Returns the name of the table the base frame treats as its master.
        /// </summary>
        protected override string GetMasterTable()
        {
            return "CL_ZYZZCLTZ";
        }

        /// <summary>
        /// Adds two integer filter parameters after the base ones. Each is bound to a field of
        /// GEPSFilterFrame's dsFilter dataset.
        /// </summary>
        protected override void InitFilterParameter(GEPSSubModel module)
        {
            base.InitFilterParameter(module);
            GEPSDBUtils.AddFilterParameter(module, "Type", "@GEPSFilterFrame.dsFilter.Type", GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(module, "KFID", "@GEPSFilterFrame.dsFilter.KFID", GEPDataType.Integer, true);
        }

        /// <summary>
        /// Copies KFMX and XCMX detail rows from the source model into the target model twice. The
        /// first copy goes to the shared DJJZMX table, stamped with ATZDJID. The second copy goes
        /// to this frame's own detail tables, stamped with ATZID.
        /// </summary>
        protected override void AppendTZMX(GEPSSubModel ASourceModule, GEPSSubModel ATargetModule, int ATZID, int ATZDJID)
        {
            //复制KF明细
            IGSPRecordList kflsSource = ASourceModule.TableByName("KFMX", "").CreateRecordList("", null);
            // The spec string carries ATZDJID as JZDJID, so a value of 7 gives "JZDJID=7;DJID".
            GEPSClientUtils.CopyRecords(kflsSource, ATargetModule.TableByName("DJJZMX", ""), string.Format("JZDJID={0};DJID", ATZDJID), null);

            //复制行车明细
            kflsSource = ASourceModule.TableByName("XCMX", "").CreateRecordList("", null);
            GEPSClientUtils.CopyRecords(kflsSource, ATargetModule.TableByName("DJJZMX", ""), string.Format("JZDJID={0};DJID", ATZDJID), null);

            //复制KF明细
            kflsSource = ASourceModule.TableByName("KFMX", "").CreateRecordList("", null);
            // With ATZID 12 the spec becomes "ZYZZCLTZID=12;*". The two copies into tables
            // specific to this frame differ only in source and target table.
            GEPSClientUtils.CopyRecords(kflsSource, ATargetModule.TableByName("CL_ZYZZCLTZ_KFMX", ""), string.Format("{0}={1};*", "ZYZZCLTZID", ATZID), null);

            //复制行车明细
            kflsSource = ASourceModule.TableByName("XCMX", "").CreateRecordList("", null);
            GEPSClientUtils.CopyRecords(kflsSource, ATargetModule.TableByName("CL_ZYZZCLTZ_XCMX", ""), string.Format("{0}={1};*", "ZYZZCLTZID", ATZID), null);
        }

        /// <summary>
        /// Disposes the designer container only during explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
