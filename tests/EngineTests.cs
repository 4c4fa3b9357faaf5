/*
 * Exercises the in-memory data engine through xUnit facts, each building its own model with
 * MakeModel. MakeModel creates three linked tables, DJ, HT and HT_MX, with one DJ record, one HT
 * record and three HT_MX records. It then logs that load as one command and sets a save point, so
 * later edits start from a clean log. The facts check foreign-key paths, Locate, value conversion,
 * live views and aggregates, field and record events, undo, redo and change lists, paused
 * commands, transactions and the property-table interface.
 */
using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Data engine (framework/GSP/Core): keys, locate, views, events, command log and change list.</summary>
    public class EngineTests
    {
        private static GSPMemModel MakeModel()
        {
            // The lambda captures LLastID, so successive NewIDSource calls return 1001, 1002 and
            // so on. These are above the fixed IDs 1 to 102 given to the seeded records.
            int LLastID = 1000;
            GSPMemModel LModel = new GSPMemModel { NewIDSource = () => ++LLastID };
            GSPTableSchema LDJ = new GSPTableSchema("DJ");
            LDJ.AddField("ID", TGSPDataType.dtInteger);
            LDJ.AddField("BH", TGSPDataType.dtString);
            LModel.AddTable(LDJ, "Business");
            GSPTableSchema LHT = new GSPTableSchema("HT");
            LHT.AddField("ID", TGSPDataType.dtInteger);
            // The third argument names DJ as the master table of DJID, which the ~DJID step of a
            // master path follows.
            LHT.AddField("DJID", TGSPDataType.dtInteger, "DJ");
            LHT.AddField("MC", TGSPDataType.dtString);
            LHT.AddField("QDRQ", TGSPDataType.dtDateTime);
            LHT.AddField("JE", TGSPDataType.dtFloat);
            LModel.AddTable(LHT, "Business");
            GSPTableSchema LMX = new GSPTableSchema("HT_MX");
            LMX.AddField("ID", TGSPDataType.dtInteger);
            LMX.AddField("HTID", TGSPDataType.dtInteger, "HT");
            LMX.AddField("CLID", TGSPDataType.dtInteger);
            LMX.AddField("GG", TGSPDataType.dtString);
            LMX.AddField("SL", TGSPDataType.dtFloat);
            LModel.AddTable(LMX, "Business");
            // The table is looked up as "dj" here and as "DJ" in the same line, so the setup
            // relies on TableByName finding DJ either way.
            LModel.TableByName("dj").Append(LModel.TableByName("DJ").NewRecord("ID;BH", new object[] { 1, "HT-001" }));
            LModel.TableByName("HT").Append(LModel.TableByName("HT").NewRecord("ID;DJID;MC", new object[] { 10, 1, "Steel" }));
            IGSPTable LDetail = LModel.TableByName("HT_MX", "Business");
            // The three details all belong to HT 10: CLID 7, 7, 8, GG A, B, A and SL 2, 3, 5. The
            // Locate, view and undo facts depend on exactly these values.
            LDetail.Append(LDetail.NewRecord("ID;HTID;CLID;GG;SL", new object[] { 100, 10, 7, "A", 2.0 }));
            LDetail.Append(LDetail.NewRecord("ID;HTID;CLID;GG;SL", new object[] { 101, 10, 7, "B", 3.0 }));
            LDetail.Append(LDetail.NewRecord("ID;HTID;CLID;GG;SL", new object[] { 102, 10, 8, "A", 5.0 }));
            // LogCommand wraps the seeding edits into one command and MakeSavePoint marks that
            // state as saved. Later change lists therefore hold only later edits, and undoing back
            // to this point clears IsDirty.
            LModel.LogCommand();
            LModel.CommandLog.MakeSavePoint();
            return LModel;
        }

        [Fact]
        public void ForeignKeyPathsFollowToMasterAndDetails()
        {
            GSPMemModel LModel = MakeModel();
            IGSPRecord LDetail = LModel.TableByName("HT_MX").FindByID(101);
            // Trace: detail 101 has HTID 10, which leads to HT 10; its DJID 1 leads to DJ 1, whose
            // BH is "HT-001".
            Assert.Equal("HT-001", LDetail.GetMasterRecord("~HTID.~DJID").GetAsString("BH"));
            Assert.Equal(10, LDetail.FindField("HTID").MasterRecord.ID);
            // All three HT_MX rows carry HTID 10, so the detail list of HT 10 has 3 records.
            Assert.Equal(3, LModel.TableByName("HT").FindByID(10).GetDetailRecords("HT_MX", "~HTID").Count);
            LDetail.SetIsNull("HTID", true);
            // With HTID null the first step has no master, so the whole path yields null rather
            // than failing.
            Assert.Null(LDetail.GetMasterRecord("~HTID.~DJID"));
        }

        [Fact]
        public void LocateMatchesEveryFieldWithConversion()
        {
            IGSPTable LTable = MakeModel().TableByName("HT_MX");
            // Every listed field must match: CLID 7 fits both 100 and 101, but only 101 has GG
            // "B".
            Assert.Equal(101, LTable.Locate("CLID;GG", new object[] { 7, "B" }).ID);
            // The space after the semicolon and the string "8" still find 102, so field names are
            // trimmed and values are converted to the field type before comparing.
            Assert.Equal(102, LTable.Locate("CLID; GG", "8", "A").ID);
            // No record has CLID 8 with GG "B", so Locate returns null.
            Assert.Null(LTable.Locate("CLID;GG", 8, "B"));
        }

        [Fact]
        public void DatesAreOleDoublesAndValuesConvertOnRead()
        {
            IGSPRecord LRecord = MakeModel().TableByName("HT").FindByID(10);
            LRecord.SetAsString("QDRQ", "2024-01-31");
            // A date field holds an OLE Automation double, so reading it as a float gives the
            // ToOADate value of the date that was written as text.
            Assert.Equal(new DateTime(2024, 1, 31).ToOADate(), LRecord.GetAsFloat("QDRQ"));
            Assert.Equal("2024-01-31", LRecord.GetAsString("QDRQ"));
            LRecord.SetAsString("JE", "12.5");
            Assert.Equal(12.5, LRecord.GetValue("JE"));
            LRecord.SetAsString("JE", "");
            // An empty string makes the float field null, not 0.
            Assert.True(LRecord.GetIsNull("JE"));
        }

        [Fact]
        public void ViewFilterFollowsTableAndSortsAndTableAggregates()
        {
            IGSPTable LTable = MakeModel().TableByName("HT_MX");
            // The filter SL >= 3 first admits 101 (3) and 102 (5); the descending sort puts 102
            // first.
            IGSPView LView = LTable.CreateView("SL >= 3");
            LView.Sort("SL desc");
            Assert.Equal(new[] { 102, 101 }, new[] { LView[0].ID, LView[1].ID });
            // Raising record 100 to 9 makes it pass the filter. The view picks it up without being
            // rebuilt and keeps the sort, giving 9, 5, 3, so 100 comes first.
            LTable.FindByID(100).SetAsFloat("SL", 9);
            Assert.Equal(3, LView.RecordCount);
            Assert.Equal(100, LView[0].ID);
            // CLID = 7 matches 100 and 101. After the edit their SL values are 9 and 3, which is
            // the 12 that the aggregate expression sums.
            Assert.Equal(2, LTable.CreateRecordList("CLID = 7", null).Count);
            Assert.Equal(12.0, LTable.EvalExpr("SL[CLID = 7].Sum").AsFloat);
        }

        /// <summary>
        /// Logs each event call as text. Before an update it refuses a negative value by clearing
        /// ACanChange, and it replaces any value above 100 with 100.0 through the ref parameter.
        /// </summary>
        private class Recorder : IGSPBeforeUpdateFieldEvent, IGSPAfterUpdateFieldEvent
        {
            public readonly List<string> Calls = new List<string>();

            public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
            {
                Calls.Add("before " + ANewValue);
                // The unboxing cast needs the new value boxed as a double, as SetAsFloat passes it
                // here; any other boxed type would throw InvalidCastException.
                if ((double)ANewValue < 0)
                    ACanChange = false;
                else if ((double)ANewValue > 100)
                    ANewValue = 100.0;
            }

            public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
            {
                Calls.Add("after " + AField.AsFloat);
            }
        }

        [Fact]
        public void BeforeUpdateCanReplaceOrRefuseTheValue()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LTable = LModel.TableByName("HT_MX");
            Recorder LRecorder = new Recorder();
            // The before-update handler is attached for SL only, while the after-update handler is
            // attached for both SL and GG.
            LTable.TableSchema.FieldEventContainer.BeforeUpdateEventList.Attach(LRecorder, "SL", true);
            LTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(LRecorder, "SL;GG", true);
            IGSPRecord LRecord = LTable.FindByID(100);
            // Trace: 250 logs "before 250", is clamped, and then logs "after 100". Then -1 logs
            // "before -1" and is refused, so no after call follows.
            LRecord.SetAsFloat("SL", 250);
            LRecord.SetAsFloat("SL", -1);
            LRecord.SetAsFloat("SL", 100);
            Assert.Equal(100.0, LRecord.GetAsFloat("SL"));
            // Setting 100 again leaves no entries at all, so writing the value a field already
            // holds raises neither event.
            Assert.Equal(new[] { "before 250", "after 100", "before -1" }, LRecorder.Calls);
        }

        [Fact]
        public void RecordEventsRefuseAndHandlersDetachByMethod()
        {
            IGSPTable LTable = MakeModel().TableByName("HT_MX");
            // The handler refuses any record whose GG is "X".
            GSPBeforeInsertRecordEvent LRefuse = (int AIndex, IGSPRecord ARecord, ref bool ACanInsert) => ACanInsert = ARecord.GetAsString("GG") != "X";
            LTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Add(new TGSPBeforeInsertRecordHandler(LRefuse));
            LTable.Append(LTable.NewRecord("GG", new object[] { "X" }));
            // The refused append leaves the table at its three seeded records.
            Assert.Equal(3, LTable.RecordCount);
            // Removing a new handler that wraps the same delegate detaches the one added earlier,
            // so handlers are matched by their delegate, not by the wrapper instance.
            LTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Remove(new TGSPBeforeInsertRecordHandler(LRefuse));
            LTable.Append(LTable.NewRecord("GG", new object[] { "X" }));
            Assert.Equal(4, LTable.RecordCount);
        }

        [Fact]
        public void UndoRedoAndChangeListAfterMixedEdits()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LTable = LModel.TableByName("HT_MX");
            // The first command appends a record with GG "C", moves SL of 100 from 2 to 4, and
            // sets GG of 101 to "Z" and back to "B".
            IGSPRecord LNew = LTable.NewRecord();
            LTable.Append(LNew);
            LNew.SetAsString("GG", "C");
            LTable.FindByID(100).SetAsFloat("SL", 4);
            LTable.FindByID(101).SetAsString("GG", "Z");
            LTable.FindByID(101).SetAsString("GG", "B");
            LModel.LogCommand();
            // The second command deletes 102, then appends a record and deletes it again.
            LTable.FindByID(102).Delete();
            IGSPRecord LGone = LTable.NewRecord();
            LTable.Append(LGone);
            LGone.Delete();
            LModel.LogCommand();

            // Both commands are merged against the save point. 101 ends where it started and LGone
            // was both inserted and deleted, so neither appears, leaving 3 changed records.
            IList<GSPTableChange> LChanges = LModel.CommandLog.GetChanges();
            GSPTableChange LMX = Assert.Single(LChanges);
            Assert.Equal(3, LMX.Records.Count);
            Assert.Equal("C", LMX.Find(LNew.ID).Find("GG").NewValue);
            Assert.Equal(GSPChangeType.Insert, LMX.Find(LNew.ID).ChangeType);
            // The field change list for 100 holds only SL, with its value at the save point as
            // OldValue and its latest value as NewValue.
            GSPFieldChange LSL = Assert.Single(LMX.Find(100).Fields);
            Assert.Equal(2.0, LSL.OldValue);
            Assert.Equal(4.0, LSL.NewValue);
            Assert.Equal(GSPChangeType.Delete, LMX.Find(102).ChangeType);

            // The first Undo reverses the second command, which restores 102.
            LModel.CommandLog.Undo();
            Assert.NotNull(LTable.FindByID(102));
            // The second Undo reverses the first command, which brings the log back to the save
            // point.
            LModel.CommandLog.Undo();
            Assert.Null(LTable.FindByID(LNew.ID));
            Assert.Equal(2.0, LTable.FindByID(100).GetAsFloat("SL"));
            Assert.False(LModel.CommandLog.IsDirty);
            LModel.CommandLog.Redo();
            Assert.Equal("C", LTable.FindByID(LNew.ID).GetAsString("GG"));
            // Redo reapplies only the first command, so the change list holds LNew and record 100
            // but not 102.
            Assert.Equal(2, LModel.CommandLog.GetChanges()[0].Records.Count);
        }

        [Fact]
        public void ChangeListTakesBackSavedCommandsUndoneBeforeANewEdit()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LTable = LModel.TableByName("HT_MX");
            LTable.FindByID(100).SetAsFloat("SL", 7);
            LModel.LogCommand();
            // The save point now sits after the SL = 7 edit.
            LModel.CommandLog.MakeSavePoint();
            // Undo moves the log below the save point; the next edit then drops the undone command
            // from redo.
            LModel.CommandLog.Undo();
            LTable.FindByID(101).SetAsString("GG", "Q");
            LModel.LogCommand();
            GSPTableChange LMX = LModel.CommandLog.GetChanges()[0];
            // The change list counts the undone saved command as a change from the saved 7 back to
            // 2, alongside the new GG edit.
            Assert.Equal(7.0, LMX.Find(100).Find("SL").OldValue);
            Assert.Equal(2.0, LMX.Find(100).Find("SL").NewValue);
            Assert.Equal("Q", LMX.Find(101).Find("GG").NewValue);
        }

        [Fact]
        public void PausedCommandsAreNotLoggedAndRollbackForgets()
        {
            GSPMemModel LModel = MakeModel();
            IGSPTable LTable = LModel.TableByName("HT_MX");
            // The edit between BeginPauseCommand and EndPauseCommand is not recorded, so the
            // change list holds only the deletion of 102.
            LModel.BeginPauseCommand();
            LTable.FindByID(100).SetAsString("GG", "P");
            LModel.EndPauseCommand();
            LTable.FindByID(102).Delete();
            LModel.LogCommand();
            Assert.Equal(102, Assert.Single(LModel.CommandLog.GetChanges()[0].Records).RecordID);
            LModel.CommandLog.Undo();
            // Undo restores 102 but keeps "P", because that edit was never logged.
            Assert.Equal("P", LTable.FindByID(100).GetAsString("GG"));
            LModel.BeginTransaction();
            LTable.Append(LTable.NewRecord());
            // Rollback drops the appended record, returning to three records.
            LModel.Rollback();
            Assert.Equal(3, LTable.RecordCount);
            // After the rollback nothing can be redone, even though the earlier Undo had reversed
            // the delete.
            Assert.False(LModel.CommandLog.CanRedo);
        }

        [Fact]
        public void PropTableReadsAndWritesItsOnlyRecord()
        {
            IGSPTable LTable = MakeModel().TableByName("HT_MX");
            // The table is emptied first, so the property interface starts with no record.
            LTable.Clear();
            var LProps = (Braletor.GEPS.ClientFramework.Helpers.IGSPPropTable)LTable;
            // With no record the property read returns 0; the first write creates the single
            // record that later reads and writes use.
            Assert.Equal(0, LProps.GetAsInteger("CLID"));
            LProps.SetAsInteger("CLID", 9);
            Assert.Equal(1, LTable.RecordCount);
            Assert.Equal(9, LProps.GetAsInteger("CLID"));
        }
    }
}
