using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Braletor.GSP.Core
{
    internal enum TGSPExprTokenKind { Number, Str, Ident, Variable, Op, End }

    internal sealed class GSPExprToken
    {
        public TGSPExprTokenKind Kind;
        public string Text;
        public object Value;
        /// <summary>
        /// Zero-based offset of the token in the source text, used for error positions.
        /// </summary>
        public int Pos;

        public bool Is(string AText)
        {
            // Only operators and identifiers match, case-insensitively, so a string literal
            // 'select' never passes for the keyword.
            return (Kind == TGSPExprTokenKind.Op || Kind == TGSPExprTokenKind.Ident)
                && string.Equals(Text, AText, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return Kind == TGSPExprTokenKind.End ? "end of text" : "'" + Text + "'";
        }
    }

    /// <summary>Splits expression and SQL text into tokens.</summary>
    internal static class GSPExprLexer
    {
        /// <summary>
        /// Two-character operators, tried before the single character so that '&lt;=' becomes one
        /// token.
        /// </summary>
        private static readonly string[] FOps = { "<>", "<=", ">=", "!=", "==" };

        public static List<GSPExprToken> Tokenize(string AText)
        {
            List<GSPExprToken> LTokens = new List<GSPExprToken>();
            int i = 0, n = AText.Length;
            while (true)
            {
                while (i < n)
                {
                    if (char.IsWhiteSpace(AText[i])) i++;
                    else if (AText[i] == '/' && i + 1 < n && AText[i + 1] == '*')
                    {
                        int LEnd = AText.IndexOf("*/", i + 2, StringComparison.Ordinal);
                        i = LEnd < 0 ? n : LEnd + 2;
                    }
                    else if (AText[i] == '-' && i + 1 < n && AText[i + 1] == '-')
                    {
                        while (i < n && AText[i] != '\n') i++;
                    }
                    else break;
                }
                // The token is added before its kind is known, so the End token also carries the
                // position of the text's end.
                GSPExprToken LToken = new GSPExprToken { Pos = i };
                LTokens.Add(LToken);
                if (i >= n)
                {
                    LToken.Kind = TGSPExprTokenKind.End;
                    LToken.Text = "";
                    return LTokens;
                }
                char c = AText[i];
                // A leading dot needs a digit after it, so .5 is a number while a lone dot is an
                // operator.
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(AText[i + 1])))
                {
                    int LStart = i;
                    while (i < n && char.IsDigit(AText[i])) i++;
                    bool LReal = false;
                    // A dot with no digit after it, as in 1.x, ends the number and becomes an
                    // operator token.
                    if (i < n && AText[i] == '.' && i + 1 < n && char.IsDigit(AText[i + 1]))
                    {
                        LReal = true;
                        i++;
                        while (i < n && char.IsDigit(AText[i])) i++;
                    }
                    // An exponent needs digits, with an optional sign: 1e5 and 2E-3 are reals,
                    // while 1e alone lexes as 1 followed by the identifier e.
                    if (i < n && (AText[i] == 'e' || AText[i] == 'E') && i + 1 < n
                        && (char.IsDigit(AText[i + 1]) || ((AText[i + 1] == '-' || AText[i + 1] == '+') && i + 2 < n && char.IsDigit(AText[i + 2]))))
                    {
                        LReal = true;
                        i += 2;
                        while (i < n && char.IsDigit(AText[i])) i++;
                    }
                    LToken.Kind = TGSPExprTokenKind.Number;
                    LToken.Text = AText.Substring(LStart, i - LStart);
                    int LInt;
                    // Integers too large for int, such as 3000000000, fall back to double.
                    if (!LReal && int.TryParse(LToken.Text, NumberStyles.None, CultureInfo.InvariantCulture, out LInt))
                        LToken.Value = LInt;
                    else
                        LToken.Value = double.Parse(LToken.Text, CultureInfo.InvariantCulture);
                }
                else if (c == '\'' || c == '"')
                {
                    StringBuilder LText = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new GSPExprException("Unterminated string", AText, LToken.Pos);
                        if (AText[i] == c)
                        {
                            // A doubled quote is a literal quote, so 'it''s' gives it's; either
                            // quote character opens a string, and only the same one closes it.
                            if (i + 1 < n && AText[i + 1] == c) { LText.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        LText.Append(AText[i++]);
                    }
                    LToken.Kind = TGSPExprTokenKind.Str;
                    LToken.Value = LToken.Text = LText.ToString();
                }
                else if (IsIdentStart(c))
                {
                    int LStart = i;
                    while (i < n && IsIdentPart(AText[i])) i++;
                    LToken.Kind = TGSPExprTokenKind.Ident;
                    LToken.Text = AText.Substring(LStart, i - LStart);
                }
                else if (c == '@')
                {
                    // @dsX, @dsX.Field, @Frame.dsX.~FK.Field: one token, the text after '@'
                    int LStart = ++i;
                    // A dot joins the variable only when an identifier start or '~' follows it, so
                    // @ds.Name is one token, while in "@ds." the dot is left out.
                    while (i < n && (IsIdentPart(AText[i]) || AText[i] == '~'
                        || (AText[i] == '.' && i + 1 < n && (IsIdentStart(AText[i + 1]) || AText[i + 1] == '~')))) i++;
                    // An '@' with nothing name-like after it is an error.
                    if (i == LStart) throw new GSPExprException("Variable name expected", AText, LToken.Pos);
                    LToken.Kind = TGSPExprTokenKind.Variable;
                    LToken.Text = AText.Substring(LStart, i - LStart);
                }
                else
                {
                    LToken.Kind = TGSPExprTokenKind.Op;
                    LToken.Text = c.ToString();
                    if (i + 1 < n)
                    {
                        // The two-character candidate is kept only when it is listed, so '=<'
                        // stays two tokens.
                        string LTwo = AText.Substring(i, 2);
                        if (Array.IndexOf(FOps, LTwo) >= 0) LToken.Text = LTwo;
                    }
                    // This check runs after the text is chosen; every listed two-character
                    // operator starts with an allowed character.
                    if ("+-*/%=<>()[],.;:~?!".IndexOf(c) < 0)
                        throw new GSPExprException("Unexpected character '" + c + "'", AText, i);
                    i += LToken.Text.Length;
                }
            }
        }

        private static bool IsIdentStart(char c)
        {
            // '#' may start an identifier but cannot appear later in it, and a digit cannot start
            // one.
            return char.IsLetter(c) || c == '_' || c == '#';
        }

        private static bool IsIdentPart(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }

    /// <summary>Error in an expression or SQL statement (parse or evaluation).</summary>
    public class GSPExprException : GSPException
    {
        public GSPExprException(string AMessage) : base(AMessage)
        {
        }

        /// <summary>
        /// The position is shown one-based, followed by the whole text in quotes.
        /// </summary>
        public GSPExprException(string AMessage, string AText, int APos)
            : base(string.Format("{0} at position {1} in \"{2}\"", AMessage, APos + 1, AText))
        {
        }
    }
}
