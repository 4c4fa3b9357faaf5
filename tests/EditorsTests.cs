/*
 * Exercises selection editors. Some tests build GSPMemModel hosts and editors entirely in memory,
 * while others call StartServer to copy Config into a temporary folder, add seed rows and open
 * real modules. Editor windows are answered through the static GEPSEditor.FormShown event. The
 * constructor subscribes a single handler that forwards to FOnShown, each test assigns FOnShown
 * before activating an editor, and Dispose unsubscribes it. According to the assertions, Activate
 * returns true after Ok and false after Cancel. Server-backed tests are torn down in Dispose by
 * disconnecting and deleting the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Editors (framework/GEPS/ClientFramework/Editors, src/Editors): picking records in the editor's window.</summary>
    [Collection("Server")]
    public class EditorsTests : IDisposable
    {
        /// <summary>
        /// NewIDSource hands out 101, 102 and so on from this counter. Every ID the tests set by
        /// hand is 50 or lower, so generated and explicit IDs cannot collide.
        /// </summary>
        private int FLastID = 100;
        /// <summary>
        /// Must be assigned before an editor is shown, because FShown calls it unconditionally.
        /// </summary>
        private Action<GEPSEditor> FOnShown;
        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance that the constructor
        /// added; removing a new lambda would leave the subscription in place.
        /// </summary>
        private readonly EventHandler FShown;

        public EditorsTests()
        {
            GC.KeepAlive(typeof(GEPSAppendRecordsEditor)); // loads GEPS, so the type registry finds its editors
            FShown = (s, e) => FOnShown((GEPSEditor)s);
            GEPSEditor.FormShown += FShown;
        }

        public void Dispose()
        {
            GEPSEditor.FormShown -= FShown;
            // A null FRoot means StartServer never ran, so there is no connection or folder to
            // clean up.
            if (FRoot == null)
                return;
            // The server connection is cleared before the folder it was started over is deleted.
            GEPSServiceAgent.Connect(null);
            Directory.Delete(FRoot, true);
        }

        private string FRoot;

        /// <summary>The program's config (module settings included) with two seeded concrete tickets (CL_SHXP and
        /// their DJ rows), over a fresh data folder.</summary>
        private void StartServer()
        {
            // The GUID in "N" format (32 hex digits) gives every server-backed test its own
            // folder.
            FRoot = Path.Combine(Path.GetTempPath(), "geps-editors-" + Guid.NewGuid().ToString("N"));
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), LConfig = Path.Combine(FRoot, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                // Removing the source path and its separator keeps the relative layout, so
                // Config/Modules/a.xml is copied to FRoot/Config/Modules/a.xml.
                string LTarget = Path.Combine(LConfig, LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            // Only the copied Seed.xml is changed; the program's own Config stays untouched.
            XDocument LSeed = XDocument.Load(Path.Combine(LConfig, "Seed.xml"));
            // For i = 1 and 2 this adds DJ 900001/900002, CL_SHXP 800001/800002 with DJ 310/320
            // and SL 11/12, JX_TZ 600001/600002 and JG_DBGF_FXMX 700001/700002. Later assertions
            // expect these IDs and the value 320.
            for (int i = 1; i <= 2; i++)
                LSeed.Root.Add(XElement.Parse(string.Format("<DJ DJID='90000{0}' DJLX='SHXP' DJBH='XP-{0}' BZJGID='3' SSJGID='3' SHBZ='0' />", i)),
                    XElement.Parse(string.Format("<CL_SHXP SHXPID='80000{0}' DJID='90000{0}' DJ='3{0}0' FJFDJ='0' SL='1{0}' />", i)),
                    XElement.Parse(string.Format("<JX_TZ TZID='60000{0}' ZCBH='ZC-{0}' BZJGID='3' />", i)),
                    XElement.Parse(string.Format("<JG_DBGF_FXMX DBGFFXMXID='70000{0}' />", i)));
            LSeed.Save(Path.Combine(LConfig, "Seed.xml"));
            // The server reads the copied config and keeps its data under FRoot/Data, and the
            // sign-in follows the connection.
            GEPSServiceAgent.Connect(new LocalServer(LConfig, Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>A model with table AName (ID and the given string fields; AMaster: field RYID pointing to RY).</summary>
        private GSPMemModel NewModel(params string[] ATables)
        {
            // Each definition is "Table:field,field". ID is always an integer, and RYID is an
            // integer pointing at RY; all other fields are strings. For example, "RY_ZS:RYID,ZW"
            // gives ID, RYID→RY and a string ZW. A definition needs the colon, because LParts[1]
            // is read.
            GSPMemModel LModel = new GSPMemModel { NewIDSource = () => ++FLastID };
            foreach (string LDef in ATables)
            {
                string[] LParts = LDef.Split(':');
                GSPTableSchema LSchema = new GSPTableSchema(LParts[0]);
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                foreach (string LField in LParts[1].Split(','))
                    LSchema.AddField(LField, LField == "RYID" ? TGSPDataType.dtInteger : TGSPDataType.dtString, LField == "RYID" ? "RY" : null);
                LModel.AddTable(LSchema, "Business");
            }
            return LModel;
        }

        private static IGSPRecord Add(IGSPModel AModel, string ATable, int AID, string AField, string AValue)
        {
            IGSPTable LTable = AModel.TableByName(ATable);
            IGSPRecord LRecord = LTable.NewRecord();
            // The ID is set before Append, so the record joins the table under that ID rather than
            // a generated one.
            LRecord.ID = AID;
            LRecord.SetAsString(AField, AValue);
            LTable.Append(LRecord);
            // The record is returned so callers can set a second field in the same statement.
            return LRecord;
        }

        /// <summary>The module and editor host: a frame over AModel.</summary>
        private static GEPSFrame Host(IGSPModel AModel)
        {
            GEPSFrame LFrame = new GEPSFrame();
            // The frame's module is pointed at AModel, and the editors created with this frame as
            // owner work against it.
            LFrame.smModule.ModelIntf = AModel;
            return LFrame;
        }

        /// <summary>Append editor whose select popup offers the CL records of Source.</summary>
        private sealed class PickCLEditor : GEPSAppendRecordsEditor
        {
            public IGSPModel Source;

            /// <summary>
            /// Builds a select popup over Source rather than over the host model, with its detail
            /// list on table CL. PickCL assigns Source after CreateEditor and before Activate.
            /// </summary>
            protected override GSPUserControl CreateFrame()
            {
                GEPSSelectPopupFrame LFrame = new GEPSSelectPopupFrame { Editor = this };
                LFrame.smModule.ModelIntf = Source;
                LFrame.PopupSelectDetailFrame.SetTableName("CL");
                return LFrame;
            }
        }

        private bool PickCL(IGSPModel AHostModel, bool AOk)
        {
            // The source holds CL records 1..3 named CL1..CL3, separate from the host model that
            // receives the picks.
            IGSPModel LSource = NewModel("CL:MC");
            for (int i = 1; i <= 3; i++)
                Add(LSource, "CL", i, "MC", "CL" + i);
            using (PickCLEditor LEditor = GEPSEditor.CreateEditor<PickCLEditor>(Host(AHostModel), null))
            {
                LEditor.Source = LSource;
                // Picked records are appended into this view over the host's MX table.
                LEditor.ModifyViewEditor = AHostModel.TableByName("MX").CreateView("");
                // "CLID=ID;MC" writes the source ID into CLID and copies MC to the field of the
                // same name, so picking CL3 yields a row with 3|CL3.
                LEditor.MappingFields.AsString = "CLID=ID;MC";
                FOnShown = e =>
                {
                    GEPSMultiSelectDetailFrame LDetail = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)e.Frame).PopupSelectDetailFrame;
                    Assert.Equal(3, LDetail.GetSourceRecords().Count);
                    IGSPRecord LNew = null;
                    LDetail.MoveInRecord(LSource.TableByName("CL").FindByID(1), ref LNew);
                    LDetail.MoveInRecord(LSource.TableByName("CL").FindByID(3), ref LNew);
                    // Moving CL3 in a second time returns false, so a record already picked is not
                    // added twice.
                    Assert.False(LDetail.MoveInRecord(LSource.TableByName("CL").FindByID(3), ref LNew));
                    if (AOk)
                        e.Ok();
                    else
                        e.Cancel();
                };
                // The result is Activate's answer, which is true for Ok and false for Cancel
                // according to the two tests below.
                return LEditor.Activate();
            }
        }

        [Fact]
        public void AppendEditorCopiesMappedFieldsOfPickedRecordsIntoHostView()
        {
            IGSPModel LHost = NewModel("MX:CLID,MC");
            Assert.True(PickCL(LHost, true));
            IGSPTable LMX = LHost.TableByName("MX");
            // Two rows, in the order they were moved in: 1 and then 3.
            Assert.Equal(2, LMX.RecordCount);
            Assert.Equal("1|CL1", LMX[0].GetAsString("CLID") + "|" + LMX[0].GetAsString("MC"));
            Assert.Equal("3|CL3", LMX[1].GetAsString("CLID") + "|" + LMX[1].GetAsString("MC"));
        }

        [Fact]
        public void CancelLeavesHostViewUnchanged()
        {
            IGSPModel LHost = NewModel("MX:CLID,MC");
            // Row 50 already exists, so a cancelled pick must leave the count at exactly 1.
            Add(LHost, "MX", 50, "MC", "old");
            Assert.False(PickCL(LHost, false));
            Assert.Equal(1, LHost.TableByName("MX").RecordCount);
        }

        /// <summary>Modify-field editor over a grid popup: the chosen record's mapped field is written into EditRecord.</summary>
        private sealed class PickNameEditor : GEPSModifyFieldEditor
        {
            protected override GSPUserControl CreateFrame()
            {
                // Builds a grid popup over the editor's EditModel and shows its CL table.
                Braletor.GEPS.ClientFramework.GEPSModuleGridPopupFrame LFrame = new Braletor.GEPS.ClientFramework.GEPSModuleGridPopupFrame { Editor = this };
                LFrame.dbModule.Model = EditModel;
                LFrame.TblDataPopup.TableName = "CL";
                return LFrame;
            }
        }

        [Fact]
        public void ModifyFieldEditorWritesChosenValueIntoEditRecord()
        {
            IGSPModel LHost = NewModel("CL:MC", "MX:CLMC");
            Add(LHost, "CL", 1, "MC", "steel");
            Add(LHost, "CL", 2, "MC", "sand");
            IGSPRecord LEdit = Add(LHost, "MX", 10, "CLMC", "");
            GEPSFrame LFrame = Host(LHost);
            using (PickNameEditor LEditor = GEPSEditor.CreateEditor<PickNameEditor>(LFrame, LFrame))
            {
                LEditor.EditRecord = LEdit;
                // "CLMC=MC" copies the chosen CL row's MC into the edit record's CLMC field.
                LEditor.MappingFields.AsString = "CLMC=MC";
                FOnShown = e =>
                {
                    ((Braletor.GEPS.ClientFramework.GEPSModuleGridPopupFrame)e.Frame).dsDataPopup.CurrentRecord = LHost.TableByName("CL").FindByID(2);
                    e.Ok();
                };
                Assert.True(LEditor.Activate());
            }
            Assert.Equal("sand", LEdit.GetAsString("CLMC"));
        }

        [Fact]
        public void ZYRYEditorKeepsOneCheckedAndReplacesThePersonWithIt()
        {
            IGSPModel LHost = NewModel("RY:XM,SFZH", "RY_ZS:RYID,ZW");
            // All three RY rows share SFZH X1, and only row 3 (Li B) has an RY_ZS row.
            Add(LHost, "RY", 1, "XM", "Li").SetAsString("SFZH", "X1");
            Add(LHost, "RY", 2, "XM", "Li A").SetAsString("SFZH", "X1");
            Add(LHost, "RY", 3, "XM", "Li B").SetAsString("SFZH", "X1");
            Add(LHost, "RY_ZS", 9, "ZW", "foreman").SetAsInteger("RYID", 3);
            GEPSFrame LFrame = Host(LHost);
            // LogCommand runs on the host model before the editor changes it.
            LHost.LogCommand();
            FOnShown = e =>
            {
                IGSPRecordList LSource = e.EditorFrame.GetSourceRecords();
                Assert.Equal(2, LSource.Count);
                LSource[0].SetAsBoolean("Selected", true);
                LSource[1].SetAsBoolean("Selected", true);
                // Ticking both source rows still leaves one selected, because the editor allows a
                // single choice.
                Assert.Equal(1, e.EditorFrame.GetSelectedRecords().Count);
                e.Ok();
            };
            // The editor is created by its registered name with the arguments shown. "X1" matches
            // the shared SFZH, and 1 is the ID that is gone afterwards.
            GEPSEditor LEditor = (GEPSEditor)GEPSRegisterGroup.CreateInstance("TGEPSZYRYSingleSelectEditor", LFrame, LFrame, "X1", 1);
            LEditor.ModifyViewEditor = LHost.TableByName("RY").CreateView("");
            Assert.True(LEditor.Activate());
            IGSPTable LRY = LHost.TableByName("RY");
            // Before the editor ran there was one Li B row and one foreman row; afterwards there
            // are two of each and RY 1 is gone.
            Assert.Null(LRY.FindByID(1));
            Assert.Equal(2, LRY.CreateRecordList("XM = 'Li B'", null).Count);
            Assert.Equal(2, LHost.TableByName("RY_ZS").CreateRecordList("ZW = 'foreman'", null).Count);
        }
    

        /// <summary>The concrete settlement's ticket page: its select command opens edtrSelectSHXP of the module's
        /// settings; OK hands the two picked tickets to the page's DoHandleSelectBills, which adds a row for each.</summary>
        private GEPSDetailFrame PickTickets(bool AOk, out GEPSBillFrame AFrame)
        {
            // Each call starts its own server. Context 3 matches the BZJGID and SSJGID of the
            // seeded tickets, which are the two the popup is expected to offer.
            StartServer();
            AFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SHJSD", new GEPSModuleContext(3));
            // The page is found by its type name string, and First throws if the module has no
            // such page.
            GEPSDetailFrame LPage = GEPSDetailFrame.FramesOf(AFrame).First(f => f.GetType().Name == "GEPSSHJSD_SHXPMXFrame");
            // A bill has to exist before the ticket page's select command can add rows to it.
            Assert.NotNull(AFrame.NewBill());
            FOnShown = e =>
            {
                GEPSMultiSelectDetailFrame LList = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)e.Frame).PopupSelectDetailFrame;
                IGSPRecordList LSource = LList.GetSourceRecords();
                Assert.Equal(2, LSource.Count);
                IGSPRecord LNew = null;
                LList.MoveInRecord(LSource[0], ref LNew);
                LList.MoveInRecord(LSource[1], ref LNew);
                if (AOk)
                    e.Ok();
                else
                    e.Cancel();
            };
            GSP.WinForm.Actions.Action LSelect = LPage.alModuleDetail.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectBill");
            // The action must be visible before it is executed; the message identifies this check
            // if it fails.
            Assert.True(LSelect.Visible, "select visible");
            LSelect.Execute();
            return LPage;
        }

        [Fact]
        public void BillPageSelectEditorOfSettingsAddsPickedTicketsThroughItsHandler()
        {
            GEPSBillFrame LFrame;
            Assert.Equal(2, ((GEPSBillGridDetailFrame)PickTickets(true, out LFrame)).DetailView.RecordCount);
            IGSPTable LRows = LFrame.BizModel.TableByName("CL_SHJSD_SHXPMX");
            // The IDs are sorted before the comparison, so the order in which the rows were added
            // does not matter.
            Assert.Equal(new[] { 800001, 800002 }, Enumerable.Range(0, LRows.RecordCount).Select(i => LRows[i].GetAsInteger("SHXPID")).OrderBy(i => i));
            // HTDJ 320 is the DJ value seeded on ticket 800002.
            Assert.Equal(320.0, LRows.Locate("SHXPID", 800002).GetAsFloat("HTDJ"));
            // After the pick, the first ticket's DJ row 900001 carries JSBZ true in the module's
            // model.
            Assert.True(LFrame.BizModel.TableByName("DJ").FindByID(900001).GetAsBoolean("JSBZ"));
        }

        [Fact]
        public void CancelledBillPageSelectEditorAddsNothing()
        {
            GEPSBillFrame LFrame;
            PickTickets(false, out LFrame);
            // With Cancel, the handler receives nothing and no detail rows appear.
            Assert.Equal(0, LFrame.BizModel.TableByName("CL_SHJSD_SHXPMX").RecordCount);
        }

        /// <summary>The repair order's "select available machine" opens edtrXZKYJX of the module's settings (the plain
        /// field editor over the ledger JX_TZ): the chosen machine's TZID goes into the bill.</summary>
        [Fact]
        public void FieldEditorOfSettingsWritesChosenMachineIntoBill()
        {
            StartServer();
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXWXD", new GEPSModuleContext(3));
            IGSPRecord LBill = LFrame.NewBill();
            FOnShown = e =>
            {
                Braletor.GEPS.ClientFramework.GEPSModuleGridPopupFrame LPopup = (Braletor.GEPS.ClientFramework.GEPSModuleGridPopupFrame)e.Frame;
                // The popup offers the two seeded JX_TZ rows; the second one (index 1) is TZID
                // 600002.
                Assert.Equal(2, LPopup.GetSourceRecords().Count);
                LPopup.dsDataPopup.CurrentRecord = LPopup.GetSourceRecords()[1];
                e.Ok();
            };
            // "Select" is looked up on the module's action list, not on a detail page.
            LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "Select").Execute();
            Assert.Equal(600002, LBill.GetAsInteger("TZID"));
        }

        /// <summary>The norm's category picker (GEPSXZDBGFFBGCPopupEditor.Execute): OK hands the ticked rows to the caller's callback.</summary>
        [Fact]
        public void NormCategoryPickerHandsTickedRowsToCallback()
        {
            StartServer();
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DBGFML", new GEPSModuleContext(3));
            // "none" stays in place unless the callback runs, so the final assertion also proves
            // the callback was called.
            string LHandled = "none";
            GEPSHandleSelectedRecordsProc LCallback = (r, p) => LHandled = string.Join(",", Enumerable.Range(0, r.Count).Select(i => r[i].ID));
            FOnShown = e =>
            {
                e.EditorFrame.GetSourceRecords()[1].SetAsBoolean("Checked", true);
                e.Ok();
            };
            // The static Execute is invoked by reflection on the registered type, with the frame
            // twice, the callback and 1. Its bool result is true after Ok.
            Assert.True((bool)GEPSRegisterGroup.Find("TGEPSXZDBGFFBGCPopupEditor").Type.GetMethod("Execute").Invoke(null, new object[] { LFrame, LFrame, LCallback, 1 }));
            // Only the second source row was ticked, and its ID is the seeded 700002.
            Assert.Equal("700002", LHandled);
        }

        /// <summary>The node-quantity viewer opened by GEPSCKJDGCLEditor.Execute filters by the task it is given.</summary>
        [Fact]
        public void NodeQuantityViewerFiltersByTheTaskGiven()
        {
            StartServer();
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLJDJH", new GEPSModuleContext(3));
            string LRWID = null;
            FOnShown = e =>
            {
                // The viewer's RWID parameter is captured as a string before cancelling, so the
                // test reads what Execute passed in.
                LRWID = ((GEPSCKJDGCLFrame)e.Frame).smModule.Parameters.Find("RWID").Value;
                e.Cancel();
            };
            // Cancel makes Execute return false, while the task ID 7 has already reached the
            // viewer.
            Assert.False(GEPSCKJDGCLEditor.Execute(LFrame, LFrame, 7));
            Assert.Equal("7", LRWID);
        }

        /// <summary>A period bill's new bill asks for its period in edtrSelectCycle of the module's settings.</summary>
        [Fact]
        public void NewPeriodBillTakesYearAndMonthFromCycleEditorOfSettings()
        {
            StartServer();
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMSWSGTJ", new GEPSModuleContext(3));
            int LMonth = 0;
            EventHandler LAnswer = (s, e) =>
            {
                // Application.Idle is raised while the cycle dialog's modal loop waits. ToList
                // copies the open forms first, because setting DialogResult closes a form while
                // the collection would otherwise still be enumerated.
                foreach (GEPSSelectCycleForm LForm in System.Windows.Forms.Application.OpenForms.OfType<GEPSSelectCycleForm>().ToList())
                {
                    LForm.Month = LMonth;
                    // A month of 0 cancels the dialog, and any other month confirms it with that
                    // month.
                    LForm.DialogResult = LMonth == 0 ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
                }
            };
            System.Windows.Forms.Application.Idle += LAnswer;
            // While LMonth is 0, the dialog is cancelled and NewBill returns null without creating
            // a bill.
            Assert.Null(LFrame.NewBill());
            LMonth = 3;
            IGSPRecord LBill = LFrame.NewBill();
            System.Windows.Forms.Application.Idle -= LAnswer;
            // NF is expected to be the current year and YF the 3 that was answered, so the bill
            // shows "year/3".
            Assert.Equal(DateTime.Today.Year + "/3", LBill.GetAsInteger("NF") + "/" + LBill.GetAsInteger("YF"));
        }
    }
}
