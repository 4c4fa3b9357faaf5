/*
 * Evaluates parsed expression trees against a GSPExprEnv, which carries the current record, the
 * outer record for ?names, the context that resolves variables, and in SQL the current group, the
 * select aliases and the SQL null rule. Each node's Eval returns a plain object value, and its
 * TypeHint gives the static type used to type SQL result columns. HasAggregate marks trees holding
 * an SQL aggregate. Field paths and FK chains are resolved through GSPExprData, and function calls
 * through GSPExprFunctions. Table aggregates scan a table's records and test each one with a
 * condition evaluated in an Inner environment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braletor.GSP.Core
{
    /// <summary>Static type of a value, used to type SQL result fields.</summary>
    internal enum TGSPExprType { Unknown, Integer, Float, String, Boolean, DateTime }

    /// <summary>Where an expression is being evaluated.</summary>
    internal sealed class GSPExprEnv
    {
        /// <summary>
        /// Resolves names that are not fields, through GetVariable; when it is null, variables and
        /// unknown bare names evaluate to null.
        /// </summary>
        public IGSPExprContext Context;
        /// <summary>
        /// Record whose fields bare names and ~FK chains read.
        /// </summary>
        public IGSPRecord Record;
        /// <summary>
        /// Record that ?names read; Inner sets it to the record being evaluated, so a [condition]
        /// can refer back to it.
        /// </summary>
        public IGSPRecord Outer;
        public IGSPModel Model;
        /// <summary>
        /// Default table for Field[cond] written without a table name.
        /// </summary>
        public IGSPTable Table;
        /// <summary>Rows of the current SQL group (aggregates run over them); null outside grouping.</summary>
        public List<IGSPRecord> Group;
        /// <summary>Values of SQL select aliases (having, order by, group by); null elsewhere.</summary>
        public Dictionary<string, object> Aliases;
        /// <summary>Inside an SQL statement: a comparison with a null value is not true (null = null neither).</summary>
        public bool Sql;

        /// <summary>Environment of a [condition]: bare names read ARecord, ?names read the current record.</summary>
        public GSPExprEnv Inner(IGSPRecord ARecord)
        {
            // When there is no current record, the existing Outer is kept, so ?names still reach
            // the nearest enclosing record. Group and Aliases are not copied, so aggregates and
            // select aliases are not visible inside the condition.
            return new GSPExprEnv { Context = Context, Record = ARecord, Outer = Record ?? Outer, Model = Model, Table = Table, Sql = Sql };
        }

        public GSPExprEnv WithRecord(IGSPRecord ARecord)
        {
            // Only Record changes: Outer stays as it was, and Group and Aliases are again left
            // null.
            return new GSPExprEnv { Context = Context, Record = ARecord, Outer = Outer, Model = Model, Table = Table, Sql = Sql };
        }
    }

    /// <summary>
    /// Base of every tree node; Eval may return null, int, double, string, bool, a date or a
    /// record, as the subclasses produce them.
    /// </summary>
    internal abstract class GSPExprNode
    {
        public abstract object Eval(GSPExprEnv AEnv);

        /// <summary>True when the node holds an SQL aggregate (sum/count/min/max/avg of one argument).</summary>
        public virtual bool HasAggregate { get { return false; } }

        /// <summary>
        /// Unknown leaves the column type to be decided elsewhere.
        /// </summary>
        public virtual TGSPExprType TypeHint(GSPExprEnv AEnv) { return TGSPExprType.Unknown; }
    }

    internal sealed class GSPExprConst : GSPExprNode
    {
        public object Value;
        /// <summary>
        /// Can be set while Value is null, so typed nulls such as nullfloat still give their column
        /// a type.
        /// </summary>
        public TGSPExprType Type;

        public override object Eval(GSPExprEnv AEnv) { return Value; }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv) { return Type; }
    }

    /// <summary>Field, ~FK.Field chain, or ?outer field; segments keep their '~'.</summary>
    internal sealed class GSPExprPath : GSPExprNode
    {
        public bool Outer;
        /// <summary>
        /// For example ?~FK.Name is held as ["~FK", "Name"] with Outer true.
        /// </summary>
        public string[] Segments;

        public override object Eval(GSPExprEnv AEnv)
        {
            // Outer paths and multi-segment chains go straight to Walk; select aliases and context
            // variables are consulted only for a single bare name.
            if (Outer || Segments.Length > 1) return GSPExprData.Walk(Outer ? AEnv.Outer : AEnv.Record, Segments, 0);
            // a bare name: select alias, field of the record, else a name the context knows (EditFieldName, ColNo)
            object LValue;
            // A select alias hides a record field of the same name.
            if (AEnv.Aliases != null && AEnv.Aliases.TryGetValue(Segments[0], out LValue)) return LValue;
            // A lone ~FK segment yields the FK value through Walk rather than a plain field
            // lookup.
            if (Segments[0].StartsWith("~")) return GSPExprData.Walk(AEnv.Record, Segments, 0);
            // When the record has the field, or there is no context to ask, the value
            // TryFieldValue gave out is the result.
            if (GSPExprData.TryFieldValue(AEnv.Record, Segments[0], out LValue) || AEnv.Context == null) return LValue;
            return GSPExprValues.Norm(AEnv.Context.GetVariable(Segments[0]));
        }

        /// <summary>Record holding the last field and that field's name (for IsChildRecord/IsParentRecord).</summary>
        public IGSPRecord Target(GSPExprEnv AEnv, out string AField)
        {
            IGSPRecord LRecord = Outer ? AEnv.Outer : AEnv.Record;
            // Follows every segment except the last through Master; if a link gives no record, the
            // loop stops and null is returned. For example ["~A", "~B", "F"] gives
            // Master(Master(R, "~A"), "~B") and field "F".
            for (int i = 0; i < Segments.Length - 1 && LRecord != null; i++)
                LRecord = GSPExprData.Master(LRecord, Segments[i]);
            AField = Segments[Segments.Length - 1].TrimStart('~');
            return LRecord;
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv)
        {
            string LField;
            IGSPRecord LRecord = Target(AEnv, out LField);
            // A path ending in a ~FK segment is typed Integer.
            return Segments[Segments.Length - 1].StartsWith("~") ? TGSPExprType.Integer : GSPExprData.FieldType(LRecord, LField);
        }
    }

    /// <summary>@variable, optionally followed by ~FK.Field steps walked on the record it gives.</summary>
    internal sealed class GSPExprVariable : GSPExprNode
    {
        public string Name;
        public string[] Rest;

        public override object Eval(GSPExprEnv AEnv)
        {
            if (AEnv.Context == null) return null;
            object LValue = GSPExprValues.Norm(AEnv.Context.GetVariable(Name));
            if (Rest.Length == 0) return LValue;
            // A variable whose value is not a record reaches Walk as null.
            return GSPExprData.Walk(LValue as IGSPRecord, Rest, 0);
        }
    }

    /// <summary>Table.CONST enumeration constant.</summary>
    internal sealed class GSPExprConstRef : GSPExprNode
    {
        public string Table;
        public string Name;

        public override object Eval(GSPExprEnv AEnv)
        {
            return GSPExprData.Constant(AEnv, Table, Name);
        }
    }

    internal sealed class GSPExprUnary : GSPExprNode
    {
        public string Op;
        public GSPExprNode Operand;

        public override bool HasAggregate { get { return Operand.HasAggregate; } }

        public override object Eval(GSPExprEnv AEnv)
        {
            object LValue = Operand.Eval(AEnv);
            // not goes through Truth, so it always yields a bool, even for a null operand; only
            // negation passes null through.
            if (Op == "not") return !GSPExprValues.Truth(LValue);
            if (LValue == null) return null;
            if (LValue is int) return -(int)LValue;
            return -GSPExprValues.ToDouble(LValue);
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv)
        {
            return Op == "not" ? TGSPExprType.Boolean : Operand.TypeHint(AEnv);
        }
    }

    internal sealed class GSPExprBinary : GSPExprNode
    {
        public string Op;
        public GSPExprNode Left, Right;

        public override bool HasAggregate { get { return Left.HasAggregate || Right.HasAggregate; } }

        public override object Eval(GSPExprEnv AEnv)
        {
            object L = Left.Eval(AEnv);
            switch (Op)
            {
                case "and":
                case "or":
                    {
                        bool LAnd = Op == "and";
                        // An int on the left makes and/or bitwise, with both sides always
                        // evaluated: 6 and 3 gives 2, 6 or 3 gives 7. With a non-int on the right
                        // the result falls back to logic on their truth values.
                        if (L is int)
                        {
                            object LRight = Right.Eval(AEnv);
                            if (LRight is int) return LAnd ? (int)L & (int)LRight : (int)L | (int)LRight;
                            return LAnd ? GSPExprValues.Truth(L) && GSPExprValues.Truth(LRight) : GSPExprValues.Truth(L) || GSPExprValues.Truth(LRight);
                        }
                        // Short-circuit: a false left side under and returns false, and a true
                        // left side under or returns true, without evaluating Right.
                        if (GSPExprValues.Truth(L) != LAnd) return !LAnd;
                        return GSPExprValues.Truth(Right.Eval(AEnv));
                    }
            }
            object R = Right.Eval(AEnv);
            // When exactly one side is null and the other is the empty string, both are made
            // empty, so a null text field equals '' outside SQL.
            if (!AEnv.Sql && (L == null) != (R == null) && (L ?? R) as string == "")
                L = R = ""; // outside SQL an empty text field reads as '' (GEPSCLExcelImportHelper: GGXH='' finds a material with no spec)
            switch (Op)
            {
                case "=": return Compares(AEnv, L, R) && GSPExprValues.Equal(L, R);
                case "<>": return Compares(AEnv, L, R) && !GSPExprValues.Equal(L, R);
                // Compare gives no value when the two sides cannot be ordered, and then every
                // ordering test is false.
                case "<": { int? c = GSPExprValues.Compare(L, R); return c.HasValue && c < 0; }
                case ">": { int? c = GSPExprValues.Compare(L, R); return c.HasValue && c > 0; }
                case "<=": { int? c = GSPExprValues.Compare(L, R); return c.HasValue && c <= 0; }
                case ">=": { int? c = GSPExprValues.Compare(L, R); return c.HasValue && c >= 0; }
                case "like": return L != null && R != null && GSPExprValues.Like(GSPExprValues.ToStr(L), GSPExprValues.ToStr(R));
                // Any remaining operator (+, -, *, /, %) is handed to Arith by its first
                // character.
                default: return GSPExprValues.Arith(Op[0], L, R);
            }
        }

        /// <summary>Whether = and &lt;&gt; compare L and R: in SQL a null value matches nothing, but a comparison with the
        /// word null stays the null test it is everywhere (XM_FXFX_MXPID=null).</summary>
        private bool Compares(GSPExprEnv AEnv, object L, object R)
        {
            // Outside SQL every pair is compared. In SQL a null operand makes = and <> false,
            // unless either side is a literal null constant; typed nulls such as nullint count as
            // literal nulls too, since their Value is null.
            return !AEnv.Sql || L != null && R != null || Left is GSPExprConst && ((GSPExprConst)Left).Value == null
                || Right is GSPExprConst && ((GSPExprConst)Right).Value == null;
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv)
        {
            // Multi-character operators and =, < and > are comparisons and give Boolean, except
            // and/or, which stay Unknown because they can return an int.
            if (Op.Length > 1 || "=<>".IndexOf(Op[0]) >= 0) return Op == "and" || Op == "or" ? TGSPExprType.Unknown : TGSPExprType.Boolean;
            TGSPExprType L = Left.TypeHint(AEnv), R = Right.TypeHint(AEnv);
            // A string operand makes + a String; other arithmetic with a string is typed Float.
            if (L == TGSPExprType.String || R == TGSPExprType.String) return Op == "+" ? TGSPExprType.String : TGSPExprType.Float;
            if (Op == "/" || L == TGSPExprType.Float || R == TGSPExprType.Float || L == TGSPExprType.DateTime || R == TGSPExprType.DateTime)
                return TGSPExprType.Float;
            // Only Integer with Integer gives Integer, so 2 * 3 is Integer, while 2 / 3 was
            // already typed Float above.
            return L == TGSPExprType.Integer && R == TGSPExprType.Integer ? TGSPExprType.Integer : TGSPExprType.Unknown;
        }
    }

    internal sealed class GSPExprIsNull : GSPExprNode
    {
        public GSPExprNode Operand;
        public bool Negate;

        public override bool HasAggregate { get { return Operand.HasAggregate; } }

        public override object Eval(GSPExprEnv AEnv)
        {
            // XOR with Negate gives both is null and is not null.
            return (Operand.Eval(AEnv) == null) != Negate;
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv) { return TGSPExprType.Boolean; }
    }

    /// <summary>X in [a, b, ...] or X in Table.Field[cond].</summary>
    internal sealed class GSPExprIn : GSPExprNode
    {
        public GSPExprNode Operand;
        public List<GSPExprNode> Items;
        public GSPExprTableAgg Set;
        public bool Negate;

        public override object Eval(GSPExprEnv AEnv)
        {
            object LValue = Operand.Eval(AEnv);
            bool LFound = false;
            // A null operand matches nothing, so null in [...] is false and null not in [...] is
            // true.
            if (LValue != null)
            {
                if (Set != null)
                    LFound = Set.Any(AEnv, LValue);
                else
                    foreach (GSPExprNode LItem in Items)
                    {
                        object LItemValue = LItem.Eval(AEnv); // a list parameter's value (IEnumerable) stands for its items
                        // A list-valued item, such as a collection parameter, is expanded and
                        // compared element by element; a string is treated as a single value.
                        if (LItemValue is System.Collections.IEnumerable && !(LItemValue is string) ? ((System.Collections.IEnumerable)LItemValue).Cast<object>().Any(v => GSPExprValues.Equal(LValue, v)) : GSPExprValues.Equal(LValue, LItemValue)) { LFound = true; break; }
                    }
            }
            return LFound != Negate;
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv) { return TGSPExprType.Boolean; }
    }

    /// <summary>Table.Field[cond].Agg, Field[cond].Agg on the current table, or the value set Table.Field[cond].</summary>
    internal sealed class GSPExprTableAgg : GSPExprNode
    {
        public string Table;
        public string Field;
        public GSPExprNode Condition;
        /// <summary>sum, count, max, min, exist, avg; null for a value set (right side of in).</summary>
        public string Agg;

        private IGSPTable FindTable(GSPExprEnv AEnv)
        {
            // Without a table name, the environment's table is used, else the current record's
            // table.
            if (Table == null)
                return AEnv.Table ?? (AEnv.Record != null ? AEnv.Record.Table : null);
            return GSPExprData.FindTable(AEnv, Table);
        }

        /// <summary>
        /// Lazy, so exist and Any stop at the first qualifying record. Each candidate is tested
        /// through Inner, so bare names in the condition read the candidate and ?names read the
        /// record being evaluated.
        /// </summary>
        private IEnumerable<IGSPRecord> Matches(GSPExprEnv AEnv)
        {
            IGSPTable LTable = FindTable(AEnv);
            // An unknown table yields no records, so count gives 0, exist false and sum 0.
            if (LTable == null) yield break;
            foreach (IGSPRecord LRecord in GSPExprData.Records(LTable))
                if (Condition == null || GSPExprValues.Truth(Condition.Eval(AEnv.Inner(LRecord))))
                    yield return LRecord;
        }

        public bool Any(GSPExprEnv AEnv, object AValue)
        {
            foreach (IGSPRecord LRecord in Matches(AEnv))
                if (GSPExprValues.Equal(AValue, GSPExprData.FieldValue(LRecord, Field))) return true;
            return false;
        }

        public override object Eval(GSPExprEnv AEnv)
        {
            if (Agg == "exist")
            {
                foreach (IGSPRecord LRecord in Matches(AEnv)) return true;
                return false;
            }
            if (Agg == "count")
            {
                int LCount = 0;
                foreach (IGSPRecord LRecord in Matches(AEnv)) LCount++;
                return LCount;
            }
            List<object> LValues = new List<object>();
            foreach (IGSPRecord LRecord in Matches(AEnv)) LValues.Add(GSPExprData.FieldValue(LRecord, Field));
            // A value set evaluated on its own yields the first match's field, or null when
            // nothing matches.
            if (Agg == null) return LValues.Count > 0 ? LValues[0] : null;
            object LResult = GSPExprFunctions.Aggregate(Agg, LValues);
            // A sum over no rows reads as 0 when Aggregate gives null for it.
            return Agg == "sum" && LResult == null ? (object)0 : LResult;
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv)
        {
            if (Agg == "exist") return TGSPExprType.Boolean;
            if (Agg == "count") return TGSPExprType.Integer;
            IGSPTable LTable = FindTable(AEnv);
            TGSPExprType LType = LTable == null ? TGSPExprType.Unknown : GSPExprData.FieldType(LTable, Field);
            // A sum over a field of unknown type is typed Float.
            return Agg == "sum" && LType == TGSPExprType.Unknown ? TGSPExprType.Float : LType;
        }
    }

    internal sealed class GSPExprCall : GSPExprNode
    {
        public string Name;
        public List<GSPExprNode> Args;
        /// <summary>count(*)</summary>
        public bool Star;

        public bool IsAggregate
        {
            // Only a one-argument call or count(*) of an aggregate name counts; max(a, b) is an
            // ordinary function call.
            get { return (Args.Count == 1 || Star) && GSPExprFunctions.IsAggregateName(Name); }
        }

        public override bool HasAggregate
        {
            get
            {
                if (IsAggregate) return true;
                foreach (GSPExprNode LArg in Args)
                    if (LArg.HasAggregate) return true;
                return false;
            }
        }

        public override object Eval(GSPExprEnv AEnv)
        {
            // Evaluation and typing are both handled in GSPExprFunctions, which receives the whole
            // node.
            return GSPExprFunctions.Call(this, AEnv);
        }

        public override TGSPExprType TypeHint(GSPExprEnv AEnv)
        {
            return GSPExprFunctions.TypeHint(this, AEnv);
        }
    }
}
