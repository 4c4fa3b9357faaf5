/*
 * Implements the built-in functions of the expression language, checking each call's argument
 * count once when it is parsed (Check) and evaluating it against an env at run time (Call), while
 * TypeHint gives a call's result type without evaluating it. Calls marked as aggregates evaluate
 * their argument once per record of AEnv.Group and fold the values through Aggregate; outside a
 * group they act on the current row alone. Arguments are evaluated only as needed in iif and in
 * two-argument isnull. Strings, numbers and dates go through GSPExprValues conversions, and dates
 * are OLE automation day numbers held as doubles.
 */
using System;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>Functions of the expression language and SQL aggregates.</summary>
    internal static class GSPExprFunctions
    {
        public static bool IsAggregateName(string AName)
        {
            // Names compare exactly, so only lowercase spellings count.
            return AName == "sum" || AName == "count" || AName == "min" || AName == "max" || AName == "avg";
        }

        /// <summary>Aggregate over values; nulls are skipped, no values gives null (count gives 0).</summary>
        public static object Aggregate(string AName, IList<object> AValues)
        {
            // Example: over 2, null and 4, sum gives 6, count gives 2 and avg gives 6 / 2 = 3.0;
            // min and max over no non-null values give null.
            object LResult = null;
            int LCount = 0;
            foreach (object LValue in AValues)
            {
                if (LValue == null) continue;
                LCount++;
                // The first value of a sum or avg is added to 0, so it goes through the same
                // arithmetic as the later values rather than being kept as it came.
                if (LResult == null) LResult = AName == "sum" || AName == "avg" ? GSPExprValues.Arith('+', 0, LValue) : LValue;
                else if (AName == "sum" || AName == "avg") LResult = GSPExprValues.Arith('+', LResult, LValue);
                else if (AName == "min" || AName == "max")
                {
                    // When Compare gives no answer the two values cannot be ordered, and the
                    // current result is kept.
                    int? c = GSPExprValues.Compare(LValue, LResult);
                    if (c.HasValue && (AName == "min" ? c < 0 : c > 0)) LResult = LValue;
                }
            }
            if (AName == "count") return LCount;
            // avg always returns a double, even for integer inputs.
            if (AName == "avg") return LCount == 0 ? null : (object)(GSPExprValues.ToDouble(LResult) / LCount);
            return LResult;
        }

        private static void CheckArgs(GSPExprCall ACall, int AMin, int AMax)
        {
            // Both bounds are inclusive.
            if (ACall.Args.Count < AMin || ACall.Args.Count > AMax)
                throw new GSPExprException(string.Format("Wrong number of arguments for {0}", ACall.Name));
        }

        /// <summary>Checks a call when it is parsed.</summary>
        public static void Check(GSPExprCall ACall)
        {
            switch (ACall.Name)
            {
                case "iif":
                    // iif takes condition/value pairs plus a final else, so its count must be odd
                    // and at least 3: iif(a, 1, b, 2, 0) passes and four arguments fail. The
                    // CheckArgs call here only raises the standard error.
                    if (ACall.Args.Count < 3 || ACall.Args.Count % 2 == 0) CheckArgs(ACall, 3, 3);
                    break;
                case "isnull": CheckArgs(ACall, 1, 2); break;
                case "ischildrecord":
                case "isparentrecord":
                    CheckArgs(ACall, 2, 2);
                    // Checked when parsed because Call casts this argument to a path to find the
                    // record and its parent field.
                    if (!(ACall.Args[0] is GSPExprPath)) throw new GSPExprException(ACall.Name + " needs a field as first argument");
                    break;
                case "pos": CheckArgs(ACall, 2, 2); break;
                case "copy": CheckArgs(ACall, 3, 3); break;
                case "length": CheckArgs(ACall, 1, 1); break;
                case "uppercase":
                case "lowercase":
                case "asfloat":
                case "asinteger":
                case "asstring":
                case "trim":
                case "year":
                case "month":
                    CheckArgs(ACall, 1, 1); break;
                case "fround": CheckArgs(ACall, 1, 2); break;
                case "round": CheckArgs(ACall, 1, 1); break;
                case "today": CheckArgs(ACall, 0, 0); break;
                case "sum":
                case "avg":
                    CheckArgs(ACall, 1, 1); break;
                case "count":
                    // count(*) has no argument to check.
                    if (!ACall.Star) CheckArgs(ACall, 1, 1);
                    break;
                case "min":
                case "max":
                    // min and max need at least one argument; given several, they act as scalar
                    // functions over their arguments.
                    CheckArgs(ACall, 1, int.MaxValue); break;
                default:
                    // Unknown names fail when the expression is parsed, not when it runs.
                    throw new GSPExprException("Unknown function " + ACall.Name);
            }
        }

        public static object Call(GSPExprCall ACall, GSPExprEnv AEnv)
        {
            List<GSPExprNode> LArgs = ACall.Args;
            if (ACall.IsAggregate)
            {
                if (AEnv.Group == null)
                    return ACall.Star ? 1 : ACall.Name == "count" ? (LArgs[0].Eval(AEnv) == null ? 0 : 1) : LArgs[0].Eval(AEnv);
                List<object> LValues = new List<object>();
                // Each group record becomes the current record in turn; count(*) adds 1 per
                // record, so it counts rows whose values are null too.
                foreach (IGSPRecord LRecord in AEnv.Group)
                    LValues.Add(ACall.Star ? 1 : LArgs[0].Eval(AEnv.WithRecord(LRecord)));
                return Aggregate(ACall.Name, LValues);
            }
            switch (ACall.Name)
            {
                case "iif":
                    // Pairs are tried in order and only the chosen branch is evaluated; iif(x > 0,
                    // 'pos', x < 0, 'neg', 'zero') gives 'zero' for 0.
                    for (int i = 0; i + 1 < LArgs.Count; i += 2)
                        if (GSPExprValues.Truth(LArgs[i].Eval(AEnv))) return LArgs[i + 1].Eval(AEnv);
                    return LArgs[LArgs.Count - 1].Eval(AEnv);
                case "isnull":
                    {
                        object LValue = LArgs[0].Eval(AEnv);
                        // With one argument this tests for null; with two it returns the first
                        // unless it is null, and only then evaluates the second.
                        if (LArgs.Count == 1) return LValue == null;
                        return LValue ?? LArgs[1].Eval(AEnv);
                    }
                case "ischildrecord":
                case "isparentrecord":
                    {
                        string LField;
                        // Target resolves the path to the record that holds the parent field and
                        // to that field's name.
                        IGSPRecord LRecord = ((GSPExprPath)LArgs[0]).Target(AEnv, out LField);
                        object LID = LArgs[1].Eval(AEnv);
                        // A missing record or a null ID gives false, not an error.
                        if (LRecord == null || LID == null) return false;
                        return ACall.Name == "ischildrecord"
                            ? GSPExprData.IsUnder(LRecord, LField, GSPExprValues.ToDouble(LID))
                            : GSPExprData.IsAbove(LRecord, LField, GSPExprValues.ToDouble(LID));
                    }
                case "pos":
                    {
                        // Pos(Sub, S): the 1-based place of Sub in S, 0 when not there (an empty Sub is nowhere)
                        string LSub = GSPExprValues.ToStr(LArgs[0].Eval(AEnv));
                        // Example: pos('c', 'abc') finds index 2 and gives 3, and a miss gives -1
                        // + 1 = 0. Matching is ordinal, so case counts.
                        return LSub.Length == 0 ? 0 : GSPExprValues.ToStr(LArgs[1].Eval(AEnv)).IndexOf(LSub, StringComparison.Ordinal) + 1;
                    }
                case "copy":
                    {
                        // Copy(S, Index, Count): Count characters of S from the 1-based Index on
                        string LText = GSPExprValues.ToStr(LArgs[0].Eval(AEnv));
                        int LStart = Math.Min(LText.Length, Math.Max(0, (int)GSPExprValues.ToDouble(LArgs[1].Eval(AEnv)) - 1));
                        // An Index below 1 is treated as 1 and one past the end gives an empty
                        // string, and Count is cut to the characters left. Example: copy('abcdef',
                        // 3, 10) starts at 2 and takes min(4, 10) = 4 characters, giving 'cdef'.
                        return LText.Substring(LStart, Math.Min(LText.Length - LStart, Math.Max(0, (int)GSPExprValues.ToDouble(LArgs[2].Eval(AEnv)))));
                    }
                case "length":
                    return GSPExprValues.ToStr(LArgs[0].Eval(AEnv)).Length;
                case "uppercase":
                    return GSPExprValues.ToStr(LArgs[0].Eval(AEnv)).ToUpperInvariant();
                case "lowercase":
                    return GSPExprValues.ToStr(LArgs[0].Eval(AEnv)).ToLowerInvariant();
                case "trim":
                    return GSPExprValues.ToStr(LArgs[0].Eval(AEnv)).Trim();
                case "asstring":
                    return GSPExprValues.ToStr(LArgs[0].Eval(AEnv));
                case "asfloat":
                    return GSPExprValues.ToDouble(LArgs[0].Eval(AEnv));
                case "asinteger":
                    // Halves round away from zero: 2.5 gives 3 and -2.5 gives -3.
                    return (int)Math.Round(GSPExprValues.ToDouble(LArgs[0].Eval(AEnv)), MidpointRounding.AwayFromZero);
                case "fround":
                    {
                        object LValue = LArgs[0].Eval(AEnv);
                        if (LValue == null) return null;
                        int LDigits = LArgs.Count > 1 ? (int)GSPExprValues.ToDouble(LArgs[1].Eval(AEnv)) : 0;
                        // Digits are clamped to 0..15, the range Math.Round accepts; fround(1.25,
                        // 1) gives 1.3 because halves go away from zero.
                        return Math.Round(GSPExprValues.ToDouble(LValue), Math.Max(0, Math.Min(15, LDigits)), MidpointRounding.AwayFromZero);
                    }
                case "round":
                    {
                        object LValue = LArgs[0].Eval(AEnv);
                        // Unlike asinteger, halves round to even here: 2.5 gives 2 and 3.5 gives
                        // 4. The long result goes through Norm, and null stays null.
                        return LValue == null ? null : GSPExprValues.Norm((long)Math.Round(GSPExprValues.ToDouble(LValue), MidpointRounding.ToEven));
                    }
                case "today":
                    // Today is midnight, so the day number has no fractional part.
                    return DateTime.Today.ToOADate();
                case "year":
                case "month":
                    {
                        // the year or month of a date (an OLE automation date)
                        object LValue = LArgs[0].Eval(AEnv);
                        if (LValue == null) return null;
                        DateTime LDate = DateTime.FromOADate(GSPExprValues.ToDouble(LValue));
                        return ACall.Name == "year" ? LDate.Year : LDate.Month;
                    }
                default:
                    {
                        // scalar min/max of several arguments
                        List<object> LValues = new List<object>();
                        foreach (GSPExprNode LArg in LArgs) LValues.Add(LArg.Eval(AEnv));
                        // Nulls among the arguments are skipped as in aggregates, so max(1, null,
                        // 3) gives 3 and arguments that are all null give null.
                        return Aggregate(ACall.Name, LValues);
                    }
            }
        }

        public static TGSPExprType TypeHint(GSPExprCall ACall, GSPExprEnv AEnv)
        {
            // The type is taken from the call and its arguments' hints alone; nothing is
            // evaluated.
            switch (ACall.Name)
            {
                case "count":
                case "pos":
                case "length":
                case "asinteger":
                case "round":
                case "year":
                case "month":
                    return TGSPExprType.Integer;
                case "asfloat":
                case "fround":
                case "avg":
                case "today":
                    return TGSPExprType.Float;
                case "uppercase":
                case "lowercase":
                case "trim":
                case "asstring":
                case "copy":
                    return TGSPExprType.String;
                case "ischildrecord":
                case "isparentrecord":
                    return TGSPExprType.Boolean;
                case "isnull":
                    // With a fallback, isnull has the type of its first argument.
                    return ACall.Args.Count == 1 ? TGSPExprType.Boolean : ACall.Args[0].TypeHint(AEnv);
                case "iif":
                    // a float in any branch makes the column float: CLKFPDD's IIF(BZZMSL = 0, 0, ZMJE/BZZMSL) gave 3.5 as 4
                    for (int i = 1; i < ACall.Args.Count; i++)
                        if ((i % 2 == 1 || i == ACall.Args.Count - 1) && ACall.Args[i].TypeHint(AEnv) == TGSPExprType.Float)
                            return TGSPExprType.Float;
                    // With no float branch, the first value's type stands for the whole call.
                    return ACall.Args[1].TypeHint(AEnv);
                default:
                    {
                        TGSPExprType LType = ACall.Args.Count > 0 ? ACall.Args[0].TypeHint(AEnv) : TGSPExprType.Unknown;
                        // sum, min and max take their first argument's type, and a sum of unknown
                        // type is taken as Float.
                        return ACall.Name == "sum" && LType == TGSPExprType.Unknown ? TGSPExprType.Float : LType;
                    }
            }
        }
    }
}
