/*
 * Builds a small master/detail setup out of the WinForm data components, wired in code the way a
 * designer would, and checks how views, actions and sub-models react to it. The Frame class is the
 * shared fixture: its constructor makes two temporary tables in the model, attaches table, view
 * and data-source components to one owner control, appends rows and only then activates the model.
 * Each test builds its own Frame, moves a data source's CurrentRecord or runs an action, and reads
 * back records or Enabled states. The last test swaps the static GSPModelProvider.Loader for a
 * recorder and restores it in a finally block.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Xunit;
using GSPTable = Braletor.GSP.WinForm.GSPTable;
using GSPView = Braletor.GSP.WinForm.GSPView;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;

namespace Braletor.GEPS.Tests
{
    /// <summary>Data components and actions as designers wire them (framework/GSP/WinForm, framework/GEPS/Data).</summary>
    public class ComponentsTests
    {
        /// <summary>A frame with bills (dsBill over tblBill) and their details (dsDetail over vwDetail, BillID = @dsBill.ID).</summary>
        private sealed class Frame
        {
            /// <summary>
            /// Every component below gets this control as Owner. The view's Filter and the tests'
            /// expressions refer to the sources by the Name given in Bind (dsBill, dsDetail), so a
            /// rename must change those strings too.
            /// </summary>
            public readonly UserControl Owner = new UserControl();
            public readonly GEPSSubModel Model = new GEPSSubModel();
            public readonly GEPSDataSource Bills = new GEPSDataSource();
            public readonly GEPSDataSource Details = new GEPSDataSource();
            public readonly GSPView Detail = new GSPView();
            /// <summary>
            /// The temporary tables AddTable returns; tests look records up here by ID and read
            /// field values straight from them.
            /// </summary>
            public IGSPTable BillTable, DetailTable;

            public Frame()
            {
                // The names "Bill" and "Detail" match the TableName of tblBill and tblDetail
                // below. DetailTable gets BillID for the master link and _SeqNo for the order
                // actions.
                BillTable = AddTable("Bill", "JE");
                DetailTable = AddTable("Detail", "BillID;_SeqNo");
                GSPDatabase LDatabase = new GSPDatabase { Name = "dbModule", Owner = Owner, Model = Model };
                GSPTable LBills = new GSPTable { Name = "tblBill", Owner = Owner, Database = LDatabase, TableName = "Bill" };
                GSPTable LDetails = new GSPTable { Name = "tblDetail", Owner = Owner, Database = LDatabase, TableName = "Detail" };
                Detail.Name = "vwDetail";
                Detail.Owner = Owner;
                Detail.Table = LDetails;
                // The detail rows are those whose BillID equals the current dsBill record's ID:
                // with bill 2 current, rows 21, 22 and 23.
                Detail.Filter = "BillID = @dsBill.ID";
                Bind(Bills, "dsBill", LBills);
                Bind(Details, "dsDetail", Detail);
                // Bill i gets ID i and JE i * 10, so bills 1 and 2 have 10 and 20. Its details get
                // IDs i * 10 + j, BillID i and _SeqNo j, so bill 1 owns 11, 12, 13 and bill 2 owns
                // 21, 22, 23.
                for (int i = 1; i <= 2; i++)
                {
                    Add(BillTable, i, "JE", i * 10);
                    for (int j = 1; j <= 3; j++)
                        Add(DetailTable, i * 10 + j, "BillID", i, "_SeqNo", j);
                }
                // Activation comes after every row is in. The first test then expects dsBill on
                // bill 1 and the detail source on that bill's three rows.
                Model.Active();
            }

            /// <summary>
            /// Adds one Normal field of type dtInteger per name in the semicolon list. The record
            /// ID is not one of them; Add sets it through IGSPRecord.ID instead.
            /// </summary>
            private IGSPTable AddTable(string AName, string AFields)
            {
                IGSPTable LTable = GSPEngine.Instance().CreateTempTable(AName, Model.ModelIntf, null);
                foreach (string LName in AFields.Split(';'))
                {
                    IGSPFieldSchema LField = LTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
                    LField.FieldName = LName;
                    LField.DataType = TGSPDataType.dtInteger;
                }
                return LTable;
            }

            /// <summary>
            /// Each source gets one view provider item, named "vpi" plus the source name, with an
            /// empty Filter. The item is inserted at index 0 and then owned by the ViewProviders
            /// collection.
            /// </summary>
            private void Bind(GEPSDataSource ASource, string AName, GSPViewProvider AProvider)
            {
                GSPViewProviderItem LItem = new GSPViewProviderItem { Name = "vpi" + AName, ViewProvider = AProvider, Filter = "" };
                ASource.Name = AName;
                ASource.Owner = Owner;
                ASource.ViewProviders.Insert(0, LItem);
                LItem.Owner = ASource.ViewProviders;
            }

            /// <summary>
            /// AValues alternates field name and value. An odd count makes AValues[i + 1] throw
            /// IndexOutOfRangeException, and a name that is not a string throws
            /// InvalidCastException. The record is appended only after its values are set.
            /// </summary>
            public static IGSPRecord Add(IGSPTable ATable, int AID, params object[] AValues)
            {
                IGSPRecord LRecord = ATable.NewRecord();
                LRecord.ID = AID;
                for (int i = 0; i < AValues.Length; i += 2)
                    LRecord.SetValue((string)AValues[i], AValues[i + 1]);
                ATable.Append(LRecord);
                return LRecord;
            }

            /// <summary>
            /// Returns the IDs of the rows the detail source shows now, in its row order; the
            /// assertions compare them as ordered lists.
            /// </summary>
            public List<int> DetailIDs()
            {
                return Details.RowNodes.ConvertAll(r => r.RecordIntf.ID);
            }
        }

        [Fact]
        public void DetailViewFollowsMasterRecord()
        {
            Frame LFrame = new Frame();
            Assert.Equal(1, LFrame.Bills.ID);
            Assert.Equal(new List<int> { 11, 12, 13 }, LFrame.DetailIDs());
            // Making bill 2 current refilters the detail view through @dsBill.ID, and the detail
            // source then stands on its first row, 21.
            LFrame.Bills.CurrentRecord = LFrame.BillTable.FindByID(2);
            Assert.Equal(new List<int> { 21, 22, 23 }, LFrame.DetailIDs());
            Assert.Equal(21, LFrame.Details.ID);
        }

        [Fact]
        public void ActionFollowsEnableExprAndRunsFromItsCommand()
        {
            Frame LFrame = new Frame();
            int LRuns = 0;
            // For bill 1 the first condition fails, because JE 10 is not above 10. For bill 2 (JE
            // 20) it holds, as long as dsDetail has a current row.
            GSPAction LAction = new GSPAction { Name = "acCheck", Owner = LFrame.Owner, EnableExpr = "@dsBill.JE > 10 and not IsNull(@dsDetail)" };
            LAction.Executing += (s, e) => LRuns++;
            ActionList LList = new ActionList { Name = "alModule", Owner = LFrame.Owner };
            C1Command LCommand = new C1Command();
            // The command is linked and the list activated before the first Enabled check. The
            // asserts after the switch to bill 2 show the command's Enabled following the
            // action's.
            LList.SetAction(LCommand, LAction);
            LList.Active();
            Assert.False(LCommand.Enabled);
            LFrame.Bills.CurrentRecord = LFrame.BillTable.FindByID(2);
            Assert.True(LAction.Enabled);
            Assert.True(LCommand.Enabled);
            // Clicking the command runs the action once, which is counted through its Executing
            // event.
            LCommand.PerformClick();
            Assert.Equal(1, LRuns);
        }

        [Fact]
        public void InsertActionPlacesRecordAndAppliesFieldValues()
        {
            Frame LFrame = new Frame();
            LFrame.Bills.CurrentRecord = LFrame.BillTable.FindByID(2);
            LFrame.Details.CurrentRecord = LFrame.DetailTable.FindByID(22);
            // This inserts before row 22, ordered by _SeqNo. The new record takes 22's number (2)
            // and 22 moves down to 3. Its BillID comes from the field value item, evaluated
            // against bill 2.
            GSPInsertAction LInsert = new GSPInsertAction { Name = "acNew", Owner = LFrame.Owner, DataSource = LFrame.Details, Kind = GSPInsertKind.Before, OrderFieldName = "_SeqNo" };
            LInsert.FieldValues.Add(new GSPFieldValueItem { FieldName = "BillID", FieldVal = "@dsBill.ID" });
            Assert.True(LInsert.Execute());
            IGSPRecord LNew = LFrame.Details.CurrentRecord;
            Assert.Equal(2, LNew.GetAsInteger("BillID"));
            Assert.Equal(2, LNew.GetAsInteger("_SeqNo"));
            Assert.Equal(3, LFrame.DetailTable.FindByID(22).GetAsInteger("_SeqNo"));
            Assert.Contains(LNew.ID, LFrame.DetailIDs());
        }

        [Fact]
        public void MoveDownSwapsOrderWithNextRecord()
        {
            Frame LFrame = new Frame();
            LFrame.Details.CurrentRecord = LFrame.DetailTable.FindByID(11);
            // Update recomputes Enabled. Row 11 (_SeqNo 1) can move down and swaps numbers with
            // 12; row 13 is the last of bill 1 and cannot move.
            GSPMoveDownAction LMove = new GSPMoveDownAction { Name = "acDown", Owner = LFrame.Owner, DataSource = LFrame.Details, OrderFieldName = "_SeqNo" };
            LMove.Update();
            Assert.True(LMove.Enabled);
            LMove.Execute();
            Assert.Equal(2, LFrame.DetailTable.FindByID(11).GetAsInteger("_SeqNo"));
            Assert.Equal(1, LFrame.DetailTable.FindByID(12).GetAsInteger("_SeqNo"));
            LFrame.Details.CurrentRecord = LFrame.DetailTable.FindByID(13);
            LMove.Update();
            Assert.False(LMove.Enabled);
        }

        /// <summary>
        /// Records the provider's PersistentValue and the parameter dictionary it is handed, and
        /// loads nothing into the model.
        /// </summary>
        private sealed class RecordingLoader : IGSPModelLoader
        {
            public string Name;
            public IDictionary<string, object> Params;

            public void Load(GSPModelProvider AProvider, IGSPModel AModel, IDictionary<string, object> AParams)
            {
                Name = AProvider.PersistentValue;
                Params = AParams;
            }
        }

        [Fact]
        public void SubModelLoadsWithParameterValuesOfItsOwner()
        {
            Frame LFrame = new Frame();
            LFrame.Bills.CurrentRecord = LFrame.BillTable.FindByID(2);
            GEPSSubModel LQuery = new GEPSSubModel { Name = "smQuery", Owner = LFrame.Owner, PersistentValue = "MODULE.X.Query" };
            // The parameter's Value is an expression. At activation it is read from dsBill's
            // current record, bill 2, so the loader sees 20.
            LQuery.Parameters.Add(new GSPDBParam { Code = "JE", Value = "@dsBill.JE", GEPDataType = GEPDataType.Integer });
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddIntegerListFilterParameter(LQuery, "IDs", new List<int> { 3, 4 });
            RecordingLoader LLoader = new RecordingLoader();
            // The loader is a static slot shared by every sub-model. The finally block empties it
            // even when Active throws.
            GSPModelProvider.Loader = LLoader;
            try
            {
                LQuery.Active();
            }
            finally
            {
                GSPModelProvider.Loader = null;
            }
            Assert.Equal("MODULE.X.Query", LLoader.Name);
            Assert.Equal(20, LLoader.Params["JE"]);
            Assert.Equal(new[] { 3, 4 }, LLoader.Params["IDs"]);
            Assert.True(LQuery.Actived);
        }
    }
}
