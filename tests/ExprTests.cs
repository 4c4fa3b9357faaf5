/*
 * Tests the GSP expression engine and its client-side SQL: operator precedence and null rules,
 * built-in functions, @-variables read through a context, navigation across foreign keys in tables
 * built in memory, and SELECT, UPDATE and DELETE run by ExecuteSQL. TestContext supplies the
 * current record, the model and the variables the engine asks for. AddTable and AddRow build
 * tables in a model from a compact field spec, and Column reads results back as text. The last
 * test scans every .cs file under the solution's src folder for string literals passed to known
 * expression and SQL members, and checks that each one parses.
 */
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
            /// <summary>
            /// Keys are whole dotted paths such as "dsData.LX" and are matched case-insensitively.
            /// A key that is not present yields null.
            /// </summary>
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
            // Division yields a float even for two integers: 5 / 2 is 2.5, not 2.
            Assert.Equal(2.5, Eval("5 / 2"));
            Assert.Equal(true, Eval("1 + 1 = 2 and not 2 > 3 or False"));
            // and on two integers gives an integer, not a boolean: 6 and 3 is 2, the bitwise
            // result.
            Assert.Equal(2, Eval("(6 and 3)"));
            Assert.Equal(true, Eval("Null = NULL"));
            Assert.Equal(false, Eval("Null <> null"));
            // Null compares false with a number, yet Null + 5 is 5. Only two nulls added together
            // give null.
            Assert.Equal(false, Eval("null > -1"));
            Assert.Equal(5, Eval("Null + 5"));
            Assert.Null(Eval("Null + NullFloat"));
            Assert.Equal(true, Eval("NullFloat is null and (1 is not null)"));
            // not Null is true, so Null counts as false in a boolean context.
            Assert.Equal(true, Eval("not Null"));
            // An empty expression evaluates as true.
            Assert.True(GSPExprEngine.EvaluateBool("", null));
            // Unbalanced parentheses raise GSPExprException rather than returning a value.
            Assert.Throws<GSPExprException>(() => Eval("(1 + 2"));
        }

        [Fact]
        public void FunctionsListsAndLike()
        {
            TestContext LContext = new TestContext();
            LContext.Variables["dsData.LX"] = 2;
            // IIF takes condition/value pairs and a final default. With LX = 2 the second pair
            // gives 'b'; in the next line no condition matches, so the default 'c' is returned.
            Assert.Equal("b", Eval("IIF(@dsData.LX = 1, 'a', @dsData.LX = 2, 'b', 'c')", LContext));
            Assert.Equal("c", Eval("IIF(@dsData.LX = 1, 'a', @dsData.LX = 3, 'b', 'c')", LContext));
            Assert.Equal(true, Eval("@dsData.LX in [1, 2]", LContext));
            Assert.Equal(true, Eval("@dsData.LX not in [1, 3]", LContext));
            // Pos finds 'JFD' in the upper-cased 'XJFD', and like matches 'NULLX' against 'null%'
            // without regard to case.
            Assert.Equal(true, Eval("(Pos('JFD', UpperCase('xjfd')) > 0) and ('NULLX' like 'null%')"));
            // fround(1.235, 2) is expected to give 1.24, rounding the half up.
            Assert.Equal(1.24, Eval("fround(1.235, 2)"));
            // 45001.75 - 45000.25 is 1.5, which Round takes to 2.
            Assert.Equal(2, Eval("Round(45001.75 - 45000.25)"));
            Assert.Equal(1, Eval("Min(3, 1, 2)"));
            Assert.Equal(4, Eval("IsNull(Null, 4)"));
            // AsFloat turns Null into 0.0.
            Assert.Equal(0.0, Eval("AsFloat(Null)"));
        }

        [Fact]
        public void ActionExpressionsReadDataSources()
        {
            TestContext LContext = new TestContext();
            LContext.Variables["dsModule.CanModify"] = true;
            LContext.Variables["CXWDFilterFrame.dsFilter.CXWD"] = 1;
            const string LEnable = "@dsModule.CanModify and (@dsBillList.ID <> Null)";
            // dsBillList.ID is not set yet, so comparing it with Null is false and the whole and
            // is false. Once ID is set to 12 below, the same expression is true.
            Assert.False(GSPExprEngine.EvaluateBool(LEnable, LContext));
            // IsNull on the unset data source is true, so not IsNull is false; the or passes only
            // through the CXWD value of 1.
            Assert.True(GSPExprEngine.EvaluateBool("not IsNull(@dsBillList) or (@CXWDFilterFrame.dsFilter.CXWD = 1)", LContext));
            LContext.Variables["dsBillList.ID"] = 12;
            Assert.True(GSPExprEngine.EvaluateBool(LEnable, LContext));
        }

        // ---- over tables built here; statements as the business code writes them ----

        private static IGSPTable AddTable(IGSPModel AModel, string AName, string AFields)
        {
            // Each field spec is Name:Type or Name:Type:Master. S, F and B map to string, float
            // and boolean, and any other letter maps to integer. A third part is written to
            // MasterTableName, which makes the field a link that ~Field navigation can follow.
            IGSPTable LTable = GSPEngine.Instance().CreateTempTable(AName, AModel, null);
            foreach (string LDef in AFields.Split(';'))
            {
                string[] LParts = LDef.Split(':');
                IGSPFieldSchema LField = LTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
                LField.FieldName = LParts[0];
                LField.DataType = LParts[1] == "S" ? TGSPDataType.dtString : LParts[1] == "F" ? TGSPDataType.dtFloat
                    : LParts[1] == "B" ? TGSPDataType.dtBoolean : TGSPDataType.dtInteger;
                if (LParts.Length > 2) ((IGSPForeignKeyFieldSchema)LField).MasterTableName = LParts[2];
            }
            return LTable;
        }

        private static IGSPRecord AddRow(IGSPTable ATable, int AID, params object[] AValues)
        {
            IGSPRecord LRecord = ATable.NewRecord();
            LRecord.ID = AID;
            // AValues alternates field name and value, so ("Name", "Branch", "JXLBPID", 1) sets
            // two fields.
            for (int i = 0; i < AValues.Length; i += 2) LRecord.SetValue((string)AValues[i], AValues[i + 1]);
            ATable.Append(LRecord);
            return LRecord;
        }

        /// <summary>Integer values of a column, "a;b;".</summary>
        private static string Column(IGSPTable ATable, string AField)
        {
            string LText = "";
            // Values are read with GetAsInteger, so a float result such as 30.0 prints as "30;".
            for (int i = 0; i < ATable.RecordCount; i++) LText += ATable.GetRecords(i).GetAsInteger(AField) + ";";
            return LText;
        }

        [Fact]
        public void FiltersRulesChainsAndTreesOverRecords()
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            // JXLB is a tree linked through its own JXLBPID: Root (1) > Branch (2) > Leaf (3). JX
            // rows 20 and 21 point at Leaf, and row 22 points at Root.
            IGSPTable LLB = AddTable(LModel, "JXLB", "Name:S;JXLBPID:I:JXLB");
            AddRow(LLB, 1, "Name", "Root");
            AddRow(LLB, 2, "Name", "Branch", "JXLBPID", 1);
            AddRow(LLB, 3, "Name", "Leaf", "JXLBPID", 2);
            IGSPTable LDJ = AddTable(LModel, "DJ", "JSDJZBZ:B;CBZJZBZ:B");
            AddRow(LDJ, 100, "JSDJZBZ", false, "CBZJZBZ", false);
            AddRow(LDJ, 101, "JSDJZBZ", true, "CBZJZBZ", false);
            IGSPTable LJX = AddTable(LModel, "JX", "JXLBID:I:JXLB;DJID:I:DJ;JE:F;LX:I");
            AddRow(LJX, 20, "JXLBID", 3, "DJID", 100, "JE", 30.0, "LX", 1);
            AddRow(LJX, 21, "JXLBID", 3, "DJID", 101, "JE", 70.0, "LX", 2);
            AddRow(LJX, 22, "JXLBID", 1, "DJID", 100, "JE", 5.0, "LX", 3);

            TestContext LContext = new TestContext { Model = LModel };
            LContext.Variables["dsLB.JXLBID"] = 2;
            // ~JXLBID.JXLBPID follows the JX row's JXLBID to its JXLB record and reads that
            // record's parent. Rows 20 and 21 sit on Leaf, whose parent is 2, and are expected to
            // pass through IsChildRecord. Row 22 sits on Root, which has no parent and a JXLBID of
            // 1, so neither part holds and the result is "20;21;".
            const string LFilter = "(JXLBID=@dsLB.JXLBID) or IsChildRecord(~JXLBID.JXLBPID, @dsLB.JXLBID)";
            string LMatched = "";
            foreach (IGSPRecord LRecord in new[] { LJX.FindByID(20), LJX.FindByID(21), LJX.FindByID(22) })
            {
                LContext.Record = LRecord;
                if (GSPExprEngine.EvaluateBool(LFilter, LContext)) LMatched += LRecord.ID + ";";
            }
            Assert.Equal("20;21;", LMatched);

            // A variable can hold a whole record: @dsBillList.~djid.JSDJZBZ goes from the JX row
            // through DJID to its DJ row, and the field name is written in lower case. Row 20
            // points at DJ 100, where both flags are false, so the rule holds. Row 21 points at DJ
            // 101, where JSDJZBZ is true, so the rule fails.
            const string LRule = "NOT @dsBillList.~djid.JSDJZBZ and NOT @dsBillList.~djid.CBZJZBZ and @dsModule.CanModuleModify";
            LContext.Variables["dsModule.CanModuleModify"] = true;
            LContext.Variables["dsBillList"] = LJX.FindByID(20);
            Assert.True(GSPExprEngine.EvaluateBool(LRule, LContext));
            LContext.Variables["dsBillList"] = LJX.FindByID(21);
            Assert.False(GSPExprEngine.EvaluateBool(LRule, LContext));

            LContext.Record = LJX.FindByID(20);
            // Two hops: JX 20 goes to Leaf (3), and Leaf goes to its parent Branch.
            Assert.Equal("Branch", Eval("~JXLBID.~JXLBPID.Name", LContext));
            // Field[condition].Max aggregates over the current record's table. LX 1 and 3 pick JE
            // 30 and 5, so the maximum is 30.
            Assert.Equal(30.0, Eval("JE[LX in [1, 3]].Max", LContext));
            // An empty condition takes every row: the maximum JE is 70, plus 1 gives 71.
            Assert.Equal(71, LJX.EvalExpr("JE[].Max + 1").AsInteger);
            LContext.Record = LLB.FindByID(3);
            // JX.JE[...] runs over another table, and ?ID passes in a field of the current record
            // (Leaf, 3). The JX rows with JXLBID 3 have JE 30 + 70 = 100.
            Assert.Equal(100.0, Eval("JX.JE[JXLBID = ?ID].Sum", LContext));
            // Both parts are evaluated against Branch (2), whose JXLBPID is 1; ?JXLBPID passes
            // that value into the condition over JXLB.ID.
            Assert.Equal(true, Eval("IsParentRecord(JXLBPID, 3) and ID in JXLB.ID[IsChildRecord(JXLBPID, ?JXLBPID)]", new TestContext { Record = LLB.FindByID(2) }));
        }

        private static IGSPModel CostModel()
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            // CL_LBHZ has two rows for CLID 1 / CZ 'a' and one for CLID 2 / CZ 'b'. CB_CBZ_DTMX
            // and CB_CBZ_MX agree for CBZDTMXID 10 but differ in JE for 11 (9 against 8).
            IGSPTable LHZ = AddTable(LModel, "CL_LBHZ", "CLID:I;CZ:S;BQCGSL:F;JE:F;LJCGSL:F");
            AddRow(LHZ, 1, "CLID", 1, "CZ", "a", "BQCGSL", 2.0, "JE", 10.0, "LJCGSL", 1.0);
            AddRow(LHZ, 2, "CLID", 1, "CZ", "a", "BQCGSL", 3.0, "JE", 20.0, "LJCGSL", 2.0);
            AddRow(LHZ, 3, "CLID", 2, "CZ", "b", "BQCGSL", 4.0, "JE", 40.0, "LJCGSL", 4.0);
            IGSPTable LDT = AddTable(LModel, "CB_CBZ_DTMX", "CBZDTMXID:I;BZSL:F;JE:F");
            AddRow(LDT, 10, "CBZDTMXID", 10, "BZSL", 5.0, "JE", 50.0);
            AddRow(LDT, 11, "CBZDTMXID", 11, "BZSL", 1.0, "JE", 9.0);
            IGSPTable LMX = AddTable(LModel, "CB_CBZ_MX", "CBZDTMXID:I;BZSL:F;JE:F");
            AddRow(LMX, 20, "CBZDTMXID", 10, "BZSL", 5.0, "JE", 50.0);
            AddRow(LMX, 21, "CBZDTMXID", 11, "BZSL", 1.0, "JE", 8.0);
            return LModel;
        }

        [Fact]
        public void SelectGroupByHavingUnionAllAndOrder()
        {
            IGSPModel LModel = CostModel();
            // Grouping by CLID and CZ folds rows 1 and 2 into BQCGSL 2 + 3 = 5 and JE 10 + 20 =
            // 30, while the CLID 2 group keeps 4 and 40. The aliased sums are what the result's
            // BQCGSL and JE columns hold.
            IGSPTable LResult = GSPExprEngine.ExecuteSQL(LModel, "select *, Sum(BQCGSL) as BQCGSL, Sum(JE) as JE from CL_LBHZ group by CLID, CZ", null);
            Assert.Equal("5;4;", Column(LResult, "BQCGSL"));
            Assert.Equal("30;40;", Column(LResult, "JE"));
            // Each CB_CBZ_DTMX row is compared with the CB_CBZ_MX rows of the same CBZDTMXID,
            // passed in as ?CBZDTMXID. Row 10 matches on both sides (5 and 50). Row 11 differs on
            // JE, 9 against 8, so only it survives the having, and the result record keeps the
            // source ID 11.
            LResult = GSPExprEngine.ExecuteSQL(LModel, "select CBZDTMXID, BZSL as TXSL, JE as TXJE, \r\n" +
                "CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL, CB_CBZ_MX.JE[CBZDTMXID=?CBZDTMXID].SUM as YTJE from CB_CBZ_DTMX " +
                "having (AsFloat(TXSL) <> AsFloat(YTSL)) or (AsFloat(TXJE) <> AsFloat(YTJE))", null);
            Assert.Equal("11;", Column(LResult, "CBZDTMXID"));
            Assert.Equal(11, LResult.GetRecords(0).ID);
            Assert.Equal("8;", Column(LResult, "YTJE"));
            // The :[...] suffix sets schema properties of the output field, checked below as
            // dtFloat. Group CLID 1 sums to 30 and fails JE > 35, while CLID 2 gives 40. The union
            // adds the 'a' rows with JE 10 and 20, and order by desc yields 40;20;10.
            LResult = GSPExprEngine.ExecuteSQL(LModel, "select CLID, Sum(JE) as JE:[DataType=8;Precision=2;DigitType=JE] from CL_LBHZ group by CLID having JE > 35 " +
                "union all select CLID, JE from (select * from CL_LBHZ where CZ = 'a') name a order by JE desc", null);
            Assert.Equal("40;20;10;", Column(LResult, "JE"));
            Assert.Equal(TGSPDataType.dtFloat, LResult.TableSchema.FindFieldSchema("JE").DataType);
        }

        [Fact]
        public void UpdateAndDeleteSeeTheTableBeforeTheStatement()
        {
            IGSPModel LModel = CostModel();
            // Two statements separated by ';' return null rather than a table. The update sets
            // each row's LJCGSL to the sum over its CLID: the CLID 1 rows get 1 + 2 = 3 and the
            // CLID 2 row gets 4. The delete then removes the 'b' row, which leaves 3;3. The table
            // is found here by its lower-case name.
            Assert.Null(GSPExprEngine.ExecuteSQL(LModel, "update CL_LBHZ set LJCGSL = CL_LBHZ.LJCGSL[(CLID=?CLID)].sum ; delete from CL_LBHZ where CZ = 'b'", null));
            Assert.Equal("3;3;", Column(LModel.TableByName("cl_lbhz"), "LJCGSL"));
        }

        // ---- every expression and statement the business code writes parses ----

        private static readonly Regex FCall = new Regex(
            @"\b(?:(EnableExpr|VisibleExpr|ReadonlyExpr|RecordCondition|FieldCondition|Filter|FieldVal)\s*=\s*" +
            @"|(EvalExpr|LocateEx|CreateRecordList|CreateView|CreateStaticView|BatchRemoveRecord|ExecuteSQL|AppendFrom)\s*\(\s*" +
            @"|(SetExpression)\s*\([^,()]*,\s*)");
        /// <summary>
        /// Matches exactly one C# string literal starting at the given position (\G). It accepts
        /// either a verbatim @"..." with doubled quotes or a regular "..." with backslash escapes.
        /// Group 1 is the literal with its quotes.
        /// </summary>
        private static readonly Regex FLiteral = new Regex(@"\G\s*(@""(?:[^""]|"""")*""|""(?:[^""\\]|\\.)*"")");

        private static string Unquote(string ALiteral)
        {
            // For a verbatim literal, drop the @ and both quotes and undouble the inner quotes.
            // For a regular literal, strip the quotes and resolve backslash escapes with
            // Regex.Unescape.
            if (ALiteral.StartsWith("@")) return ALiteral.Substring(2, ALiteral.Length - 3).Replace("\"\"", "\"");
            return Regex.Unescape(ALiteral.Substring(1, ALiteral.Length - 2));
        }

        /// <summary>The whole string when the argument is only literals joined by '+' (optionally in string.Format or a const).</summary>
        private static string ReadLiteral(string AText, int APos)
        {
            // An optional string.Format( prefix is skipped, so that the format string itself is
            // read; the caller replaces its {n} holes.
            Match LFormat = new Regex(@"\G\s*[sS]tring\.Format\(\s*").Match(AText, APos);
            if (LFormat.Success) APos = LFormat.Index + LFormat.Length;
            // A lone identifier followed by ',' or ')' is taken as a constant. Reading restarts at
            // the first "Name = " followed by a quote anywhere in the same file, and returns null
            // if there is no such assignment. The word null is excluded, so a null argument falls
            // through and yields null.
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
                // Reads a chain such as "a" + "b". A '+' counts only when a quote follows it, so
                // "a" + x stops after "a".
                Match LMatch = FLiteral.Match(AText, APos);
                if (!LMatch.Success) return null;
                LResult.Append(Unquote(LMatch.Groups[1].Value));
                APos = LMatch.Index + LMatch.Length;
                Match LPlus = new Regex(@"\G\s*\+\s*(?=@?"")").Match(AText, APos);
                if (!LPlus.Success) break;
                APos = LPlus.Index + LPlus.Length;
            }
            // The chain must end the argument or statement with ',', ')' or ';'. Anything else,
            // such as a method called on the string, gives null, and the caller skips that
            // argument.
            Match LEnd = new Regex(@"\G\s*[,);]").Match(AText, APos);
            return LEnd.Success ? LResult.ToString() : null;
        }

        private static string SourceFolder()
        {
            // Walks up from the test binaries' folder until a folder holds GEPS.sln and returns
            // its src subfolder. Returns null if the root is passed without finding it.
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
                    // FCall's alternatives capture the member in group 1 (property assignments),
                    // group 2 (method calls) or group 3 (SetExpression, after its first argument).
                    // Only one group is non-empty, so joining the three gives the name.
                    string LMember = LMatch.Groups[1].Value + LMatch.Groups[2].Value + LMatch.Groups[3].Value;
                    string LExpr = ReadLiteral(LText, LMatch.Index + LMatch.Length);
                    // Arguments that could not be read as literals are skipped, as are Filter
                    // values containing '|'.
                    if (string.IsNullOrWhiteSpace(LExpr) || (LMember == "Filter" && LExpr.Contains("|"))) continue;
                    // ExecuteSQL text is always parsed as SQL. AppendFrom text is parsed as SQL
                    // only when it starts with select; other AppendFrom arguments are skipped.
                    bool LSQL = LMember == "ExecuteSQL" || (LMember == "AppendFrom" && LExpr.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase));
                    if (LMember == "AppendFrom" && !LSQL) continue;
                    // values spliced by string.Format become a name that fits every position ("in {1}" splices a list)
                    LExpr = Regex.Replace(Regex.Replace(LExpr, @"\bin\s+\{\d+\}(?!\.)", "in [X0]"), @"\{\d+\}", "X0");
                    LCount++;
                    try
                    {
                        // Parse and ParseSQL only parse, with no model or context. So the X0 names
                        // put in place of the holes only need to be valid syntax.
                        if (LSQL) GSPExprEngine.ParseSQL(LExpr);
                        else GSPExprEngine.Parse(LExpr);
                    }
                    catch (GSPExprException e)
                    {
                        LFailures.Add(Path.GetFileName(LFile) + " " + LMember + ": " + e.Message);
                    }
                }
            }
            // Guards the scan itself: if FCall or ReadLiteral stopped finding expressions, the
            // failure list would also be empty. So finding 1000 or fewer expressions fails the
            // test.
            Assert.True(LCount > 1000, "expressions found: " + LCount);
            Assert.True(LFailures.Count == 0, string.Join(Environment.NewLine, LFailures));
        }
    }
}
