using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Expression language and client-side SQL (framework/GSP/Core/Expr).</summary>
    public class ExprTests
    {
        private sealed class TestContext : IGSPExprContext
        {
            public IGSPRecord Record { get; set; }
            public IGSPRecord OuterRecord { get; set; }
            public IGSPModel Model { get; set; }
            public Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            public object GetVariable(string AName)
            {
                object LValue;
                return Variables.TryGetValue(AName, out LValue) ? LValue : null;
            }
        }

        private static object Eval(string AExpr, IGSPExprContext AContext = null)
        {
            return GSPExprEngine.Evaluate(AExpr, AContext);
        }

        [Fact]
        public void PrecedenceAndNullRules()
        {
            Assert.Equal(7, Eval("1 + 2 * 3"));
            Assert.Equal(2.5, Eval("5 / 2"));
            Assert.Equal(true, Eval("1 + 1 = 2 and not 2 > 3 or False"));
            Assert.Equal(2, Eval("(6 and 3)"));
            Assert.Equal(true, Eval("Null = NULL"));
            Assert.Equal(false, Eval("Null <> null"));
            Assert.Equal(false, Eval("null > -1"));
            Assert.Equal(5, Eval("Null + 5"));
            Assert.Null(Eval("Null + NullFloat"));
            Assert.Equal(true, Eval("NullFloat is null and (1 is not null)"));
            Assert.Equal(true, Eval("not Null"));
            Assert.True(GSPExprEngine.EvaluateBool("", null));
            Assert.Throws<GSPExprException>(() => Eval("(1 + 2"));
        }

        [Fact]
        public void FunctionsListsAndLike()
        {
            TestContext LContext = new TestContext();
            LContext.Variables["dsData.LX"] = 2;
            Assert.Equal("b", Eval("IIF(@dsData.LX = 1, 'a', @dsData.LX = 2, 'b', 'c')", LContext));
            Assert.Equal("c", Eval("IIF(@dsData.LX = 1, 'a', @dsData.LX = 3, 'b', 'c')", LContext));
            Assert.Equal(true, Eval("@dsData.LX in [1, 2]", LContext));
            Assert.Equal(false, Eval("@dsData.LX not in [1, 3]", LContext) is bool b && !b ? (object)true : false);
            Assert.Equal(true, Eval("(Pos('JFD', UpperCase('xjfd')) > 0) and ('NULLX' like 'null%')"));
            Assert.Equal(1.24, Eval("fround(1.235, 2)"));
            Assert.Equal(1, Eval("Min(3, 1, 2)"));
            Assert.Equal(4, Eval("IsNull(Null, 4)"));
            Assert.Equal(0.0, Eval("AsFloat(Null)"));
        }

        [Fact]
        public void ActionExpressionsReadDataSources()
        {
            TestContext LContext = new TestContext();
            LContext.Variables["dsModule.CanModify"] = true;
            LContext.Variables["CXWDFilterFrame.dsFilter.CXWD"] = 1;
            const string LEnable = "@dsModule.CanModify and (@dsBillList.ID <> Null)";
            Assert.False(GSPExprEngine.EvaluateBool(LEnable, LContext));
            Assert.True(GSPExprEngine.EvaluateBool("not IsNull(@dsBillList) or (@CXWDFilterFrame.dsFilter.CXWD = 1)", LContext));
            LContext.Variables["dsBillList.ID"] = 12;
            Assert.True(GSPExprEngine.EvaluateBool(LEnable, LContext));
        }

        // ---- over tables: Org (tree by OrgPID) <- HT (OrgID) <- MX (HTID) ----

        private static IGSPTable AddTable(IGSPModel AModel, string AName, string AFields)
        {
            IGSPTable LTable = GSPEngine.Instance().CreateTempTable(AName, AModel, null);
            foreach (string LDef in AFields.Split(';'))
            {
                string[] LParts = LDef.Split(':');
                IGSPFieldSchema LField = LTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
                LField.FieldName = LParts[0];
                LField.DataType = LParts[1] == "S" ? TGSPDataType.dtString : LParts[1] == "F" ? TGSPDataType.dtFloat : TGSPDataType.dtInteger;
                if (LParts.Length > 2) ((IGSPForeignKeyFieldSchema)LField).MasterTableName = LParts[2];
            }
            return LTable;
        }

        private static IGSPRecord AddRow(IGSPTable ATable, int AID, params object[] AValues)
        {
            IGSPRecord LRecord = ATable.NewRecord();
            LRecord.ID = AID;
            for (int i = 0; i < AValues.Length; i += 2) LRecord.SetValue((string)AValues[i], AValues[i + 1]);
            ATable.Append(LRecord);
            return LRecord;
        }

        private static IGSPModel Sample()
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            IGSPTable LOrg = AddTable(LModel, "Org", "Name:S;OrgPID:I:Org");
            AddRow(LOrg, 1, "Name", "Root");
            AddRow(LOrg, 2, "Name", "Branch", "OrgPID", 1);
            AddRow(LOrg, 3, "Name", "Site", "OrgPID", 2);
            IGSPTable LHT = AddTable(LModel, "HT", "OrgID:I:Org;JE:F");
            AddRow(LHT, 10, "OrgID", 3, "JE", 100.0);
            AddRow(LHT, 11, "OrgID", 2, "JE", 50.0);
            IGSPTable LMX = AddTable(LModel, "MX", "HTID:I:HT;JE:F");
            AddRow(LMX, 20, "HTID", 10, "JE", 30.0);
            AddRow(LMX, 21, "HTID", 10, "JE", 70.0);
            AddRow(LMX, 22, "HTID", 11, "JE", 5.0);
            return LModel;
        }

        [Fact]
        public void ForeignKeyChainsOuterAggregatesAndTrees()
        {
            IGSPModel LModel = Sample();
            IGSPRecord LMX = LModel.TableByName("mx").FindByID(20), LHT = LModel.TableByName("HT").FindByID(10);
            Assert.Equal("Branch", Eval("~HTID.~OrgID.~OrgPID.Name", new TestContext { Record = LMX, Model = LModel }));
            TestContext LContext = new TestContext { Record = LHT, Model = LModel };
            Assert.Equal(100.0, Eval("MX.JE[HTID = ?ID].Sum", LContext));
            Assert.Equal(true, Eval("IIF(MX.JE[(HTID = ?ID) and (JE > 50)].Count = 1, ~OrgID.OrgPID in [2], False)", LContext));
            Assert.Equal(true, Eval("IsChildRecord(~OrgID.OrgPID, 1) and not IsParentRecord(~OrgID.OrgPID, 1)", LContext));
            Assert.Equal(true, Eval("OrgID in Org.ID[IsParentRecord(OrgPID, ?OrgID) or (Name = 'Site')]", LContext));
            Assert.Equal(30.0, Eval("JE[HTID = 10].Min", new TestContext { Record = LMX }));
        }

        [Fact]
        public void SelectGroupByHavingUnionAll()
        {
            IGSPModel LModel = Sample();
            IGSPTable LResult = GSPExprEngine.ExecuteSQL(LModel,
                "select HTID, ~HTID.OrgID, sum(JE) as JE, count(JE) as N from MX group by HTID having N > 1 " +
                "union all select ID as HTID, OrgID, JE:[DataType=8;Precision=2], 0 as N from (select * from HT where JE < 60) name a", null);
            Assert.Equal(2, LResult.RecordCount);
            Assert.Equal(10, LResult.GetRecords(0).GetAsInteger("HTID"));
            Assert.Equal(3, LResult.GetRecords(0).GetAsInteger("OrgID"));
            Assert.Equal(100.0, LResult.GetRecords(0).GetAsFloat("JE"));
            Assert.Equal(2, LResult.GetRecords(0).GetAsInteger("N"));
            Assert.Equal(11, LResult.GetRecords(1).GetAsInteger("HTID"));
            Assert.Equal(TGSPDataType.dtFloat, LResult.TableSchema.FindFieldSchema("JE").DataType);
            LResult = GSPExprEngine.ExecuteSQL(LModel, "select distinct HTID from MX order by HTID desc", null);
            Assert.Equal(2, LResult.RecordCount);
            Assert.Equal(11, LResult.GetRecords(0).GetAsInteger("HTID"));
        }

        [Fact]
        public void UpdateWithWhereSeesTheTableBeforeTheStatement()
        {
            IGSPModel LModel = Sample();
            Assert.Null(GSPExprEngine.ExecuteSQL(LModel, "update MX set JE = MX.JE[HTID = ?HTID].Sum where HTID = 10; delete from MX where JE < 10", null));
            IGSPTable LMX = LModel.TableByName("MX");
            Assert.Equal(2, LMX.RecordCount);
            Assert.Equal(100.0, LMX.FindByID(20).GetAsFloat("JE"));
            Assert.Equal(100.0, LMX.FindByID(21).GetAsFloat("JE"));
        }

        // ---- every expression and statement the business code writes parses ----

        private static readonly Regex FCall = new Regex(
            @"\b(?:(EnableExpr|VisibleExpr|ReadonlyExpr|RecordCondition|FieldCondition|Filter|FieldVal)\s*=\s*" +
            @"|(EvalExpr|LocateEx|CreateRecordList|CreateView|CreateStaticView|BatchRemoveRecord|ExecuteSQL|AppendFrom)\s*\(\s*" +
            @"|(SetExpression)\s*\([^,()]*,\s*)");
        private static readonly Regex FLiteral = new Regex(@"\G\s*(@""(?:[^""]|"""")*""|""(?:[^""\\]|\\.)*"")");

        private static string Unquote(string ALiteral)
        {
            if (ALiteral.StartsWith("@")) return ALiteral.Substring(2, ALiteral.Length - 3).Replace("\"\"", "\"");
            return Regex.Unescape(ALiteral.Substring(1, ALiteral.Length - 2));
        }

        /// <summary>The whole string when the argument is only literals joined by '+' (optionally in string.Format or a const).</summary>
        private static string ReadLiteral(string AText, int APos)
        {
            Match LFormat = new Regex(@"\G\s*[sS]tring\.Format\(\s*").Match(AText, APos);
            if (LFormat.Success) APos = LFormat.Index + LFormat.Length;
            Match LConst = new Regex(@"\G\s*([A-Za-z_]\w*)\s*[,)]").Match(AText, APos);
            if (LConst.Success && LConst.Groups[1].Value != "null")
            {
                Match LDef = new Regex(@"\b" + LConst.Groups[1].Value + @"\s*=\s*(?=@?"")").Match(AText);
                if (!LDef.Success) return null;
                APos = LDef.Index + LDef.Length;
            }
            StringBuilder LResult = new StringBuilder();
            while (true)
            {
                Match LMatch = FLiteral.Match(AText, APos);
                if (!LMatch.Success) return null;
                LResult.Append(Unquote(LMatch.Groups[1].Value));
                APos = LMatch.Index + LMatch.Length;
                Match LPlus = new Regex(@"\G\s*\+\s*(?=@?"")").Match(AText, APos);
                if (!LPlus.Success) break;
                APos = LPlus.Index + LPlus.Length;
            }
            Match LEnd = new Regex(@"\G\s*[,);]").Match(AText, APos);
            return LEnd.Success ? LResult.ToString() : null;
        }

        private static string SourceFolder()
        {
            string LDir = AppDomain.CurrentDomain.BaseDirectory;
            while (LDir != null && !File.Exists(Path.Combine(LDir, "GEPS.sln"))) LDir = Path.GetDirectoryName(LDir);
            return LDir == null ? null : Path.Combine(LDir, "src");
        }

        [Fact]
        public void EveryExpressionInSourceParses()
        {
            string LSource = SourceFolder();
            Assert.True(LSource != null && Directory.Exists(LSource), "src folder not found");
            List<string> LFailures = new List<string>();
            int LCount = 0;
            foreach (string LFile in Directory.GetFiles(LSource, "*.cs", SearchOption.AllDirectories))
            {
                string LText = File.ReadAllText(LFile);
                foreach (Match LMatch in FCall.Matches(LText))
                {
                    string LMember = LMatch.Groups[1].Value + LMatch.Groups[2].Value + LMatch.Groups[3].Value;
                    string LExpr = ReadLiteral(LText, LMatch.Index + LMatch.Length);
                    if (string.IsNullOrWhiteSpace(LExpr) || (LMember == "Filter" && LExpr.Contains("|"))) continue;
                    bool LSQL = LMember == "ExecuteSQL" || (LMember == "AppendFrom" && LExpr.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase));
                    if (LMember == "AppendFrom" && !LSQL) continue;
                    // values spliced by string.Format become a name that fits every position ("in {1}" splices a list)
                    LExpr = Regex.Replace(Regex.Replace(LExpr, @"\bin\s+\{\d+\}(?!\.)", "in [X0]"), @"\{\d+\}", "X0");
                    LCount++;
                    try
                    {
                        if (LSQL) GSPExprEngine.ParseSQL(LExpr);
                        else GSPExprEngine.Parse(LExpr);
                    }
                    catch (GSPExprException e)
                    {
                        LFailures.Add(Path.GetFileName(LFile) + " " + LMember + ": " + e.Message);
                    }
                }
            }
            Assert.True(LCount > 1000, "expressions found: " + LCount);
            Assert.True(LFailures.Count == 0, string.Join(Environment.NewLine, LFailures));
        }
    }
}
