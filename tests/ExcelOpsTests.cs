/*
 * Checks Excel import and export of worker rosters, material categories, cost-item grids and grid
 * reports. Each fact writes or reads .xls files through C1XLBook in the temp folder and runs the
 * importers and exporters against in-memory models or a local server. Data builds the GW, RY, ZYGR
 * and RY_ZS tables and wraps the roster import. WriteSheet lays out title rows from
 * ExcelZDConsts.CZYGRMCSystemFields in a chosen order. Most import and export calls run with
 * MsgBox.Hook answering OK and reset it to null in finally, so a failed assertion does not leave
 * the static hook set for other tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Pagers;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;
using Xunit;
using MsgBox = Braletor.GSP.WinForm.MsgBox;

namespace Braletor.GEPS.Tests
{
    /// <summary>Excel import and export (framework/GEPS/ClientFramework/ExcelOpUtils) through the workday roster
    /// exporter and importer of src/Modules/ExcelOpUtils_R.</summary>
    public class ExcelOpsTests
    {
        /// <summary>GW (posts), RY (persons: XM, XB, SFZH, NL, GWID), ZYGR (roster: RYID) and RY_ZS (certificates: RYID, BH, MC, FZRQ).</summary>
        private sealed class Data
        {
            public readonly GSPMemModel Model;
            public readonly IGSPTable GW, RY, ZYGR, ZS;

            public Data()
            {
                int LLastID = 100;
                // The lambda captures LLastID, so successive NewIDSource calls return 101, 102 and
                // so on. A source and a target Data therefore hand out the same sequence.
                Model = new GSPMemModel { NewIDSource = () => ++LLastID };
                GSPTableSchema LSchema = new GSPTableSchema("GW");
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                LSchema.AddField("MC", TGSPDataType.dtString);
                GW = Model.AddTable(LSchema, "Business");
                LSchema = new GSPTableSchema("RY");
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                foreach (string LName in new[] { "XM", "XB", "SFZH" })
                    LSchema.AddField(LName, TGSPDataType.dtString);
                LSchema.AddField("NL", TGSPDataType.dtInteger);
                // GWID and, below, ZYGR.RYID name their master tables. RY_ZS.RYID names none, so
                // certificates are tied to persons only by the stored value.
                LSchema.AddField("GWID", TGSPDataType.dtInteger, "GW");
                RY = Model.AddTable(LSchema, "Business");
                LSchema = new GSPTableSchema("ZYGR");
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                LSchema.AddField("RYID", TGSPDataType.dtInteger, "RY");
                ZYGR = Model.AddTable(LSchema, "Business");
                LSchema = new GSPTableSchema("RY_ZS");
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                LSchema.AddField("RYID", TGSPDataType.dtInteger);
                LSchema.AddField("BH", TGSPDataType.dtString);
                LSchema.AddField("MC", TGSPDataType.dtString);
                LSchema.AddField("FZRQ", TGSPDataType.dtDateTime);
                ZS = Model.AddTable(LSchema, "Business");
                // The single GW record is the post that AddPerson assigns, and that imported
                // persons are expected to point to.
                GW.Append(GW.NewRecord("MC", new object[] { "项目经理" }));
            }

            /// <summary>
            /// Appends a person with NL 40 and the first GW record as post, then a ZYGR row
            /// pointing at that person, so each person added here appears once on the roster.
            /// </summary>
            public IGSPRecord AddPerson(string AXM, string ASFZH)
            {
                IGSPRecord LPerson = RY.NewRecord("XM;SFZH;NL;GWID", new object[] { AXM, ASFZH, 40, GW[0].ID });
                RY.Append(LPerson);
                ZYGR.Append(ZYGR.NewRecord("RYID", new object[] { LPerson.ID }));
                return LPerson;
            }

            /// <summary>Imports AFileName with the src importer; returns the texts of the messages shown.</summary>
            public List<string> Import(string AFileName)
            {
                List<string> LShown = new List<string>();
                // Collects every message text and answers OK, so the import runs without a dialog
                // and the caller can inspect what would have been shown.
                MsgBox.Hook = (ACaption, AText, AButtons, AIcon) => { LShown.Add(AText); return DialogResult.OK; };
                try
                {
                    // Imports into the ZYGR view as master with the RY_ZS view as its only detail,
                    // and requires Execute to report success.
                    Assert.True(GEPSMasterDetailExcelImport.Execute<GEPSZYGRMCImport>(Model, ZYGR.CreateView(""), new List<IGSPView> { ZS.CreateView("") }, "", AFileName));
                }
                finally
                {
                    MsgBox.Hook = null;
                }
                return LShown;
            }
        }

        private static string TempXls()
        {
            // Gives a random .xls path in the temp folder; nothing is created until a book is
            // saved there.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
        }

        /// <summary>A sheet with the roster titles in AOrder (indexes into the system fields) and the rows.</summary>
        private static string WriteSheet(int[] AOrder, params string[][] ARows)
        {
            // Titles go in sheet row 0, and data rows start at row 1. Cell c of a row therefore
            // sits under the title AOrder[c]: with AOrder {2, 0}, column 0 holds system field 2
            // and column 1 holds field 0.
            C1XLBook LBook = new C1XLBook();
            for (int c = 0; c < AOrder.Length; c++)
                LBook.Sheets[0][0, c].Value = ExcelZDConsts.CZYGRMCSystemFields[AOrder[c]];
            for (int r = 0; r < ARows.Length; r++)
                for (int c = 0; c < ARows[r].Length; c++)
                    LBook.Sheets[0][r + 1, c].Value = ARows[r][c];
            string LFileName = TempXls();
            LBook.Save(LFileName);
            return LFileName;
        }

        [Fact]
        public void ExportThenImportGivesTheSameRosterAndCertificates()
        {
            Data LSource = new Data();
            IGSPRecord LZhang = LSource.AddPerson("张三", "110101");
            LSource.AddPerson("李四", "110102");
            // 张三 gets two certificates, one dated 2020-05-01 (stored as an OLE double) and one
            // without a date; 李四 gets none.
            LSource.ZS.Append(LSource.ZS.NewRecord("RYID;BH;MC;FZRQ", new object[] { LZhang.ID, "A1", "一级建造师", new System.DateTime(2020, 5, 1).ToOADate() }));
            LSource.ZS.Append(LSource.ZS.NewRecord("RYID;BH;MC", new object[] { LZhang.ID, "A2", "安全员" }));
            string LFileName = TempXls();
            MsgBox.Hook = (ACaption, AText, AButtons, AIcon) => DialogResult.OK;
            try
            {
                // The exporter receives the roster table info as the master and a list with the
                // certificate table info as its detail.
                GEPSMasterDetailExcelExporter.DoExecute<GEPSZYGRMCExcelExporter>(GEPSZYGRMCExcelExporter.CreateRYMCExcelTableInfo(LSource.ZYGR.CreateView("")),
                    new List<GEPSExcelTableInfo> { GEPSZYGRMCExcelExporter.CreateRYZSExcelTableInfo(LSource.ZS.CreateView("")) }, LFileName);
            }
            finally
            {
                MsgBox.Hook = null;
            }

            // The import runs into a fresh model, so every roster, person and certificate record
            // there comes from the file.
            Data LTarget = new Data();
            LTarget.Import(LFileName);
            Assert.Equal(2, LTarget.ZYGR.RecordCount);
            IGSPRecord LPerson = LTarget.RY.Locate("SFZH", "110101");
            Assert.Equal("张三", LPerson.GetAsString("XM"));
            Assert.Equal(40, LPerson.GetAsInteger("NL"));
            // GWID is expected to equal the ID of the target's own first GW record.
            Assert.Equal(LTarget.GW[0].ID, LPerson.GetAsInteger("GWID"));
            Assert.NotNull(LTarget.ZYGR.Locate("RYID", LPerson.ID));
            IGSPRecordList LCertificates = LTarget.ZS.CreateRecordList("RYID = " + LPerson.ID);
            // The certificates come back in their export order, and the date survives the round
            // trip through the sheet.
            Assert.Equal(new[] { "一级建造师", "安全员" }, new[] { LCertificates[0].GetAsString("MC"), LCertificates[1].GetAsString("MC") });
            Assert.Equal(new System.DateTime(2020, 5, 1), System.DateTime.FromOADate(LCertificates[0].GetAsFloat("FZRQ")));
            // Only 张三's two certificates exist, so no empty certificate row is made for 李四.
            Assert.Equal(2, LTarget.ZS.RecordCount);
        }

        [Fact]
        public void ImportingTheRostersOwnExportAddsNoSecondCertificate()
        {
            Data LData = new Data();
            IGSPRecord LZhang = LData.AddPerson("张三", "110101");
            LData.ZS.Append(LData.ZS.NewRecord("RYID;BH;MC", new object[] { LZhang.ID, "A1", "一级建造师" }));
            string LFileName = TempXls();
            MsgBox.Hook = (ACaption, AText, AButtons, AIcon) => DialogResult.OK;
            try
            {
                GEPSMasterDetailExcelExporter.DoExecute<GEPSZYGRMCExcelExporter>(GEPSZYGRMCExcelExporter.CreateRYMCExcelTableInfo(LData.ZYGR.CreateView("")),
                    new List<GEPSExcelTableInfo> { GEPSZYGRMCExcelExporter.CreateRYZSExcelTableInfo(LData.ZS.CreateView("")) }, LFileName);
            }
            finally
            {
                MsgBox.Hook = null;
            }
            // Importing into the same model that was exported keeps one roster row and one
            // certificate A1, so existing persons and certificates are matched instead of added
            // again.
            LData.Import(LFileName);
            Assert.Equal(1, LData.ZYGR.RecordCount);
            Assert.Equal(1, LData.ZS.RecordCount);
            Assert.Equal("A1", LData.ZS[0].GetAsString("BH"));
        }

        [Fact]
        public void RowInErrorIsReportedAndLeftOut()
        {
            // The identity order puts each system field title in its own column.
            int[] LOrder = new int[20];
            for (int i = 0; i < 20; i++)
                LOrder[i] = i;
            // The first data row is complete, the second lacks SFZH, and the third has text in the
            // fourth column that is not a number.
            string LFileName = WriteSheet(LOrder,
                new[] { "张三", "男", "110101", "40" },
                new[] { "李四", "男", "", "41" },
                new[] { "王五", "男", "110103", "四十" });
            Data LTarget = new Data();
            List<string> LShown = LTarget.Import(LFileName);
            // Reported rows count the title as row 1: 李四 is data row index 1, sheet row 2 counting
            // from zero, and is shown as 第3行. The summary counts both bad rows.
            Assert.Contains(LShown, LText => LText.Contains("其中问题记录 2 条") && LText.Contains("第3行: [身份证号]不能为空") && LText.Contains("第4行: [年龄]"));
            // Only the first row is imported, with no roster or person record for the rows in
            // error.
            Assert.Equal(1, LTarget.ZYGR.RecordCount);
            Assert.Equal(1, LTarget.RY.RecordCount);
            Assert.Equal("110101", LTarget.RY[0].GetAsString("SFZH"));
        }

        [Fact]
        public void ColumnsAreFoundByTitleInAnyOrder()
        {
            // Reversed order: column c holds system field 19 − c. Field 0 lands in column 19,
            // field 2 in column 17, and field 14 in column 5, which is why LRow is indexed as 19 −
            // field.
            int[] LOrder = new int[20];
            for (int i = 0; i < 20; i++)
                LOrder[i] = 19 - i;
            string[] LRow = new string[20];
            LRow[19 - 0] = "张三";
            LRow[19 - 2] = "110101";
            LRow[19 - 14] = "一级建造师";
            Data LTarget = new Data();
            LTarget.Import(WriteSheet(LOrder, LRow));
            Assert.Equal("张三", LTarget.RY[0].GetAsString("XM"));
            Assert.Equal("110101", LTarget.RY[0].GetAsString("SFZH"));
            Assert.Equal("一级建造师", LTarget.ZS[0].GetAsString("MC"));
            // The certificate from the same row is linked to the person created from it.
            Assert.Equal(LTarget.RY[0].ID, LTarget.ZS[0].GetAsInteger("RYID"));
        }

        [Fact]
        public void CategoryAndMaterialRowsOfOneSheetAreLinkedByCode()
        {
            int LLastID = 100;
            GSPMemModel LModel = new GSPMemModel { NewIDSource = () => ++LLastID };
            GSPTableSchema LSchema = new GSPTableSchema("CL_CLLBZD");
            LSchema.AddField("CLLBID", TGSPDataType.dtInteger);
            foreach (string LName in new[] { "BM", "BCBM", "MC", "LX", "BZ" })
                LSchema.AddField(LName, TGSPDataType.dtString);
            // CLLBPID refers to CL_CLLBZD itself, and the material table's CLLBID refers to
            // CL_CLLBZD as well.
            LSchema.AddField("CLLBPID", TGSPDataType.dtInteger, "CL_CLLBZD");
            IGSPTable LCategories = LModel.AddTable(LSchema, "Business");
            LSchema = new GSPTableSchema("CL_CLZD");
            LSchema.AddField("CLID", TGSPDataType.dtInteger);
            foreach (string LName in new[] { "BM", "BCBM", "MC", "JLDW", "GG", "BZ" })
                LSchema.AddField(LName, TGSPDataType.dtString);
            LSchema.AddField("CLLBID", TGSPDataType.dtInteger, "CL_CLLBZD");
            IGSPTable LMaterials = LModel.AddTable(LSchema, "Business");
            C1XLBook LBook = new C1XLBook();
            for (int c = 0; c < ExcelZDConsts.CCLSystemFields.Length; c++)
                LBook.Sheets[0][0, c].Value = ExcelZDConsts.CCLSystemFields[c];
            // Category rows carry two cells and material rows carry three. Codes 0101 and 0201
            // follow categories 01 and 02 on the same sheet.
            string[][] LRows = { new[] { "01", "钢材" }, new[] { "0101", "钢筋", "t" }, new[] { "02", "水泥" }, new[] { "0201", "P.O42.5", "t" } };
            for (int r = 0; r < LRows.Length; r++)
                for (int c = 0; c < LRows[r].Length; c++)
                    LBook.Sheets[0][r + 1, c].Value = LRows[r][c];
            string LFileName = TempXls();
            LBook.Save(LFileName);
            MsgBox.Hook = (ACaption, AText, AButtons, AIcon) => DialogResult.OK;
            try
            {
                // The same model is passed as both model arguments, and eiAll requests the import
                // of categories and materials together.
                Assert.True(GEPSLBExcelImport.Execute<GEPSCLZDExcelImport>(LModel, LModel, LCategories.CreateView(""), LMaterials.CreateView(""), GEPSLBExcelImportOption.eiAll, LFileName));
            }
            finally
            {
                MsgBox.Hook = null;
            }
            // The two short codes become categories; 0201 is linked to category 02 by its code,
            // and its BCBM is expected as "01".
            Assert.Equal(2, LCategories.RecordCount);
            IGSPRecord LCement = LMaterials.Locate("BM", "0201");
            Assert.Equal("P.O42.5", LCement.GetAsString("MC"));
            Assert.Equal("t", LCement.GetAsString("JLDW"));
            Assert.Equal("01", LCement.GetAsString("BCBM"));
            Assert.Equal(LCategories.Locate("BM", "02").ID, LCement.GetAsInteger("CLLBID"));
        }

        private sealed class TCostItemImport : GEPSFYXDBGridFromExcel
        {
            public readonly List<int> Rows = new List<int>();

            public TCostItemImport(GSPDBGrid AGrid) : base(AGrid) { }

            /// <summary>
            /// Records the sheet row reported for each imported record and checks that each arrives
            /// flagged as a cost item.
            /// </summary>
            protected override void OnAfterImportRecordFromExcel(bool isFYX, int curExcelRow, IGSPRecord importRecord)
            {
                Assert.True(isFYX);
                Rows.Add(curExcelRow);
            }
        }

        /// <summary>A form with grid "fyx.gsf" (titles 编码, 名称) over table FYX (BM, MC) holding ARows.</summary>
        private sealed class TGridHost : System.IDisposable
        {
            public readonly Form Owner = new Form();
            public readonly GEPSGrid Grid;
            public readonly IGSPTable Table;
            /// <summary>
            /// A fresh temp folder per host holds the grid setting file, and Dispose removes it.
            /// </summary>
            private readonly string FRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            public TGridHost(params string[] ARows)
            {
                Directory.CreateDirectory(Path.Combine(FRoot, "Module", "T"));
                // The grid below finds this file through ConfigRoot, ConfigPath "T" and
                // PersistentValue "fyx.gsf". Its two titles are bound to BM and MC of table FYX.
                File.WriteAllText(Path.Combine(FRoot, "Module", "T", "fyx.gsf"), "<GridSetting><Col Width=\"80\"/><Col Width=\"80\"/><TitleRow><Cell Caption=\"编码\"/>"
                    + "<Cell Caption=\"名称\"/></TitleRow><Table Table=\"FYX\"><Field EditFieldName=\"BM\"/><Field EditFieldName=\"MC\"/></Table></GridSetting>");
                // ConfigRoot is static, so Dispose sets it back to null.
                GSPDBCustomGrid.ConfigRoot = FRoot;
                GSPMemModel LModel = new GSPMemModel();
                GSPTableSchema LSchema = new GSPTableSchema("FYX");
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                LSchema.AddField("BM", TGSPDataType.dtString);
                LSchema.AddField("MC", TGSPDataType.dtString);
                Table = LModel.AddTable(LSchema, "Business");
                // ARows is read in pairs as BM then MC, so it needs an even length.
                for (int i = 0; i < ARows.Length; i += 2)
                    Table.Append(Table.NewRecord("BM;MC", new object[] { ARows[i], ARows[i + 1] }));
                // The sub-model, database, data source and view provider are wired to FYX and
                // activated before the grid is created on them.
                GEPSSubModel LSubModel = new GEPSSubModel { ModelIntf = LModel };
                GSPDatabase LDatabase = new GSPDatabase { Name = "dbModule", Owner = Owner, Model = LSubModel };
                GEPSDataSource LData = new GEPSDataSource { Name = "dsData", Owner = Owner };
                LData.ViewProviders.Insert(0, new GSPViewProviderItem { ViewProvider = new Braletor.GSP.WinForm.GSPTable { Name = "tblData", Owner = Owner, Database = LDatabase, TableName = "FYX" }, Filter = "" });
                LSubModel.Active();
                LData.Active();
                Grid = new GEPSGrid { Owner = Owner, ConfigPath = "T", PersistentValue = "fyx.gsf", DataSource = LData };
                Owner.Controls.Add(Grid);
                Owner.Show();
                Grid.Active = true;
            }

            /// <summary>
            /// Closes the form, clears the static config root, and deletes the temp folder with its
            /// setting file.
            /// </summary>
            public void Dispose()
            {
                Owner.Close();
                GSPDBCustomGrid.ConfigRoot = null;
                Directory.Delete(FRoot, true);
            }
        }

        [Fact]
        public void CostItemImportKnowsTheSheetRowOfEachRecord()
        {
            using (TGridHost LHost = new TGridHost())
            {
                string LFileName = TempXls();
                C1XLBook LBook = new C1XLBook();
                // The sheet has titles in row 0, a record in row 1, an empty row 2, and a record
                // in row 3.
                string[][] LRows = { new[] { "编码", "名称" }, new[] { "01", "人工费" }, new string[0], new[] { "02", "材料费" } };
                for (int r = 0; r < LRows.Length; r++)
                    for (int c = 0; c < LRows[r].Length; c++)
                        LBook.Sheets[0][r, c].Value = LRows[r][c];
                LBook.Save(LFileName);
                TCostItemImport LImport = new TCostItemImport(LHost.Grid);
                Assert.True(GEPSFYXDBGridFromExcel.Execute(LImport, true, false, null, null, null, LFileName));
                // The recorded rows are the zero-based sheet rows 1 and 3, so the empty row is
                // skipped without shifting the numbering.
                Assert.Equal(new[] { 1, 3 }, LImport.Rows.ToArray());
                // GetTitleCol gives the zero-based column of a title, so the second title maps to
                // 1.
                Assert.Equal(1, LImport.GetTitleCol("名称"));
                Assert.Equal("材料费", LHost.Table.Locate("BM", "02").GetAsString("MC"));
            }
        }

        [Fact]
        public void ReportWritesEachDefinedGridToASheet()
        {
            using (TGridHost LHost = new TGridHost("01", "人工费", "02", "材料费"))
            {
                GEPSReportDefine LReport = new GEPSReportDefine();
                // The same grid is defined as both main and detail grid, yet the export yields a
                // single sheet named by DefineGrid.
                LReport.DefineGrid(LHost.Grid, "费用项");
                LReport.DefineDetailGrid(LHost.Grid);
                string LFileName = TempXls();
                LReport.Export(LFileName);
                C1XLBook LBook = new C1XLBook();
                LBook.Load(LFileName);
                Assert.Equal(1, LBook.Sheets.Count);
                Assert.Equal("费用项", LBook.Sheets[0].Name);
                // Column 1 holds the MC title in row 0, followed by the two records in rows 1 and
                // 2.
                Assert.Equal(new[] { "名称", "人工费", "材料费" }, new[] { LBook.Sheets[0][0, 1].Text, LBook.Sheets[0][1, 1].Text, LBook.Sheets[0][2, 1].Text });
            }
        }
        /// <summary>
        /// Executes each module action named AAction; if no action has that name, nothing happens
        /// and no error is raised.
        /// </summary>
        private static void Run(GEPSFrame AFrame, string AAction)
        {
            foreach (Braletor.GSP.WinForm.Actions.Action LAction in AFrame.alModule.Actions)
                if (LAction.Name == AAction)
                    LAction.Execute();
        }

        [Fact]
        public void RosterModuleImportsAndExportsFromItsCommands()
        {
            // A unique data folder keeps this run's server data apart, and finally deletes it.
            string LData = Path.Combine(Path.GetTempPath(), "geps-excel-" + Path.GetRandomFileName());
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config"), LData));
            FrameworkAuthorization.SignIn();
            int[] LOrder = new int[20];
            for (int i = 0; i < 20; i++)
                LOrder[i] = i;
            // The second row fills only columns 13 and 14, and is expected to become a second
            // certificate of the person above, giving two certificates.
            string LIn = WriteSheet(LOrder, new[] { "王五", "男", "110101198001011111", "45", "河北", "", "", "", "工程部", "", "", "", "", "Z001", "电工证" },
                new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "Z002", "焊工证" }), LOut = TempXls();
            // FileHook is given true for import and false for export, so reading uses LIn and
            // writing uses LOut.
            ExcelOpUtils.FileHook = AImport => AImport ? LIn : LOut;
            MsgBox.Hook = (ACaption, AText, AButtons, AIcon) => DialogResult.OK;
            try
            {
                GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBZYGRMC", new GEPSModuleContext(3));
                Run(LFrame, "acImportExcel");
                // Save must succeed for the reopened module to find the imported person.
                Assert.True(LFrame.Save(null));
                // Reopening the module reads the data back from the local server, so these checks
                // see what Save stored.
                LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBZYGRMC", new GEPSModuleContext(3));
                IGSPRecord LPerson = LFrame.smModule.ModelIntf.TableByName("RY").Locate("SFZH", "110101198001011111");
                Assert.Equal("工程部", LPerson.GetAsString("BM"));
                Assert.NotNull(LFrame.smModule.ModelIntf.TableByName("FB_ZYGR").Locate("RYID", LPerson.ID));
                Assert.Equal(2, LFrame.smModule.ModelIntf.TableByName("RY_ZS").CreateRecordList("RYID = " + LPerson.ID).Count);
                Run(LFrame, "acExportExcel");
                C1XLBook LBook = new C1XLBook();
                LBook.Load(LOut);
                int LRow = System.Linq.Enumerable.First(System.Linq.Enumerable.Range(1, 10), r => LBook.Sheets[0][r, 0].Text == "王五"); // after the seeded workers of the roster
                // The person's two certificate names appear in column 14 on their row and the row
                // below it.
                Assert.Equal(new[] { "电工证", "焊工证" }, new[] { LBook.Sheets[0][LRow, 14].Text, LBook.Sheets[0][LRow + 1, 14].Text });
            }
            finally
            {
                // The static hooks and the server connection are reset before the data folder is
                // deleted, even when an assertion fails.
                ExcelOpUtils.FileHook = null;
                MsgBox.Hook = null;
                GEPSServiceAgent.Connect(null);
                Directory.Delete(LData, true);
            }
        }
    }
}
