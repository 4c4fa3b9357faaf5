/*
 * Recursive-descent parser that turns the token list from GSPExprLexer into GSPExprNode trees and
 * SQL statement objects. Precedence runs from or, and and not, through comparisons (including
 * like, is null and in), then + and -, then *, /, % and mod, to unary signs and primaries; every
 * binary level is left-associative. ParseExpr requires the whole text to be consumed. ParseSQL
 * reads one or more select, update or delete statements separated by semicolons. The whole text is
 * tokenized up front, and FPos is the only parser state.
 */
using System;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>Parses expressions and SQL statements into trees.</summary>
    internal sealed class GSPExprParser
    {
        /// <summary>
        /// Words that cannot start an operand and are never taken as a column or table alias.
        /// </summary>
        private static readonly HashSet<string> FReserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "and", "or", "not", "is", "in", "like", "as", "from", "where", "group", "by", "having", "order",
            "union", "all", "select", "update", "set", "delete", "asc", "desc", "distinct", "mod"
        };
        private static readonly HashSet<string> FAggs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "sum", "count", "max", "min", "exist", "avg"
        };

        private readonly string FText;
        private readonly List<GSPExprToken> FTokens;
        /// <summary>
        /// Index of the current token; Next never moves it past the last token.
        /// </summary>
        private int FPos;

        private GSPExprParser(string AText)
        {
            FText = AText;
            FTokens = GSPExprLexer.Tokenize(AText);
        }

        public static GSPExprNode ParseExpr(string AText)
        {
            GSPExprParser LParser = new GSPExprParser(AText);
            GSPExprNode LNode = LParser.Expr();
            // Any leftover token, such as a second operand with no operator between them, raises
            // an error here.
            LParser.Expect(TGSPExprTokenKind.End);
            return LNode;
        }

        public static List<GSPSqlStatement> ParseSQL(string AText)
        {
            GSPExprParser LParser = new GSPExprParser(AText);
            List<GSPSqlStatement> LList = new List<GSPSqlStatement>();
            while (true)
            {
                // Empty statements made of repeated semicolons are skipped.
                while (LParser.Accept(";")) { }
                if (LParser.Peek.Kind == TGSPExprTokenKind.End) break;
                LList.Add(LParser.Statement());
                // A statement that is not the last must be followed by a semicolon.
                if (LParser.Peek.Kind != TGSPExprTokenKind.End) LParser.Need(";");
            }
            if (LList.Count == 0) throw new GSPExprException("Empty SQL");
            return LList;
        }

        private GSPExprToken Peek { get { return FTokens[FPos]; } }

        private GSPExprToken PeekAt(int AOffset)
        {
            // Offsets past the end are clamped to the last token, so lookahead near the end reads
            // that token instead of overrunning the list.
            return FTokens[Math.Min(FPos + AOffset, FTokens.Count - 1)];
        }

        /// <summary>
        /// At the last token the position stays put, so repeated reads keep returning it.
        /// </summary>
        private GSPExprToken Next() { return FTokens[FPos < FTokens.Count - 1 ? FPos++ : FPos]; }

        private bool Accept(string AText)
        {
            if (!Peek.Is(AText)) return false;
            FPos++;
            return true;
        }

        private GSPExprException Error(string AMessage)
        {
            // The message names the offending token, and its position is passed with the source
            // text.
            return new GSPExprException(AMessage + ", found " + Peek, FText, Peek.Pos);
        }

        private void Need(string AText)
        {
            if (!Accept(AText)) throw Error("'" + AText + "' expected");
        }

        private GSPExprToken Expect(TGSPExprTokenKind AKind)
        {
            if (Peek.Kind != AKind) throw Error(AKind + " expected");
            return Next();
        }

        private string Name()
        {
            return Expect(TGSPExprTokenKind.Ident).Text;
        }

        // ---- expressions ----

        private GSPExprNode Expr()
        {
            GSPExprNode LNode = AndExpr();
            while (Accept("or")) LNode = new GSPExprBinary { Op = "or", Left = LNode, Right = AndExpr() };
            return LNode;
        }

        private GSPExprNode AndExpr()
        {
            GSPExprNode LNode = NotExpr();
            while (Accept("and")) LNode = new GSPExprBinary { Op = "and", Left = LNode, Right = NotExpr() };
            return LNode;
        }

        private GSPExprNode NotExpr()
        {
            // Recursive, so not not a parses as two nested negations.
            if (Accept("not")) return new GSPExprUnary { Op = "not", Operand = NotExpr() };
            return Comparison();
        }

        private GSPExprNode Comparison()
        {
            GSPExprNode LNode = Additive();
            // Comparisons chain left to right: a = b = c becomes (a = b) = c.
            while (true)
            {
                GSPExprToken LToken = Peek;
                if (LToken.Kind == TGSPExprTokenKind.Op && (LToken.Text == "=" || LToken.Text == "==" || LToken.Text == "<>" || LToken.Text == "!="
                    || LToken.Text == "<" || LToken.Text == ">" || LToken.Text == "<=" || LToken.Text == ">="))
                {
                    Next();
                    // == and != are normalised to = and <>, so evaluation only sees the SQL
                    // spellings.
                    string LOp = LToken.Text == "==" ? "=" : LToken.Text == "!=" ? "<>" : LToken.Text;
                    LNode = new GSPExprBinary { Op = LOp, Left = LNode, Right = Additive() };
                }
                else if (Accept("like"))
                    LNode = new GSPExprBinary { Op = "like", Left = LNode, Right = Additive() };
                else if (Accept("is"))
                {
                    bool LNot = Accept("not");
                    Need("null");
                    LNode = new GSPExprIsNull { Operand = LNode, Negate = LNot };
                }
                else if (Peek.Is("in") || (Peek.Is("not") && PeekAt(1).Is("in")))
                {
                    bool LNot = Accept("not");
                    Need("in");
                    LNode = InList(LNode, LNot);
                }
                else return LNode;
            }
        }

        private GSPExprNode InList(GSPExprNode AOperand, bool ANot)
        {
            GSPExprIn LIn = new GSPExprIn { Operand = AOperand, Negate = ANot };
            if (Accept("[") || Accept("("))
            {
                // The token just accepted decides the closing bracket, so [a, b] and (a, b) both
                // work, but they cannot be mixed.
                string LClose = FTokens[FPos - 1].Text == "[" ? "]" : ")";
                LIn.Items = new List<GSPExprNode>();
                // An empty list is allowed and matches nothing.
                if (!Accept(LClose))
                {
                    do LIn.Items.Add(Expr()); while (Accept(","));
                    Need(LClose);
                }
                return LIn;
            }
            GSPExprNode LSet = Primary();
            LIn.Set = LSet as GSPExprTableAgg;
            // Any other operand, or a value set with an aggregate suffix such as .sum, is
            // rejected.
            if (LIn.Set == null || LIn.Set.Agg != null) throw Error("List or Table.Field[condition] expected after in");
            return LIn;
        }

        private GSPExprNode Additive()
        {
            GSPExprNode LNode = Multiplicative();
            while (Peek.Is("+") || Peek.Is("-"))
                LNode = new GSPExprBinary { Op = Next().Text, Left = LNode, Right = Multiplicative() };
            return LNode;
        }

        private GSPExprNode Multiplicative()
        {
            GSPExprNode LNode = Unary();
            while (true)
            {
                if (Peek.Is("*") || Peek.Is("/") || Peek.Is("%"))
                    LNode = new GSPExprBinary { Op = Next().Text, Left = LNode, Right = Unary() };
                else if (Accept("mod"))
                    LNode = new GSPExprBinary { Op = "%", Left = LNode, Right = Unary() };
                else return LNode;
            }
        }

        private GSPExprNode Unary()
        {
            if (Accept("-"))
            {
                GSPExprNode LOperand = Unary();
                GSPExprConst LConst = LOperand as GSPExprConst;
                // A minus in front of a numeric constant is folded: -5 becomes the constant
                // Arith('-', 0, 5) and keeps the constant's type, and - -3 folds twice to 3.
                if (LConst != null && GSPExprValues.IsNumber(LConst.Value))
                    return new GSPExprConst { Value = GSPExprValues.Arith('-', 0, LConst.Value), Type = LConst.Type };
                return new GSPExprUnary { Op = "-", Operand = LOperand };
            }
            // A unary plus leaves no node.
            if (Accept("+")) return Unary();
            return Primary();
        }

        private GSPExprNode Primary()
        {
            GSPExprToken LToken = Peek;
            switch (LToken.Kind)
            {
                case TGSPExprTokenKind.Number:
                    Next();
                    // The lexer's value decides the type: an int value gives Integer, anything
                    // else Float.
                    return new GSPExprConst { Value = LToken.Value, Type = LToken.Value is int ? TGSPExprType.Integer : TGSPExprType.Float };
                case TGSPExprTokenKind.Str:
                    Next();
                    return new GSPExprConst { Value = LToken.Value, Type = TGSPExprType.String };
                case TGSPExprTokenKind.Variable:
                    {
                        Next();
                        string[] LParts = LToken.Text.Split('.');
                        // Index of the first ~FK segment in the dotted variable text; -1 when
                        // there is none.
                        int LFirst = Array.FindIndex(LParts, s => s.StartsWith("~"));
                        if (LFirst < 0 && Peek.Is("["))
                        {
                            // @ds.Table.Field[cond][.Agg]: the data source reads the whole aggregate (over its model)
                            GSPExprToken LLast;
                            int LDepth = 0;
                            // Consumes tokens until the brackets balance, or until End so
                            // unbalanced input cannot loop; the raw source text from just after
                            // the token's start through the last consumed token becomes one
                            // variable name for the context to resolve.
                            do
                            {
                                LLast = Next();
                                LDepth += LLast.Is("[") ? 1 : LLast.Is("]") ? -1 : 0;
                            }
                            while (LDepth > 0 && LLast.Kind != TGSPExprTokenKind.End);
                            if (Peek.Is(".") && FAggs.Contains(PeekAt(1).Text))
                            {
                                Next();
                                LLast = Next();
                            }
                            return new GSPExprVariable { Name = FText.Substring(LToken.Pos + 1, LLast.Pos + LLast.Text.Length - LToken.Pos - 1), Rest = new string[0] };
                        }
                        if (LFirst < 0) return new GSPExprVariable { Name = LToken.Text, Rest = new string[0] };
                        // The first segment has to be a data source name, so a ~FK step directly
                        // after '@' is rejected.
                        if (LFirst == 0) throw new GSPExprException("Data source name expected after '@'", FText, LToken.Pos);
                        string[] LRest = new string[LParts.Length - LFirst];
                        Array.Copy(LParts, LFirst, LRest, 0, LRest.Length);
                        // For parts ["ds", "~FK", "Name"], Name becomes "ds" and Rest becomes
                        // ["~FK", "Name"], walked on the record the variable gives.
                        return new GSPExprVariable { Name = string.Join(".", LParts, 0, LFirst), Rest = LRest };
                    }
                case TGSPExprTokenKind.End:
                    throw Error("Operand expected");
            }
            if (Accept("("))
            {
                GSPExprNode LInner = Expr();
                Need(")");
                return LInner;
            }
            // Accepts not where an operand is required, for example after a comparison operator.
            if (Accept("not")) return new GSPExprUnary { Op = "not", Operand = NotExpr() };
            if (Accept("?")) return new GSPExprPath { Outer = true, Segments = Path() };
            if (Peek.Is("~")) return new GSPExprPath { Segments = Path() };
            // Reserved words and non-identifier tokens cannot start an operand.
            if (LToken.Kind != TGSPExprTokenKind.Ident || FReserved.Contains(LToken.Text)) throw Error("Operand expected");
            Next();
            string LName = LToken.Text;
            // Function names are lower-cased, so calls are matched case-insensitively.
            string LLower = LName.ToLowerInvariant();
            if (Peek.Is("("))
            {
                Next();
                GSPExprCall LCall = new GSPExprCall { Name = LLower, Args = new List<GSPExprNode>() };
                // count(*) is recognised only when * is followed directly by ), and leaves Args
                // empty.
                if (LLower == "count" && Peek.Is("*") && PeekAt(1).Is(")"))
                {
                    Next();
                    LCall.Star = true;
                }
                else if (!Peek.Is(")"))
                    do LCall.Args.Add(Expr()); while (Accept(","));
                Need(")");
                // Argument errors from Check are raised again with the source text and the
                // position of the function name.
                try { GSPExprFunctions.Check(LCall); }
                catch (GSPExprException e) { throw new GSPExprException(e.Message, FText, LToken.Pos); }
                return LCall;
            }
            if (Peek.Is("[")) return TableAgg(null, LName);
            // A dotted name is a table aggregate or value set if brackets follow, else an
            // enumeration constant Table.CONST.
            if (Peek.Is(".") && PeekAt(1).Kind == TGSPExprTokenKind.Ident)
            {
                Next();
                string LMember = Next().Text;
                if (Peek.Is("[")) return TableAgg(LName, LMember);
                return new GSPExprConstRef { Table = LName, Name = LMember };
            }
            // Literal words are checked only after the call, bracket and dotted forms, so a word
            // followed by ( is always a call.
            switch (LLower)
            {
                case "true": return new GSPExprConst { Value = true, Type = TGSPExprType.Boolean };
                case "false": return new GSPExprConst { Value = false, Type = TGSPExprType.Boolean };
                // Plain null has type Unknown; the typed spellings below give a null value with a
                // type.
                case "null": return new GSPExprConst();
                case "nullfloat": return new GSPExprConst { Type = TGSPExprType.Float };
                case "nullinteger":
                case "nullint": return new GSPExprConst { Type = TGSPExprType.Integer };
                case "nullstring": return new GSPExprConst { Type = TGSPExprType.String };
                case "nullboolean": return new GSPExprConst { Type = TGSPExprType.Boolean };
                case "nulldatetime":
                case "nulldate": return new GSPExprConst { Type = TGSPExprType.DateTime };
                // today without parentheses is a call to today, so it is evaluated each time.
                case "today": return new GSPExprCall { Name = "today", Args = new List<GSPExprNode>() };
            }
            // Any other identifier is a single-segment field path.
            return new GSPExprPath { Segments = new[] { LName } };
        }

        /// <summary>~FK.~FK2.Field or Field (after '?').</summary>
        private string[] Path()
        {
            List<string> LSegments = new List<string>();
            do
            {
                bool LTilde = Accept("~");
                LSegments.Add((LTilde ? "~" : "") + Name());
            }
            while (Peek.Is(".") && (PeekAt(1).Is("~") || PeekAt(1).Kind == TGSPExprTokenKind.Ident) && Accept("."));
            return LSegments.ToArray();
        }

        private GSPExprNode TableAgg(string ATable, string AField)
        {
            Need("[");
            GSPExprTableAgg LNode = new GSPExprTableAgg { Table = ATable, Field = AField };
            // Empty brackets leave Condition null, which matches every record.
            if (!Peek.Is("]")) LNode.Condition = Expr();
            Need("]");
            // The aggregate suffix is stored in lower case; without one, Agg stays null and the
            // node is a value set.
            if (Peek.Is(".") && PeekAt(1).Kind == TGSPExprTokenKind.Ident && FAggs.Contains(PeekAt(1).Text))
            {
                Next();
                LNode.Agg = Next().Text.ToLowerInvariant();
            }
            return LNode;
        }

        // ---- SQL ----

        private GSPSqlStatement Statement()
        {
            if (Peek.Is("select")) return Query();
            if (Accept("update"))
            {
                // Fields and Values are parallel lists: the value at each index is assigned to the
                // field at the same index.
                GSPSqlUpdate LUpdate = new GSPSqlUpdate { Table = Name() };
                Need("set");
                do
                {
                    string LField = Name();
                    Need("=");
                    LUpdate.Fields.Add(LField);
                    LUpdate.Values.Add(Expr());
                }
                while (Accept(","));
                if (Accept("where")) LUpdate.Where = Expr();
                return LUpdate;
            }
            if (Accept("delete"))
            {
                Need("from");
                GSPSqlDelete LDelete = new GSPSqlDelete { Table = Name() };
                if (Accept("where")) LDelete.Where = Expr();
                return LDelete;
            }
            throw Error("select, update or delete expected");
        }

        private GSPSqlQuery Query()
        {
            GSPSqlQuery LQuery = new GSPSqlQuery();
            do
            {
                // all after union is accepted and ignored, so union and union all parse the same.
                Accept("all");
                LQuery.Parts.Add(Select());
            }
            while (Accept("union"));
            return LQuery;
        }

        private GSPSqlSelect Select()
        {
            Need("select");
            GSPSqlSelect LSelect = new GSPSqlSelect { Distinct = Accept("distinct") };
            do LSelect.Items.Add(Item()); while (Accept(","));
            Need("from");
            if (Accept("("))
            {
                LSelect.Source = Query();
                Need(")");
                // After a subquery, an optional name keyword or as is skipped, followed by an
                // optional alias identifier; none of them is stored.
                if ((Peek.Is("name") && PeekAt(1).Kind == TGSPExprTokenKind.Ident && !FReserved.Contains(PeekAt(1).Text)) || Peek.Is("as")) Next();
                if (Peek.Kind == TGSPExprTokenKind.Ident && !FReserved.Contains(Peek.Text)) Next();
            }
            else
            {
                LSelect.Table = Name();
                // A table alias is skipped and not kept.
                if (Peek.Kind == TGSPExprTokenKind.Ident && !FReserved.Contains(Peek.Text)) Next();
            }
            if (Accept("where")) LSelect.Where = Expr();
            if (Accept("group"))
            {
                Need("by");
                do LSelect.GroupBy.Add(Expr()); while (Accept(","));
            }
            if (Accept("having")) LSelect.Having = Expr();
            if (Accept("order"))
            {
                Need("by");
                do
                {
                    // Descending grows in step with OrderBy and holds one flag per key; a key with
                    // no direction sorts ascending.
                    LSelect.OrderBy.Add(Expr());
                    bool LDesc = Accept("desc");
                    if (!LDesc) Accept("asc");
                    LSelect.Descending.Add(LDesc);
                }
                while (Accept(","));
            }
            return LSelect;
        }

        private GSPSqlItem Item()
        {
            GSPSqlItem LItem = new GSPSqlItem();
            // * returns with no expression and no alias, before the alias check below.
            if (Accept("*")) return LItem;
            LItem.Expr = Expr();
            if (Accept("as") || (Peek.Kind == TGSPExprTokenKind.Ident && !FReserved.Contains(Peek.Text)))
                LItem.Alias = Name();
            else
            {
                GSPExprPath LPath = LItem.Expr as GSPExprPath;
                // Without an explicit alias, a path is named by its last segment with the ~
                // removed: ~FK.Name gives Name.
                if (LPath != null) LItem.Alias = LPath.Segments[LPath.Segments.Length - 1].TrimStart('~');
                GSPExprTableAgg LAgg = LItem.Expr as GSPExprTableAgg;
                if (LAgg != null) LItem.Alias = LAgg.Field;
                GSPExprCall LCall = LItem.Expr as GSPExprCall;
                // An aggregate over a path takes the path's last segment as its alias, so
                // sum(~FK.Amount) gives Amount.
                if (LCall != null && LCall.IsAggregate && LCall.Args.Count == 1 && LCall.Args[0] is GSPExprPath)
                    LItem.Alias = ((GSPExprPath)LCall.Args[0]).Segments[((GSPExprPath)LCall.Args[0]).Segments.Length - 1].TrimStart('~');
            }
            // Column properties are written as :[key=value; key=value], and each value is stored
            // as the raw text of a single token.
            if (Accept(":"))
            {
                Need("[");
                do
                {
                    string LKey = Name();
                    Need("=");
                    GSPExprToken LValue = Next();
                    if (LValue.Kind == TGSPExprTokenKind.End || LValue.Is("]") || LValue.Is(";")) throw Error("Value expected");
                    LItem.Props[LKey] = LValue.Text;
                }
                while (Accept(";"));
                Need("]");
            }
            // An expression that yields no default name, such as A + B, must be given one with as.
            if (LItem.Alias == null) throw Error("Alias (as Name) expected for a computed column");
            return LItem;
        }
    }
}
