/*
 * Tests LocalServer, a store kept in files, on a new temporary data folder, with the Config folder
 * next to the test assembly. Some tests call the server directly (LoadTable, Save with a
 * ChangeList, FetchNewRecordID). Others connect it to the static GEPSServiceAgent and work through
 * GSP models and FrameworkAuthorization. To check persistence, a test opens a second LocalServer
 * on the same folder. Dispose disconnects the agent and deletes the folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>
    /// Every test here connects a server through the static GEPSServiceAgent, so classes in this
    /// collection must not run in parallel, or one test's server would answer another test's calls.
    /// </summary>
    [CollectionDefinition("Server", DisableParallelization = true)]
    public class ServerCollection
    {
    }

    /// <summary>Local server: seeding, record IDs, all-or-nothing save, named queries; session and module context.</summary>
    [Collection("Server")]
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder name and a
        /// freshly seeded store.
        /// </summary>
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-server-" + Guid.NewGuid().ToString("N"));

        private static string ConfigFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }

        public void Dispose()
        {
            // Disconnects before the folder is deleted, so no later test reaches this server
            // through the static agent.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private LocalServer Open()
        {
            // Each call opens a new server over the same folder; calling it a second time is how
            // these tests restart.
            return new LocalServer(ConfigFolder, FData);
        }

        [Fact]
        public void FirstRunSeedsOrgTreeAndUser()
        {
            LocalServer LServer = Open();
            // "org" and "Org" reach the same table here, so table names are matched without regard
            // to case; the seed has 4 Org rows.
            Assert.Equal(4, LServer.LoadTable("org").Rows.Count);
            // Rows with no OrgPID, plus the direct children of OrgID 1, make 2 of the 4 rows.
            Assert.Equal(2, LServer.LoadTable("Org", r => (int?)r.Get("OrgPID") == null || (int)r.Get("OrgPID") == 1).Rows.Count);
            Assert.Equal(1, LServer.SignIn()["OrgID"]);
            // Seeding writes the table to disk straight away, under the upper-case file name
            // ORG.tsv.
            Assert.True(File.Exists(Path.Combine(FData, "ORG.tsv")));
        }

        [Fact]
        public void SavedChangesAndIDsSurviveRestart()
        {
            LocalServer LServer = Open();
            int LID = LServer.FetchNewRecordID();
            // Fetched IDs start at 100000, above the seeded IDs these tests use, such as 51, 52
            // and 91.
            Assert.True(LID >= 100000);
            ChangeList LChanges = new ChangeList();
            // A tab and a newline inside MC, and a double in NewField, check that embedded
            // separators and a value's type survive the store.
            LChanges.Table("HT").Inserts.Add(new ServerRow { { "HTID", LID }, { "MC", "甲\t公司\n" }, { "NewField", 2.5 } });
            LChanges.Table("Org").Updates.Add(new ServerRow { { "OrgID", 3 }, { "Name", "新项目" } });
            // A delete names the record by its ID alone, here XM row 1.
            LChanges.Table("XM").Deletes.Add(1);
            LServer.Save(LChanges);

            // Reopening the folder stands for a restart.
            LServer = Open();
            // The ID counter is stored too, so the next ID after the restart is still above LID.
            Assert.True(LServer.FetchNewRecordID() > LID);
            ServerRow LRow = LServer.LoadTable("HT").Rows[0];
            Assert.Equal("甲\t公司\n", LRow["MC"]);
            Assert.Equal(2.5, LRow["NewField"]);
            Assert.Equal("新项目", LServer.LoadTable("Org", r => (int)r["OrgID"] == 3).Rows[0]["Name"]);
            Assert.Empty(LServer.LoadTable("XM").Rows);
        }

        [Fact]
        public void FailingSaveLeavesEveryTableUntouched()
        {
            LocalServer LServer = Open();
            string LOrgFile = File.ReadAllText(Path.Combine(FData, "ORG.tsv"));
            ChangeList LChanges = new ChangeList();
            // A valid update and a valid insert sit beside an update whose HTJE is not a number.
            // The bad row must make the whole Save throw, with none of the three tables changed.
            LChanges.Table("Org").Updates.Add(new ServerRow { { "OrgID", 1 }, { "Name", "changed" } });
            LChanges.Table("HT").Inserts.Add(new ServerRow { { "HTID", 5 } });
            LChanges.Table("XM").Updates.Add(new ServerRow { { "XMID", 1 }, { "HTJE", "not a number" } });
            Assert.Throws<ServerException>(() => LServer.Save(LChanges));

            LChanges = new ChangeList();
            // Updating an XMID that does not exist also makes Save throw.
            LChanges.Table("XM").Updates.Add(new ServerRow { { "XMID", 99 }, { "HTJE", 1 } });
            Assert.Throws<ServerException>(() => LServer.Save(LChanges));

            // The file is compared, text for text, with its content from before both saves.
            Assert.Equal(LOrgFile, File.ReadAllText(Path.Combine(FData, "ORG.tsv")));
            Assert.False(File.Exists(Path.Combine(FData, "HT.tsv")));
            Assert.Equal("集团公司", Open().LoadTable("Org", r => (int)r["OrgID"] == 1).Rows[0]["Name"]);
            // The failed saves must leave no .tmp file in the data folder.
            Assert.Empty(Directory.GetFiles(FData, "*.tmp"));
        }

        [Fact]
        public void NamedQueryAnswersFromItsParameter()
        {
            GEPSServiceAgent.Connect(Open());
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            // The query name is lower case and is still matched; OrgID 2 selects exactly one
            // OrgOption row.
            GEPSServiceAgent.LoadModel(LModel, "session.orgoption", new Dictionary<string, object> { { "OrgID", 2 } });
            IGSPTable LTable = LModel.TableByName("OrgOption");
            Assert.Equal(1, LTable.RecordCount);
            Assert.Equal(2, LTable[0].GetAsInteger("OrgID"));
        }

        [Fact]
        public void DuplicateCheckFindsTheRowsOfTheCallersCondition()
        {
            GEPSServiceAgent.Connect(Open());
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            // The filter excludes HZDWID 51, so the one row that matches MC and LX must be 52.
            GEPSServiceAgent.LoadModel(LModel, "MODULE.CheckHZDWUnique", new Dictionary<string, object> { { "CheckUniqueFilter", "(MC='乙建材公司') and LX=1 and HZDWID<>51" } });
            IGSPTable LFound = LModel.TableByName("HZDW");
            Assert.Equal(1, LFound.RecordCount);
            Assert.Equal(52, LFound[0].ID);
        }

        [Fact]
        public void ModelChangesSavedWithNewIDsLoadBackAfterRestart()
        {
            GEPSServiceAgent.Connect(Open());
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            IGSPTable LOrgs = GEPSServiceAgent.LoadTable(LModel, "Org", null, null);
            LOrgs.Locate("OrgID", 5).SetAsString("Name", "新项目");
            IGSPRecord LNew = LOrgs.NewRecord();
            // The new record takes its ID from the connected server before it is appended.
            LNew.ID = GEPSServiceAgent.FetchNewRecordID();
            LNew.SetAsInteger("OrgPID", 2);
            LOrgs.Append(LNew);
            // LogCommand comes before Save, the order kept by every model save in these tests.
            LModel.LogCommand();
            GEPSServiceAgent.Save(LModel);

            GEPSServiceAgent.Connect(Open());
            // @PID in the filter is filled from the parameter dictionary; OrgID 5 and the new
            // record are the two rows under OrgPID 2.
            LOrgs = GEPSServiceAgent.LoadTable(GSPEngine.Instance().CreateModel(), "Org", "OrgPID = @PID", new Dictionary<string, object> { { "PID", 2 } });
            Assert.Equal(2, LOrgs.RecordCount);
            Assert.Equal("新项目", LOrgs.Locate("OrgID", 5).GetAsString("Name"));
            Assert.NotNull(LOrgs.Locate("OrgID", LNew.ID));
            Assert.True(GEPSServiceAgent.FetchNewRecordID() > LNew.ID);
        }

        /// <summary>Config files: every module's model (bills: main table with DJID) and every named query loads from the seeded store.</summary>
        [Fact]
        public void EveryModuleModelAndNamedQueryLoads()
        {
            LocalServer LServer = Open();
            GEPSServiceAgent.Connect(LServer);
            // Keys compare case-insensitively, so each module or query can name a parameter in its
            // own case.
            Dictionary<string, object> LParams = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                { { "OrgID", 3 }, { "XMID", 1 }, { "HZDWID", 51 }, { "HTFLID", 91 }, { "BillID", 1 } };
            // Tries every module code from the Modules table and every named query key.
            List<string> LNames = LServer.Modules.Rows.ConvertAll(r => (string)r.Get("Code"));
            LNames.AddRange(LServer.Queries.Keys);
            List<string> LFailed = new List<string>();
            foreach (string LName in LNames)
                try
                {
                    IGSPModel LModel = GSPEngine.Instance().CreateModel();
                    GEPSServiceAgent.LoadModel(LModel, LName, LParams);
                    ServerRow LModule = LServer.Modules.Rows.Find(r => (string)r.Get("Code") == LName);
                    // A module of Kind "Bill" must have DJID among the fields of its main table.
                    if (LModule != null && (string)LModule.Get("Kind") == "Bill" && LModel.TableByName((string)LModule.Get("MainTable")).TableSchema.FieldSchemas.Find("DJID") == null)
                        LFailed.Add(LName + ": main table without DJID");
                }
                catch (Exception e)
                {
                    // Failures are collected instead of thrown, so one run reports every broken
                    // module and query together.
                    LFailed.Add(LName + ": " + e.Message);
                }
            Assert.Empty(LFailed);
        }

        [Fact]
        public void SessionAndModuleContextCarrySeededOrgAndOptions()
        {
            GEPSServiceAgent.Connect(Open());
            // The default sign-in is the seeded user of OrgID 1, and it becomes the current
            // session.
            GEPSSession LSession = FrameworkAuthorization.SignIn();
            Assert.Equal(1, LSession.OrgID);
            Assert.Same(LSession, FrameworkAuthorization.GetCurrentSession());
            Assert.NotNull(LSession.ModuleDeployTable.Locate("Code", "MODULE.CLCGHT"));
            // GetOrgOption returns the option record of the given OrgID.
            Assert.Equal(3, LSession.GetOrgOption(3).GetAsInteger("OrgID"));
            GEPSModuleContext LContext = new GEPSModuleContext(3);
            Assert.True(LContext.EntProject);
            Assert.Equal(1, LContext.EntID);
            Assert.True(new GEPSModuleContext(2).EntCorp);
        }
    }
}
