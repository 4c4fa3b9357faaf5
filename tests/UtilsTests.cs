/*
 * Tests client-framework utilities and string helpers against a small in-memory model instead of a
 * server. The covered areas are table triggers, record copying and table syncing, expression and
 * quantity/amount triggers, string and config-node readers, resource lookup and a posted window
 * message. Each test builds its own model with MakeModel, so its data changes stay local. The
 * message-box hook is process-wide and is reset in finally.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.Common;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Utilities: trigger installer, trigger bases, record copy, string and config helpers.</summary>
    public class UtilsTests
    {
        /// <summary>
        /// Builds tables A and B with the same four fields, plus A_MX, whose AID field refers to A.
        /// A starts with row 1 (Steel, SL 2, JE 10) and B with row 2 (Wood). NewIDSource hands out
        /// 1001, 1002 and so on from the counter.
        /// </summary>
        private static GSPMemModel MakeModel()
        {
            int LLastID = 1000;
            GSPMemModel LModel = new GSPMemModel { NewIDSource = () => ++LLastID };
            foreach (string LName in new[] { "A", "B" })
            {
                GSPTableSchema LSchema = new GSPTableSchema(LName);
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                LSchema.AddField("MC", TGSPDataType.dtString);
                LSchema.AddField("SL", TGSPDataType.dtFloat);
                LSchema.AddField("JE", TGSPDataType.dtFloat);
                LModel.AddTable(LSchema, "Business");
            }
            GSPTableSchema LDetail = new GSPTableSchema("A_MX");
            LDetail.AddField("ID", TGSPDataType.dtInteger);
            LDetail.AddField("AID", TGSPDataType.dtInteger, "A");
            LDetail.AddField("SrcID", TGSPDataType.dtInteger);
            LDetail.AddField("Name", TGSPDataType.dtString);
            LDetail.AddField("SL", TGSPDataType.dtFloat);
            LModel.AddTable(LDetail, "Business");
            LModel.TableByName("A").Append(LModel.TableByName("A").NewRecord("ID;MC;SL;JE", new object[] { 1, "Steel", 2.0, 10.0 }));
            LModel.TableByName("B").Append(LModel.TableByName("B").NewRecord("ID;MC", new object[] { 2, "Wood" }));
            return LModel;
        }

        [Fact]
        public void TriggerFiresOnItsTableOnlyAndStopsAfterDetach()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LA = LModel.TableByName("A"), LB = LModel.TableByName("B");
            List<string> LFired = new List<string>();
            TGSPAfterUpdateFieldHandler LHandler = new TGSPAfterUpdateFieldHandler((f, e) => LFired.Add(f.Record.Table.Name + "." + f.FieldName));
            // The handler is attached twice, once by name and once by array. The final assertion
            // holds only if it fires once per JE change, so the second attach adds no second call.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(LA, "JE", LHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(LA, new[] { "JE" }, LHandler, true, true);
            LA.GetRecords(0).SetAsFloat("JE", 20);
            LA.GetRecords(0).SetAsString("MC", "Iron");
            LB.GetRecords(0).SetAsFloat("JE", 20);
            // Detaching a handler that was never attached leaves LHandler in place, so setting JE
            // to 30 still fires; after the real detach, 40 does not. The MC change and the change
            // on table B above add no entries.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(LA, "JE", new TGSPAfterUpdateFieldHandler((f, e) => { }), true);
            LA.GetRecords(0).SetAsFloat("JE", 30);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(LA, "JE", LHandler, true);
            LA.GetRecords(0).SetAsFloat("JE", 40);
            Assert.Equal(new[] { "A.JE", "A.JE" }, LFired);

            int LInserted = 0;
            TGSPAfterInsertRecordHandler LInsert = new TGSPAfterInsertRecordHandler(r => LInserted++);
            TriggerInstaller.AttachAfterInsertRecordTrigger(LB, LInsert, true, false);
            // Only this append is counted; after the detach the second append leaves LInserted at
            // 1.
            LB.Append(LB.NewRecord());
            TriggerInstaller.DetachAfterInsertRecordTrigger(LB, LInsert, false);
            LB.Append(LB.NewRecord());
            Assert.Equal(1, LInserted);
        }

        [Fact]
        public void CopyRecordsMapsFieldsAndUpdatesByKey()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LDetail = LModel.TableByName("A_MX");
            IGSPRecordList LSource = LModel.TableByName("A").CreateRecordList();
            // The source holds A's single row (ID 1, Steel, SL 2). SrcID is set from ID, Name from
            // MC, SL by the same name and AID to 1. ?Missing names a field the detail lacks, and
            // the copy still succeeds.
            GEPSClientUtils.CopyRecords(LSource, LDetail, "!SrcID=ID;Name=MC;SL;AID=1;?Missing");
            LModel.TableByName("A").GetRecords(0).SetAsFloat("SL", 5);
            // With false, the existing row matched by SrcID is neither duplicated nor updated: the
            // count stays 1 and SL stays 2, although the source now has 5.
            GEPSClientUtils.CopyRecords(LSource, LDetail, "!SrcID=ID;Name=MC;SL;AID=1", false);
            Assert.Equal(1, LDetail.RecordCount);
            IGSPRecord LCopy = LDetail.GetRecords(0);
            Assert.Equal(new object[] { 1, "Steel", 2.0, 1 }, new object[] { LCopy.GetAsInteger("SrcID"), LCopy.GetAsString("Name"), LCopy.GetAsFloat("SL"), LCopy.GetAsInteger("AID") });
            // With the default flag the same key updates the existing row, so SL becomes 5.
            GEPSClientUtils.CopyRecords(LSource, LDetail, "!SrcID=ID;SL");
            Assert.Equal(5.0, LDetail.GetRecords(0).GetAsFloat("SL"));
        }

        [Fact]
        public void ClearDataTriggerAsksAndClearsDetailsOfTheChangedMaster()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LMaster = LModel.TableByName("A"), LDetail = LModel.TableByName("A_MX");
            LDetail.Append(LDetail.NewRecord("ID;AID;Name", new object[] { 50, 1, "x" }));
            IGSPView LView = LDetail.CreateView("");
            List<string> LAsked = new List<string>();
            DialogResult LAnswer = DialogResult.No;
            Braletor.GSP.WinForm.MsgBox.Hook = (c, t, b, i) => { LAsked.Add(t); return LAnswer; };
            try
            {
                GEPSClearDataTrigger LTrigger = new GEPSClearDataTrigger(LMaster, new List<string> { "MC" }, new List<IGSPView> { LView });
                // Answering No keeps the detail rows and puts MC back to Steel. Answering Yes
                // below lets Iron stand and clears that master's detail row, with one question
                // asked each time.
                LMaster.GetRecords(0).SetAsString("MC", "Iron");
                Assert.Equal("Steel", LMaster.GetRecords(0).GetAsString("MC"));
                LAnswer = DialogResult.Yes;
                LMaster.GetRecords(0).SetAsString("MC", "Iron");
                Assert.Equal(new object[] { "Iron", 0, 2 }, new object[] { LMaster.GetRecords(0).GetAsString("MC"), LDetail.RecordCount, LAsked.Count });
                LTrigger.Dispose();
            }
            finally
            {
                Braletor.GSP.WinForm.MsgBox.Hook = null;
            }
        }

        [Fact]
        public void QuantityAndAmountFollowEachOtherThroughThePrice()
        {
            GSPMemModel LModel = MakeModel();
            IGSPRecord LRecord = LModel.TableByName("A").GetRecords(0);
            // The price comes from the expression: 4 for Steel, Null otherwise. With price 4, SL 3
            // gives JE 12 and JE 20 gives SL 5; once MC is Wood the price is Null, so SL 1 leaves
            // JE at 20.
            using (new GEPSSLAndJESyncTrigger(LRecord.Table, "SL", "JE", "IIF(MC = 'Steel', 4, Null)"))
            {
                LRecord.SetAsFloat("SL", 3);
                Assert.Equal(12.0, LRecord.GetAsFloat("JE"));
                LRecord.SetAsFloat("JE", 20);
                Assert.Equal(5.0, LRecord.GetAsFloat("SL"));
                LRecord.SetAsString("MC", "Wood");
                LRecord.SetAsFloat("SL", 1);
                Assert.Equal(20.0, LRecord.GetAsFloat("JE"));
            }
            // After the using block disposes the trigger, SL 2 on Steel no longer recomputes JE,
            // which stays 20.
            LRecord.SetAsString("MC", "Steel");
            LRecord.SetAsFloat("SL", 2);
            Assert.Equal(20.0, LRecord.GetAsFloat("JE"));
        }

        [Fact]
        public void SyncTableAddsUpdatesAndRewrites()
        {
            GSPMemModel LSource = MakeModel(), LDest = MakeModel();
            IGSPTable LFrom = LSource.TableByName("A"), LTo = LDest.TableByName("A");
            LFrom.GetRecords(0).SetAsString("MC", "Iron");
            LFrom.Append(LFrom.NewRecord("ID;MC", new object[] { 7, "Glass" }));
            LTo.Append(LTo.NewRecord("ID;MC", new object[] { 9, "Old" }));
            // Append adds source row 7 and keeps destination rows 1 and 9, for 3 rows. Row 1 stays
            // Steel although the source has Iron.
            GEPSClientUtils.SyncTable(LFrom, LTo, TSyncType.Append, "*");
            Assert.Equal(new object[] { 3, "Steel" }, new object[] { LTo.RecordCount, LTo.FindByID(1).GetAsString("MC") });
            // Rewrite makes the destination match the source: row 1 takes Iron, 7 stays and 9 is
            // removed, leaving 2 rows.
            GEPSClientUtils.SyncTable(LFrom, LTo, TSyncType.Rewrite, "*");
            Assert.Equal(new object[] { 2, "Iron", "Glass", null }, new object[] { LTo.RecordCount, LTo.FindByID(1).GetAsString("MC"), LTo.FindByID(7).GetAsString("MC"), LTo.FindByID(9) });
            GEPSClientUtils.SyncModuleModel(null, LDest.TableByName("B"), LFrom.FindByID(7), "SL=3");
            Assert.Equal(3.0, LDest.TableByName("B").FindByID(7).GetAsFloat("SL"));
        }

        private readonly List<int> FExprChanged = new List<int>();

        private void ExprChanged(IGSPRecord ARecord)
        {
            FExprChanged.Add(ARecord.ID);
        }

        [Fact]
        public void ExpressionTriggerFiresWhenTheValueChanges()
        {
            IGSPRecord LRecord = MakeModel().TableByName("A").GetRecords(0);
            // Row 1 starts at SL 2, so SL > 2 is false. Setting 3 makes it true and fires with ID
            // 1; setting 4 keeps it true and doesn't fire; setting 1 comes after the detach.
            GEPSDynExprUpdateTrigger LTrigger = new GEPSDynExprUpdateTrigger(LRecord.Table.TableSchema, "SL > 2");
            LTrigger.AttachAfterUpdateTrigger(new System.Action<IGSPRecord>(ExprChanged));
            LRecord.SetAsFloat("SL", 3);
            LRecord.SetAsFloat("SL", 4);
            LTrigger.DetachAfterUpdateTrigger(new System.Action<IGSPRecord>(ExprChanged));
            LRecord.SetAsFloat("SL", 1);
            Assert.Equal(new[] { 1 }, FExprChanged);
            LTrigger.Dispose();
        }

        [Fact]
        public void StringHelpersEdgeCases()
        {
            // QuotedStr wraps the text in single quotes and doubles the quote inside.
            Assert.Equal("'O''Neil'", GrandStrUtils.QuotedStr("O'Neil"));
            // Splitting gives "A", " " and "B "; trimming with true drops the blank item, so two
            // quoted items remain.
            Assert.Equal("['A','B']", GrandStrUtils.QuoteSquareBracket(GrandStrUtils.TrimSpaceAllToArray("A; ;B ".Split(';'), true)));
            Assert.Equal(12, GrandStrUtils.StrToIntDef(" 12 ", 0));
            Assert.Equal(5, GrandStrUtils.StrToIntDef("12a", 5));
            Assert.Equal(3, GrandStrUtils.StrToIntDef(null, 3));
            Assert.True(GrandStrUtils.SameText("abc", "ABC"));
            Assert.True(GrandStrUtils.SameText(null, ""));
            Assert.False(GrandStrUtils.SameText("a", "A", false));
            // A tolerance of 0 does not mean exact comparison. 0.1 + 0.2 differs from 0.3 in the
            // last bits yet compares equal, while a difference of 0.0001 gives -1.
            Assert.Equal(-1, GrandStrUtils.CompareValue(0.1 + 0.2 - 0.0001, 0.3, 0));
            Assert.Equal(0, GrandStrUtils.CompareValue(0.1 + 0.2, 0.3, 0));
            Assert.Equal("LX=1", GEPSUtils.MergeAndStr("", "LX=1"));
            Assert.Equal("(A) or (B)", GEPSUtils.MergeOrStr("A", "B"));
        }

        private class MessageControl : Control
        {
            public readonly List<int> Received = new List<int>();

            /// <summary>
            /// Records the wParam of each message numbered 3057, then hands it to normal handling.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 3057)
                    Received.Add(m.WParam.ToInt32());
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void PostedMessageReachesTheWindowLater()
        {
            using (MessageControl LControl = new MessageControl())
            {
                LControl.CreateControl();
                // PostMessage only queues the message, so nothing arrives until the loop below
                // pumps it with DoEvents, trying at most 20 times.
                Assert.True(Win32.PostMessage(LControl.Handle, 3057, 5, 0));
                Assert.Empty(LControl.Received);
                for (int i = 0; i < 20 && LControl.Received.Count == 0; i++)
                    Application.DoEvents();
                Assert.Equal(new[] { 5 }, LControl.Received);
            }
        }

        [Fact]
        public void ResourceStringsComeFromTheProgramResources()
        {
            Assert.Contains("合同", Braletor.GEPS.Business.Resources.GetString("GEPSCLRK_CGCLBYXWHTRK"));
            Assert.Null(Braletor.GEPS.Business.Resources.GetString("NoSuchKey"));
        }

        [Fact]
        public void ConfigNodeReadersFallBackToDefaults()
        {
            IXMLNode LNode = XMLUtils.XMLStringToNode("<Cfg><ShowExpr> A = 1 </ShowExpr><Need>true</Need><Empty/><Item Name=\" x \"/></Cfg>");
            // Name lookup ignores case and the text is trimmed; an empty node or a null node gives
            // the default.
            Assert.Equal("A = 1", GEPSClientUtils.ReadStrFromNode(null, LNode, "showexpr", "d"));
            Assert.Equal("d", GEPSClientUtils.ReadStrFromNode(null, LNode, "Empty", "d"));
            Assert.True(GEPSClientUtils.ReadBoolFromNode(null, LNode, "Need", false));
            Assert.True(GEPSClientUtils.ReadBoolFromNode(null, null, "Need", true));
            // Childs[3] is the Item element. Its Name attribute is trimmed, and a missing
            // ClassName attribute gives the default TDef.
            Assert.Equal("x", GEPSClientUtils.ReadStrFromNodeAttr(null, LNode.Childs[3], "Name", null));
            Assert.Equal("TDef", XMLUtils.GetNodeAttrValue(LNode.Childs[3], "ClassName", false, "TDef", true, ""));
        }
    }
}
