using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>A list of strings.</summary>
    public class TStringDynArray : List<string>
    {
    }

    /// <summary>Helpers for expressions, field names and record order.</summary>
    public static class GSPHelper
    {
        /// <summary>The non-empty parts of AText between ADelimiter, trimmed.</summary>
        public static TStringDynArray ExtractDelimitedStrings(string AText, char ADelimiter)
        {
            TStringDynArray LResult = new TStringDynArray();
            foreach (string LPart in (AText ?? "").Split(ADelimiter))
                if (LPart.Trim().Length > 0)
                    LResult.Add(LPart.Trim());
            return LResult;
        }

        /// <summary>The expression without surrounding blanks and one pair of enclosing brackets.</summary>
        public static string TrimExpression(string AExpr)
        {
            string LExpr = (AExpr ?? "").Trim();
            if (LExpr.Length > 1 && LExpr[0] == '[' && LExpr[LExpr.Length - 1] == ']')
                LExpr = LExpr.Substring(1, LExpr.Length - 2).Trim();
            return LExpr;
        }

        /// <summary>The field name without blanks, brackets and a leading table name ("T.F" gives "F").</summary>
        public static string TrimFieldName(string AFieldName)
        {
            string LName = TrimExpression(AFieldName);
            int LDot = LName.LastIndexOf('.');
            return LDot >= 0 && LName.IndexOf('~') < 0 ? LName.Substring(LDot + 1) : LName;
        }

        /// <summary>Gives ARecord the order number (AOrderField, default _SeqNo) for position AIndex among the records
        /// of AView (-1: after the last); the records from that position on move one place down.</summary>
        public static void SetInsertRecordOrderNo(IGSPRecordSet AView, IGSPRecord ARecord, int AIndex, string AOrderField)
        {
            SetOrderNo(ToList(AView), ARecord, AIndex, AOrderField);
        }

        /// <summary>Like SetInsertRecordOrderNo, among the records APeers.</summary>
        public static void SetOrderNo(List<IGSPRecord> APeers, IGSPRecord ARecord, int AIndex, string AOrderField)
        {
            string LField = string.IsNullOrEmpty(AOrderField) ? "_SeqNo" : AOrderField;
            List<IGSPRecord> LRecords = APeers.FindAll(r => r != ARecord);
            LRecords.Sort((a, b) => a.GetAsFloat(LField).CompareTo(b.GetAsFloat(LField)));
            if (AIndex < 0 || AIndex >= LRecords.Count)
            {
                ARecord.SetAsInteger(LField, LRecords.Count == 0 ? 1 : LRecords[LRecords.Count - 1].GetAsInteger(LField) + 1);
                return;
            }
            int LSeqNo = LRecords[AIndex].GetAsInteger(LField);
            for (int i = LRecords.Count - 1; i >= AIndex; i--)
                LRecords[i].SetAsInteger(LField, LRecords[i].GetAsInteger(LField) + 1);
            ARecord.SetAsInteger(LField, LSeqNo);
        }

        /// <summary>Gives a record of a tree table with a level code (_LevelCode) its code: its parent's code and three digits,
        /// one more than its siblings' highest; its children get theirs below it. Nothing for another table.</summary>
        public static void SetLevelCode(IGSPRecord ARecord)
        {
            IGSPTable LTable = ARecord.Table;
            string LParentKey = LTable == null ? null : LTable.TableSchema.ParentKey;
            if (string.IsNullOrEmpty(LParentKey) || ARecord.FindField("_LevelCode") == null)
                return;
            object LParentID = ARecord.GetIsNull(LParentKey) ? null : ARecord.GetValue(LParentKey);
            IGSPRecord LParent = LParentID == null ? null : LTable.FindByID(Convert.ToInt32(LParentID));
            if (LParent != null && LParent.GetIsNull("_LevelCode"))
                SetLevelCode(LParent);
            string LPrefix = LParent == null ? "" : LParent.GetAsString("_LevelCode");
            int LLast = 0, LNumber;
            List<IGSPRecord> LChildren = new List<IGSPRecord>();
            for (int i = 0; i < LTable.RecordCount; i++)
            {
                IGSPRecord LOther = LTable[i];
                string LCode = LOther.GetAsString("_LevelCode") ?? "";
                if (LOther != ARecord && Equals(LOther.GetIsNull(LParentKey) ? null : LOther.GetValue(LParentKey), LParentID) && LCode.Length == LPrefix.Length + 3
                    && LCode.StartsWith(LPrefix, StringComparison.Ordinal) && int.TryParse(LCode.Substring(LPrefix.Length), out LNumber))
                    LLast = Math.Max(LLast, LNumber);
                if (!LOther.GetIsNull(LParentKey) && Convert.ToInt32(LOther.GetValue(LParentKey)) == ARecord.ID && LOther != ARecord)
                    LChildren.Add(LOther);
            }
            ARecord.SetAsString("_LevelCode", LPrefix + (LLast + 1).ToString("000"));
            foreach (IGSPRecord LChild in LChildren)
                LChild.SetIsNull("_LevelCode", true);
            foreach (IGSPRecord LChild in LChildren)
                SetLevelCode(LChild);
        }

        /// <summary>The records of ARecords in their order.</summary>
        public static List<IGSPRecord> ToList(IGSPRecordSet ARecords)
        {
            List<IGSPRecord> LResult = new List<IGSPRecord>();
            for (int i = 0; ARecords != null && i < ARecords.RecordCount; i++)
                LResult.Add(ARecords.GetRecords(i));
            return LResult;
        }
    }

    /// <summary>Debug checks.</summary>
    public static class GSPDebug
    {
        public static void Assert(bool ACondition, string AMessage)
        {
            Debug.Assert(ACondition, AMessage);
        }
    }

    /// <summary>A change refused by a model rule (constraint).</summary>
    public class GSPModelConstraintException : GSPException
    {
        public GSPModelConstraintException(string AMessage, int AErrorCode) : base(AMessage, AErrorCode)
        {
        }
    }

    /// <summary>Frames, forms and components that own data components.</summary>
    public interface IGSPComponent
    {
        string Name { get; }
    }

    /// <summary>Base of the user controls (frames) that hold data components.</summary>
    public class GSPUserControl : UserControl, IGSPComponent
    {
    }

    /// <summary>Base of the forms that hold data components.</summary>
    public class GSPForm : Form, IGSPComponent
    {
    }

    /// <summary>A tab control whose tab headers are hidden: code switches the page shown (SelectedIndex, SelectedTab).</summary>
    public class WizardPage : TabControl
    {
        public WizardPage()
        {
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new System.Drawing.Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }
    }
}
