using System;
using System.IO;
using Braletor.GEPS.Server;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Local server: seeding, record IDs, all-or-nothing save, named queries; session and module context.</summary>
    public class ServerTests : IDisposable
    {
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-server-" + Guid.NewGuid().ToString("N"));

        private static string ConfigFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }

        public void Dispose()
        {
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private LocalServer Open()
        {
            return new LocalServer(ConfigFolder, FData);
        }

        [Fact]
        public void FirstRunSeedsOrgTreeAndUser()
        {
            LocalServer LServer = Open();
            Assert.Equal(3, LServer.LoadTable("org").Rows.Count);
            Assert.Equal(2, LServer.LoadTable("Org", r => (int?)r.Get("OrgPID") == null || (int)r.Get("OrgPID") == 1).Rows.Count);
            Assert.Equal(1, LServer.SignIn()["OrgID"]);
            Assert.True(File.Exists(Path.Combine(FData, "ORG.tsv")));
        }

        [Fact]
        public void SavedChangesAndIDsSurviveRestart()
        {
            LocalServer LServer = Open();
            int LID = LServer.FetchNewRecordID();
            Assert.True(LID >= 100000);
            ChangeList LChanges = new ChangeList();
            LChanges.Table("HZDW").Inserts.Add(new ServerRow { { "HZDWID", LID }, { "MC", "甲\t公司\n" }, { "NewField", 2.5 } });
            LChanges.Table("Org").Updates.Add(new ServerRow { { "OrgID", 3 }, { "Name", "新项目" } });
            LChanges.Table("XM").Deletes.Add(1);
            LServer.Save(LChanges);

            LServer = Open();
            Assert.True(LServer.FetchNewRecordID() > LID);
            ServerRow LRow = LServer.LoadTable("HZDW").Rows[0];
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
            LChanges.Table("Org").Updates.Add(new ServerRow { { "OrgID", 1 }, { "Name", "changed" } });
            LChanges.Table("HZDW").Inserts.Add(new ServerRow { { "HZDWID", 5 } });
            LChanges.Table("XM").Updates.Add(new ServerRow { { "XMID", 1 }, { "HTJE", "not a number" } });
            Assert.Throws<ServerException>(() => LServer.Save(LChanges));

            LChanges = new ChangeList();
            LChanges.Table("XM").Updates.Add(new ServerRow { { "XMID", 99 }, { "HTJE", 1 } });
            Assert.Throws<ServerException>(() => LServer.Save(LChanges));

            Assert.Equal(LOrgFile, File.ReadAllText(Path.Combine(FData, "ORG.tsv")));
            Assert.False(File.Exists(Path.Combine(FData, "HZDW.tsv")));
            Assert.Equal("集团公司", Open().LoadTable("Org", r => (int)r["OrgID"] == 1).Rows[0]["Name"]);
            Assert.Empty(Directory.GetFiles(FData, "*.tmp"));
        }
    }
}
