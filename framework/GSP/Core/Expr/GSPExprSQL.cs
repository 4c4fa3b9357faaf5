/*
 * Runs a small SQL dialect over in-memory tables by walking a parsed statement tree against a
 * GSPExprEnv. A query runs each select part and merges their row sets into one by column name. A
 * select filters the source records with Where, expands '*', groups, evaluates its items once per
 * group, then applies Having, Distinct and the order. Update and delete first collect the matching
 * records and only then write or delete. Row sets carry per-row source IDs, the source table and
 * the Own flag, and Execute hands them to GSPExprData.CreateResult.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Braletor.GSP.Core
{
    internal abstract class GSPSqlStatement
    {
        /// <summary>Runs the statement; a select gives its result table, update/delete give null.</summary>
        public abstract IGSPTable Execute(GSPExprEnv AEnv);
    }

    internal sealed class GSPSqlItem
    {
        /// <summary>null for '*'</summary>
        public GSPExprNode Expr;
        public string Alias;
        /// <summary>Field annotations such as DataType=8, Precision=2, DigitType=JE, IsIndexField=True.</summary>
        public Dictionary<string, string> Props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>Column of a select result.</summary>
    internal sealed class GSPSqlColumn
    {
        public string Name;
        public TGSPExprType Type;
        public Dictionary<string, string> Props;
    }

    /// <summary>Rows a select produced, before they become a table.</summary>
    internal sealed class GSPSqlRowSet
    {
        public List<GSPSqlColumn> Columns = new List<GSPSqlColumn>();
        public List<object[]> Rows = new List<object[]>();
        /// <summary>Per row the ID of the one source record it came from (0 for groups and unions): the result record keeps it.</summary>
        public List<int> IDs = new List<int>();
        /// <summary>The one table the rows were selected from (null for unions and subqueries): the result takes its name.</summary>
        public IGSPTable Source;
        /// <summary>True when the select took only the ID of its rows ("select ID from T where ..."): the result holds
        /// the table's own records, so marks set on them are the table's.</summary>
        public bool Own;

        /// <summary>
        /// Column names are matched case-insensitively; gives the first match or -1.
        /// </summary>
        public int IndexOf(string AName)
        {
            return Columns.FindIndex(c => string.Equals(c.Name, AName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>select ... [union all select ...]</summary>
    internal sealed class GSPSqlQuery : GSPSqlStatement
    {
        public List<GSPSqlSelect> Parts = new List<GSPSqlSelect>();

        /// <summary>
        /// The first part's row set becomes the result, and later parts are appended into it.
        /// Example: part 1 has columns (A,B) and part 2 has (B,C), so LMap is [1,2] and C is added
        /// as column 2.
        /// </summary>
        public GSPSqlRowSet Run(GSPExprEnv AEnv)
        {
            GSPSqlRowSet LResult = null;
            foreach (GSPSqlSelect LPart in Parts)
            {
                GSPSqlRowSet LRows = LPart.Run(AEnv);
                if (LResult == null) { LResult = LRows; continue; }
                // union all matches columns by name; new names become new columns
                int[] LMap = new int[LRows.Columns.Count];
                for (int i = 0; i < LMap.Length; i++)
                {
                    LMap[i] = LResult.IndexOf(LRows.Columns[i].Name);
                    // A name not seen yet is appended as a new column; a column whose type is
                    // still Unknown takes the type of the first later part that knows it.
                    if (LMap[i] < 0)
                    {
                        LResult.Columns.Add(LRows.Columns[i]);
                        LMap[i] = LResult.Columns.Count - 1;
                    }
                    else if (LResult.Columns[LMap[i]].Type == TGSPExprType.Unknown)
                        LResult.Columns[LMap[i]].Type = LRows.Columns[i].Type;
                }
                foreach (object[] LRow in LRows.Rows)
                {
                    // Rows are sized to the column count so far, so rows of earlier parts can be
                    // shorter than the final width.
                    object[] LNew = new object[LResult.Columns.Count];
                    for (int i = 0; i < LMap.Length; i++) LNew[LMap[i]] = LRow[i];
                    LResult.Rows.Add(LNew);
                }
                // the same record may come from two parts: rows of a union get new IDs
                LResult.IDs.Clear();
                // After any union the rows no longer map to one table's records, so the result has
                // no source table and is never Own.
                LResult.Source = null;
                LResult.Own = false;
            }
            // Pads short rows to the final width, leaving the missing cells null; in the A,B / B,C
            // example, part 1 rows get a null C.
            for (int r = 0; r < LResult.Rows.Count; r++)
                if (LResult.Rows[r].Length < LResult.Columns.Count)
                {
                    object[] LNew = new object[LResult.Columns.Count];
                    LResult.Rows[r].CopyTo(LNew, 0);
                    LResult.Rows[r] = LNew;
                }
            return LResult;
        }

        public override IGSPTable Execute(GSPExprEnv AEnv)
        {
            return GSPExprData.CreateResult(AEnv.Model, Run(AEnv));
        }
    }

    /// <summary>
    /// One select; when Source (a subquery) is set it is used instead of the table named by Table.
    /// </summary>
    internal sealed class GSPSqlSelect
    {
        public bool Distinct;
        public List<GSPSqlItem> Items = new List<GSPSqlItem>();
        public string Table;
        public GSPSqlQuery Source;
        public GSPExprNode Where;
        public List<GSPExprNode> GroupBy = new List<GSPExprNode>();
        public GSPExprNode Having;
        public List<GSPExprNode> OrderBy = new List<GSPExprNode>();
        public List<bool> Descending = new List<bool>();

        /// <summary>
        /// One output row before ordering; it keeps its record and group so OrderBy can be
        /// evaluated in the same environment as the items.
        /// </summary>
        private sealed class Out
        {
            public object[] Values;
            public IGSPRecord Source;
            public List<IGSPRecord> Group;
        }

        public GSPSqlRowSet Run(GSPExprEnv AEnv)
        {
            // source rows
            IGSPTable LTable;
            // A subquery's row set becomes a table through CreateResult; otherwise the table is
            // looked up by name and must exist.
            if (Source != null)
                LTable = GSPExprData.CreateResult(AEnv.Model, Source.Run(AEnv));
            else
            {
                LTable = GSPExprData.FindTable(AEnv, Table);
                if (LTable == null) throw new GSPExprException("Table not found: " + Table);
            }
            // The caller's current record (or its own outer record) becomes Outer, so a subquery
            // can reach the enclosing row; the model falls back to the table's.
            GSPExprEnv LBase = new GSPExprEnv { Context = AEnv.Context, Outer = AEnv.Record ?? AEnv.Outer, Model = AEnv.Model ?? LTable.Model, Table = LTable, Sql = true };
            List<IGSPRecord> LRows = new List<IGSPRecord>();
            // Where is evaluated once per record, and kept records stay in table order.
            foreach (IGSPRecord LRecord in GSPExprData.Records(LTable))
                if (Where == null || GSPExprValues.Truth(Where.Eval(LBase.WithRecord(LRecord))))
                    LRows.Add(LRecord);

            // columns: '*' takes every field of the source table
            GSPSqlRowSet LResult = new GSPSqlRowSet();
            List<GSPSqlItem> LItems = new List<GSPSqlItem>();
            // Used only to infer column types; when no row matched it is null and TypeOf gets an
            // environment without a record.
            IGSPRecord LSample = LRows.Count > 0 ? LRows[0] : null;
            // A '*' item expands in place into one path per field of the source table, aliased by
            // the field name.
            foreach (GSPSqlItem LItem in Items)
            {
                if (LItem.Expr != null) { LItems.Add(LItem); continue; }
                foreach (string LField in GSPExprData.FieldNames(LTable))
                    LItems.Add(new GSPSqlItem { Expr = new GSPExprPath { Segments = new[] { LField } }, Alias = LField });
            }
            // Items sharing an alias share one column: the later item's definition replaces it,
            // and because LSlots maps both items to that slot, the later value wins. For example,
            // "select A, B as A" gives one column A holding B.
            foreach (GSPSqlItem LItem in LItems)
            {
                int LIndex = LResult.IndexOf(LItem.Alias);
                GSPSqlColumn LColumn = new GSPSqlColumn { Name = LItem.Alias, Props = LItem.Props, Type = TypeOf(LItem, LBase.WithRecord(LSample)) };
                if (LIndex >= 0) LResult.Columns[LIndex] = LColumn;
                else LResult.Columns.Add(LColumn);
            }
            int[] LSlots = new int[LItems.Count];
            for (int i = 0; i < LItems.Count; i++) LSlots[i] = LResult.IndexOf(LItems[i].Alias);

            // groups: one per distinct group key; aggregates without group by make one group
            bool LGrouped = GroupBy.Count > 0 || LItems.Exists(i => i.Expr.HasAggregate);
            // Set only when selecting from a named table.
            if (Source == null) LResult.Source = LTable;
            GSPExprPath LIDPath = LItems.Count == 1 ? LItems[0].Expr as GSPExprPath : null;
            // True only for exactly one item that is the plain path ID aliased ID, from a named
            // table, with no grouping and no distinct.
            LResult.Own = Source == null && !LGrouped && !Distinct && LIDPath != null && !LIDPath.Outer && LIDPath.Segments.Length == 1
                && string.Equals(LIDPath.Segments[0], "ID", StringComparison.OrdinalIgnoreCase) && string.Equals(LItems[0].Alias, "ID", StringComparison.OrdinalIgnoreCase);
            // Without grouping each record is its own group. Aggregates without group by put all
            // rows into one group, even zero rows, so "select count(*)" over no matches still
            // yields one row.
            List<List<IGSPRecord>> LGroups = new List<List<IGSPRecord>>();
            if (!LGrouped)
                foreach (IGSPRecord LRecord in LRows) LGroups.Add(new List<IGSPRecord> { LRecord });
            else if (GroupBy.Count == 0)
                LGroups.Add(LRows);
            else
            {
                Dictionary<string, List<IGSPRecord>> LByKey = new Dictionary<string, List<IGSPRecord>>();
                foreach (IGSPRecord LRecord in LRows)
                {
                    StringBuilder LKey = new StringBuilder();
                    foreach (GSPExprNode LNode in GroupBy)
                        LKey.Append(Key(GroupValue(LNode, LItems, LBase.WithRecord(LRecord)))).Append('\u0001');
                    List<IGSPRecord> LGroup;
                    if (!LByKey.TryGetValue(LKey.ToString(), out LGroup))
                    {
                        LByKey.Add(LKey.ToString(), LGroup = new List<IGSPRecord>());
                        LGroups.Add(LGroup);
                    }
                    LGroup.Add(LRecord);
                }
            }

            List<Out> LOut = new List<Out>();
            HashSet<string> LSeen = new HashSet<string>();
            foreach (List<IGSPRecord> LGroup in LGroups)
            {
                // The group's first record (null for an empty group) serves as the current record
                // for non-aggregate items.
                GSPExprEnv LEnv = LBase.WithRecord(LGroup.Count > 0 ? LGroup[0] : null);
                if (LGrouped) LEnv.Group = LGroup;
                object[] LValues = new object[LResult.Columns.Count];
                for (int i = 0; i < LItems.Count; i++) LValues[LSlots[i]] = LItems[i].Expr.Eval(LEnv);
                // Aliases are built after all items, so Having and OrderBy can name output
                // columns.
                LEnv.Aliases = Aliases(LResult, LValues);
                // Having runs before Distinct, so rows it rejects never claim a distinct key.
                if (Having != null && !GSPExprValues.Truth(Having.Eval(LEnv))) continue;
                // The first row with a given key over all values is kept; later duplicates are
                // dropped.
                if (Distinct)
                {
                    StringBuilder LKey = new StringBuilder();
                    foreach (object LValue in LValues) LKey.Append(Key(LValue)).Append('\u0001');
                    if (!LSeen.Add(LKey.ToString())) continue;
                }
                LOut.Add(new Out { Values = LValues, Source = LEnv.Record, Group = LEnv.Group });
            }

            if (OrderBy.Count > 0)
            {
                // Order keys are evaluated once per row, using the row's record, group and
                // aliases.
                List<object[]> LKeys = new List<object[]>();
                foreach (Out LRow in LOut)
                {
                    GSPExprEnv LEnv = LBase.WithRecord(LRow.Source);
                    LEnv.Group = LRow.Group;
                    LEnv.Aliases = Aliases(LResult, LRow.Values);
                    LKeys.Add(OrderBy.ConvertAll(n => n.Eval(LEnv)).ToArray());
                }
                int[] LOrder = new int[LOut.Count];
                for (int i = 0; i < LOrder.Length; i++) LOrder[i] = i;
                // Nulls sort first ascending and last descending; values Compare can't order count
                // as equal. Ties fall back to the original index, so equal rows keep their order.
                Array.Sort(LOrder, (a, b) =>
                {
                    for (int k = 0; k < OrderBy.Count; k++)
                    {
                        object x = LKeys[a][k], y = LKeys[b][k];
                        int c = x == null ? (y == null ? 0 : -1) : y == null ? 1 : GSPExprValues.Compare(x, y) ?? 0;
                        if (c != 0) return Descending[k] ? -c : c;
                    }
                    return a.CompareTo(b);
                });
                foreach (int i in LOrder) LResult.Rows.Add(LOut[i].Values);
                // IDs are only filled for ungrouped rows, one per row from its source record, in
                // the same order as Rows.
                if (!LGrouped) foreach (int i in LOrder) LResult.IDs.Add(LOut[i].Source.ID);
            }
            else
            {
                foreach (Out LRow in LOut) LResult.Rows.Add(LRow.Values);
                if (!LGrouped) foreach (Out LRow in LOut) LResult.IDs.Add(LRow.Source.ID);
            }
            return LResult;
        }

        /// <summary>
        /// Maps each column name to that row's value, case-insensitively.
        /// </summary>
        private static Dictionary<string, object> Aliases(GSPSqlRowSet ARows, object[] AValues)
        {
            Dictionary<string, object> LAliases = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < ARows.Columns.Count; i++) LAliases[ARows.Columns[i].Name] = AValues[i];
            return LAliases;
        }

        /// <summary>group by names an output alias (its expression) or a source expression.</summary>
        private static object GroupValue(GSPExprNode ANode, List<GSPSqlItem> AItems, GSPExprEnv AEnv)
        {
            // A single-segment, non-outer path matching an item alias groups by that item's
            // expression unless it aggregates. Example: "select A+1 as X ... group by X" groups by
            // A+1; any other node is evaluated against the source record.
            GSPExprPath LPath = ANode as GSPExprPath;
            if (LPath != null && !LPath.Outer && LPath.Segments.Length == 1)
            {
                GSPSqlItem LItem = AItems.Find(i => string.Equals(i.Alias, LPath.Segments[0], StringComparison.OrdinalIgnoreCase));
                if (LItem != null && !LItem.Expr.HasAggregate) return LItem.Expr.Eval(AEnv);
            }
            return ANode.Eval(AEnv);
        }

        /// <summary>
        /// Numbers go through double, so int 2 and double 2.0 share the key "n2". Other values are
        /// prefixed by their type name's first letter, so the string "True" ("STrue") and bool true
        /// ("BTrue") differ. Null has its own marker.
        /// </summary>
        private static string Key(object AValue)
        {
            if (AValue == null) return "\u0002";
            if (GSPExprValues.IsNumber(AValue)) return "n" + GSPExprValues.ToStr(GSPExprValues.ToDouble(AValue));
            return AValue.GetType().Name[0] + GSPExprValues.ToStr(AValue);
        }

        /// <summary>
        /// A DataType annotation wins when TypeOfCode recognises it; otherwise the expression's
        /// TypeHint against the sample row decides.
        /// </summary>
        private static TGSPExprType TypeOf(GSPSqlItem AItem, GSPExprEnv AEnv)
        {
            string LType;
            if (AItem.Props.TryGetValue("DataType", out LType))
            {
                TGSPExprType LResult = GSPExprData.TypeOfCode(LType);
                if (LResult != TGSPExprType.Unknown) return LResult;
            }
            return AItem.Expr.TypeHint(AEnv);
        }
    }

    internal sealed class GSPSqlUpdate : GSPSqlStatement
    {
        public string Table;
        public List<string> Fields = new List<string>();
        public List<GSPExprNode> Values = new List<GSPExprNode>();
        public GSPExprNode Where;

        public override IGSPTable Execute(GSPExprEnv AEnv)
        {
            IGSPTable LTable = GSPExprData.FindTable(AEnv, Table);
            if (LTable == null) throw new GSPExprException("Table not found: " + Table);
            GSPExprEnv LBase = new GSPExprEnv { Context = AEnv.Context, Outer = AEnv.Record ?? AEnv.Outer, Model = AEnv.Model ?? LTable.Model, Table = LTable, Sql = true };
            // every new value is computed from the table as it was before the statement
            List<IGSPRecord> LRecords = new List<IGSPRecord>();
            List<object[]> LNew = new List<object[]>();
            foreach (IGSPRecord LRecord in GSPExprData.Records(LTable))
            {
                GSPExprEnv LEnv = LBase.WithRecord(LRecord);
                if (Where != null && !GSPExprValues.Truth(Where.Eval(LEnv))) continue;
                LRecords.Add(LRecord);
                LNew.Add(Values.ConvertAll(v => v.Eval(LEnv)).ToArray());
            }
            // The i-th field takes the i-th value, pairing Fields and Values by position.
            for (int r = 0; r < LRecords.Count; r++)
                for (int i = 0; i < Fields.Count; i++) GSPExprData.SetField(LRecords[r], Fields[i], LNew[r][i]);
            return null;
        }
    }

    internal sealed class GSPSqlDelete : GSPSqlStatement
    {
        public string Table;
        public GSPExprNode Where;

        public override IGSPTable Execute(GSPExprEnv AEnv)
        {
            IGSPTable LTable = GSPExprData.FindTable(AEnv, Table);
            if (LTable == null) throw new GSPExprException("Table not found: " + Table);
            GSPExprEnv LBase = new GSPExprEnv { Context = AEnv.Context, Outer = AEnv.Record ?? AEnv.Outer, Model = AEnv.Model ?? LTable.Model, Table = LTable, Sql = true };
            // Matches are collected first, so no record is deleted while the table's records are
            // still being walked and tested.
            List<IGSPRecord> LDelete = new List<IGSPRecord>();
            foreach (IGSPRecord LRecord in GSPExprData.Records(LTable))
                if (Where == null || GSPExprValues.Truth(Where.Eval(LBase.WithRecord(LRecord))))
                    LDelete.Add(LRecord);
            foreach (IGSPRecord LRecord in LDelete) LRecord.Delete();
            return null;
        }
    }
}
