/*
 * Turns grid settings into XML and back. Read first converts a record grid file to the grid shape.
 * It clears the setting, adds title rows and tables, and only then calls ColSettings.SetCount, so
 * every title row and table ends up with one cell or field setting per column. Later passes fill
 * those slots by position and drop surplus elements. ReadRecordSetting does the same for record
 * grids, converting a grid file the other way first. The writer emits the element and attribute
 * names the reader expects: booleans as "1"/"0" and null strings as "".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Braletor.Common.Xml;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm.Grids.Settings
{
    /// <summary>Reads grid settings (.GSF; a record grid file, &lt;RecordGridSetting&gt;, is read as one column per field):
    /// &lt;GridSetting AllowSort ShowAsTree CellFilling&gt; &lt;Col Width Visible Enabled VisibleCondition SuitType/&gt;...
    /// &lt;TitleRow Height&gt;&lt;Cell Caption MergeID/&gt;...&lt;/TitleRow&gt;...
    /// &lt;Table Database Table RowHeight&gt;&lt;Field EditFieldName DisplayExpr DisplayFormat ReadonlyExpr/&gt;... rules &lt;/Table&gt;...
    /// Rules: &lt;ReadonlyRule Name RecordCondition FieldCondition Readonly/&gt;, &lt;ImageRule ... ImageIndex ImageLayout/&gt;.
    /// &lt;RepeatCol Table Condition Order Width Detail RowKey ColKey DisplayField EditFieldName&gt;&lt;Cell Caption/&gt;... (a
    /// caption expression per title row) &lt;/RepeatCol&gt;: see GSPDBRepeatColSetting.</summary>
    public static class GSPDBGridSettingXMLReader
    {
        public static void Read(string AFileName, GSPDBGridSetting ASetting)
        {
            // XElement.Load takes a file path or URI and throws if the file is missing or is not
            // well-formed XML.
            Read(XElement.Load(AFileName), ASetting);
        }

        public static void Read(IXMLNode ANode, GSPDBGridSetting ASetting)
        {
            // The node is re-parsed from its XML text, so later changes to the parsed tree never
            // reach ANode.
            Read(XElement.Parse(ANode.XML), ASetting);
        }

        public static void Read(XElement ARoot, GSPDBGridSetting ASetting)
        {
            // A record grid root is rewritten in memory into a GridSetting element, so the rest of
            // this method reads one layout only.
            if (ARoot.Name.LocalName == "RecordGridSetting")
                ARoot = RecordToGrid(ARoot);
            // Clear leaves exactly one title row, so the loop below reuses it for the first
            // TitleRow element. With three TitleRow elements, row 0 is reused and rows 1 and 2 are
            // added.
            ASetting.Clear();
            ASetting.AllowSort = Bool(ARoot, "AllowSort", true);
            ASetting.ShowAsTree = Bool(ARoot, "ShowAsTree", false);
            ASetting.CellFilling = Bool(ARoot, "CellFilling", false);
            int LTitle = 0;
            foreach (XElement LRow in ARoot.Elements("TitleRow"))
            {
                if (LTitle++ > 0)
                    ASetting.TitleRows.Add(new GSPDBTitleRow(ASetting.TitleRows));
                ASetting.TitleRows[LTitle - 1].RowHeight = Int(LRow, "Height", 22);
            }
            foreach (XElement LTable in ARoot.Elements("Table"))
                ASetting.TableSettings.Add(new GSPDBTableSetting(ASetting.TableSettings)
                {
                    RefDatabaseName = (string)LTable.Attribute("Database"),
                    RefTableName = (string)LTable.Attribute("Table"),
                    DefRowHeight = Int(LTable, "RowHeight", 22)
                });
            // Columns are counted before any are filled, because SetCount needs the final count to
            // size the title cells and field settings of the rows and tables made above.
            int LCount = 0;
            foreach (XElement LCol in ARoot.Elements("Col"))
                LCount++;
            ASetting.ColSettings.SetCount(LCount);
            int i = 0;
            foreach (XElement LCol in ARoot.Elements("Col"))
            {
                GSPDBColSetting LSetting = ASetting.ColSettings[i++];
                LSetting.DisplayWidth = Int(LCol, "Width", 80);
                LSetting.Visible = Bool(LCol, "Visible", true);
                LSetting.Enabled = Bool(LCol, "Enabled", true);
                LSetting.VisibleCondition = (string)LCol.Attribute("VisibleCondition");
                LSetting.CellSuitType = Enum(LCol, "SuitType", GSPCellSuitType.GSP_CELLSUIT_CAPTION_FIELD);
            }
            // r walks the TitleRow elements in the same order as the first loop, so TitleRows[r]
            // is the row created for this element.
            int r = 0;
            foreach (XElement LRow in ARoot.Elements("TitleRow"))
            {
                int c = 0;
                // Cells past the column count are ignored. A row with fewer cells leaves the
                // remaining ones with a null Caption and MergeID 0.
                foreach (XElement LCell in LRow.Elements("Cell"))
                    if (c < LCount)
                    {
                        GSPDBTitleCell LTitleCell = ASetting.TitleRows[r].Cells[c++];
                        LTitleCell.Caption = (string)LCell.Attribute("Caption");
                        LTitleCell.MergeID = Int(LCell, "MergeID", 0);
                        LTitleCell.CellFormat = (string)LCell.Attribute("CellFormat");
                    }
                r++;
            }
            int t = 0;
            foreach (XElement LTable in ARoot.Elements("Table"))
            {
                // TableSettings[t] matches this element because the tables were added in document
                // order after Clear emptied the list.
                GSPDBTableSetting LSetting = ASetting.TableSettings[t++];
                int f = 0;
                foreach (XElement LField in LTable.Elements("Field"))
                    if (f < LCount)
                        ReadField(LField, LSetting.FieldSettings[f++]);
                ReadRules(LTable, LSetting.Rules);
            }
            foreach (XElement LRepeat in ARoot.Elements("RepeatCol"))
            {
                GSPDBRepeatColSetting LSetting = new GSPDBRepeatColSetting { Table = (string)LRepeat.Attribute("Table"),
                    Condition = (string)LRepeat.Attribute("Condition"), Order = (string)LRepeat.Attribute("Order"), DisplayWidth = Int(LRepeat, "Width", 80),
                    Detail = (string)LRepeat.Attribute("Detail"), RowKey = (string)LRepeat.Attribute("RowKey"), ColKey = (string)LRepeat.Attribute("ColKey"),
                    DisplayField = (string)LRepeat.Attribute("DisplayField"), EditFieldName = (string)LRepeat.Attribute("EditFieldName") };
                // Each Cell gives the caption expression for one title row, in title-row order.
                foreach (XElement LCell in LRepeat.Elements("Cell"))
                    LSetting.Captions.Add((string)LCell.Attribute("Caption"));
                ASetting.RepeatCols.Add(LSetting);
            }
        }

        /// <summary>Reads a record grid setting (.RGF): &lt;RecordGridSetting&gt;&lt;Record DataSource&gt;&lt;Field Caption
        /// EditFieldName DisplayExpr/&gt;... rules &lt;/Record&gt;...</summary>
        public static void ReadRecordSetting(XElement ARoot, GSPDBRecordGridSetting ASetting)
        {
            // A GridSetting root is reshaped into Record elements: one per table, with captions
            // taken from the first title row.
            if (ARoot.Name.LocalName == "GridSetting")
                ARoot = GridToRecord(ARoot);
            // Clearing first makes a read replace the record settings rather than append to them.
            ASetting.RecordSettings.Clear();
            foreach (XElement LRecord in ARoot.Elements("Record"))
            {
                GSPDBRecordSetting LSetting = new GSPDBRecordSetting { DataSourceName = (string)LRecord.Attribute("DataSource") };
                foreach (XElement LField in LRecord.Elements("Field"))
                {
                    GSPDBRecordFieldSetting LFieldSetting = new GSPDBRecordFieldSetting { Caption = (string)LField.Attribute("Caption") };
                    ReadField(LField, LFieldSetting);
                    LSetting.FieldSettings.Add(LFieldSetting);
                }
                ReadRules(LRecord, LSetting.Rules);
                ASetting.RecordSettings.Add(LSetting);
            }
        }

        /// <summary>A record setting file read as a grid: a column per field of the first record, captioned.</summary>
        private static XElement RecordToGrid(XElement ARoot)
        {
            // Only the first Record is used. With none, the grid gets no columns, one empty title
            // row and one empty table.
            XElement LRecord = ARoot.Element("Record") ?? new XElement("Record");
            XElement LGrid = new XElement("GridSetting");
            XElement LTitle = new XElement("TitleRow");
            XElement LTable = new XElement("Table");
            foreach (XElement LField in LRecord.Elements("Field"))
            {
                // Each field becomes a column whose width comes from the field's Width attribute,
                // or "80" when the attribute is absent.
                LGrid.Add(new XElement("Col", new XAttribute("Width", (string)LField.Attribute("Width") ?? "80")));
                LTitle.Add(new XElement("Cell", new XAttribute("Caption", (string)LField.Attribute("Caption") ?? "")));
                // The Field element is copied whole, so ReadField later finds the same attributes
                // under the Table element.
                LTable.Add(new XElement(LField));
            }
            // Every non-Field child is copied. ReadRules later keeps only ReadonlyRule and
            // ImageRule, so other elements are carried along and ignored.
            foreach (XElement LRule in LRecord.Elements())
                if (LRule.Name.LocalName != "Field")
                    LTable.Add(new XElement(LRule));
            LGrid.Add(LTitle, LTable);
            return LGrid;
        }

        /// <summary>A grid setting file read as a record grid: a record per table, a row per column (the title captions).</summary>
        private static XElement GridToRecord(XElement ARoot)
        {
            XElement LResult = new XElement("RecordGridSetting");
            List<XElement> LCells = new List<XElement>();
            // Captions come only from the first TitleRow. Captions in later title rows are not
            // used.
            XElement LTitle = ARoot.Element("TitleRow");
            if (LTitle != null)
                LCells.AddRange(LTitle.Elements("Cell"));
            foreach (XElement LTable in ARoot.Elements("Table"))
            {
                XElement LRecord = new XElement("Record");
                int i = 0;
                foreach (XElement LField in LTable.Elements())
                {
                    XElement LCopy = new XElement(LField);
                    if (LField.Name.LocalName == "Field")
                        LCopy.SetAttributeValue("Caption", i < LCells.Count ? (string)LCells[i].Attribute("Caption") : (string)LField.Attribute("EditFieldName"));
                    // i counts Field elements only, so rules placed between fields do not shift
                    // captions. For Field, ReadonlyRule, Field, the fields get cells 0 and 1.
                    if (LField.Name.LocalName == "Field")
                        i++;
                    LRecord.Add(LCopy);
                }
                LResult.Add(LRecord);
            }
            return LResult;
        }

        private static void ReadField(XElement AField, GSPDBFieldSetting ASetting)
        {
            // A missing attribute gives null, and the writer stores null as "". A value read back
            // from the writer's output is therefore "" rather than null.
            ASetting.EditFieldName = (string)AField.Attribute("EditFieldName");
            ASetting.DisplayExpr = (string)AField.Attribute("DisplayExpr");
            ASetting.DisplayFormat = (string)AField.Attribute("DisplayFormat");
            ASetting.ReadonlyExpr = (string)AField.Attribute("ReadonlyExpr");
        }

        private static void ReadRules(XElement AOwner, GSPDBGridRules ARules)
        {
            // Rules are added in document order after any already in ARules. Callers rely on the
            // new owner (a fresh table or record setting) starting with an empty list.
            foreach (XElement LRule in AOwner.Elements())
                if (LRule.Name.LocalName == "ReadonlyRule" || LRule.Name.LocalName == "ImageRule")
                {
                    // The element name alone decides the rule type. Create returns a read-only
                    // rule for anything but DBImageRule.
                    GSPDBGridRule LGridRule = GSPDBGridRule.Create(LRule.Name.LocalName == "ImageRule" ? GSPGridRuleType.DBImageRule : GSPGridRuleType.DBReadOnlyRule);
                    ReadRule(LRule, LGridRule);
                    ARules.Add(LGridRule);
                }
        }

        /// <summary>
        /// This is also used by GSPDBGridRule.LoadFromStream, which parses one rule element written
        /// by RuleToXml.
        /// </summary>
        internal static void ReadRule(XElement AElement, GSPDBGridRule ARule)
        {
            ARule.RuleName = (string)AElement.Attribute("Name");
            ARule.RecordCondition = (string)AElement.Attribute("RecordCondition");
            ARule.FieldCondition = (string)AElement.Attribute("FieldCondition");
            // A read-only rule with no Readonly attribute is read-only. An image rule with no
            // ImageIndex gets -1, and with no ImageLayout gets ilNone.
            if (ARule is GSPDBReadonlyRule)
                ((GSPDBReadonlyRule)ARule).Readonly = Bool(AElement, "Readonly", true);
            else
            {
                ((GSPDBImageRule)ARule).ImageIndex = Int(AElement, "ImageIndex", -1);
                ((GSPDBImageRule)ARule).ImageLayout = Enum(AElement, "ImageLayout", TCellImageLayout.ilNone);
            }
        }

        internal static bool Bool(XElement AElement, string AName, bool ADefault)
        {
            string LValue = (string)AElement.Attribute(AName);
            // A missing or empty attribute gives ADefault. "1", "-1" or "true" in any case gives
            // true. Anything else, such as "0", "yes" or " true", gives false.
            return string.IsNullOrEmpty(LValue) ? ADefault : LValue == "1" || LValue == "-1" || string.Equals(LValue, "true", StringComparison.OrdinalIgnoreCase);
        }

        internal static int Int(XElement AElement, string AName, int ADefault)
        {
            int LValue;
            // Parsing uses the invariant culture with integer style, so "12" gives 12, while
            // "1,000", "abc", a missing attribute or an out-of-range number give ADefault.
            return int.TryParse((string)AElement.Attribute(AName), NumberStyles.Integer, CultureInfo.InvariantCulture, out LValue) ? LValue : ADefault;
        }

        private static T Enum<T>(XElement AElement, string AName, T ADefault) where T : struct
        {
            T LValue;
            // Names are matched without regard to case, and numeric strings are also accepted by
            // Enum.TryParse. A missing attribute parses as null and yields ADefault.
            return System.Enum.TryParse((string)AElement.Attribute(AName), true, out LValue) ? LValue : ADefault;
        }
    }

    /// <summary>Reads record grid settings (.RGF).</summary>
    public static class GSPDBRecordGridSettingXMLReader
    {
        public static void Read(string AFileName, GSPDBRecordGridSetting ASetting)
        {
            GSPDBGridSettingXMLReader.ReadRecordSetting(XElement.Load(AFileName), ASetting);
        }

        public static void Read(IXMLNode ANode, GSPDBRecordGridSetting ASetting)
        {
            GSPDBGridSettingXMLReader.ReadRecordSetting(XElement.Parse(ANode.XML), ASetting);
        }
    }

    /// <summary>Writes grid settings in the form GSPDBGridSettingXMLReader reads.</summary>
    public static class GSPDBGridSettingXMLWriter
    {
        public static void Write(IXMLDocument ADocument, GSPDBGridSetting ASetting)
        {
            // The document's whole XML is replaced by the serialized setting.
            ADocument.XML = ToXml(ASetting).ToString();
        }

        public static void Write(string AFileName, GSPDBGridSetting ASetting)
        {
            ToXml(ASetting).Save(AFileName);
        }

        public static XElement ToXml(GSPDBGridSetting ASetting)
        {
            // Root flags are always written as "1"/"0", so Bool reads them back without falling to
            // its defaults.
            XElement LRoot = new XElement("GridSetting", new XAttribute("AllowSort", B(ASetting.AllowSort)),
                new XAttribute("ShowAsTree", B(ASetting.ShowAsTree)), new XAttribute("CellFilling", B(ASetting.CellFilling)));
            // Columns are written in list order, and the reader assigns them back by position.
            foreach (GSPDBColSetting LCol in ASetting.ColSettings)
                LRoot.Add(new XElement("Col", new XAttribute("Width", LCol.DisplayWidth), new XAttribute("Visible", B(LCol.Visible)),
                    new XAttribute("Enabled", B(LCol.Enabled)), new XAttribute("VisibleCondition", LCol.VisibleCondition ?? ""),
                    new XAttribute("SuitType", LCol.CellSuitType)));
            foreach (GSPDBTitleRow LRow in ASetting.TitleRows)
            {
                XElement LElement = new XElement("TitleRow", new XAttribute("Height", LRow.RowHeight));
                foreach (GSPDBTitleCell LCell in LRow.Cells)
                    LElement.Add(new XElement("Cell", new XAttribute("Caption", LCell.Caption ?? ""), new XAttribute("MergeID", LCell.MergeID),
                        new XAttribute("CellFormat", LCell.CellFormat ?? "")));
                LRoot.Add(LElement);
            }
            foreach (GSPDBTableSetting LTable in ASetting.TableSettings)
            {
                XElement LElement = new XElement("Table", new XAttribute("Database", LTable.RefDatabaseName ?? ""),
                    new XAttribute("Table", LTable.RefTableName ?? ""), new XAttribute("RowHeight", LTable.DefRowHeight));
                // FieldSettings was sized by SetCount, so each Table element has one Field per
                // column and the reader maps them back by position.
                foreach (GSPDBFieldSetting LField in LTable.FieldSettings)
                    LElement.Add(new XElement("Field", new XAttribute("EditFieldName", LField.EditFieldName ?? ""),
                        new XAttribute("DisplayExpr", LField.DisplayExpr ?? ""), new XAttribute("DisplayFormat", LField.DisplayFormat ?? ""),
                        new XAttribute("ReadonlyExpr", LField.ReadonlyExpr ?? "")));
                foreach (GSPDBGridRule LRule in LTable.Rules)
                    LElement.Add(RuleToXml(LRule));
                LRoot.Add(LElement);
            }
            return LRoot;
        }

        internal static XElement RuleToXml(GSPDBGridRule ARule)
        {
            // Any rule that is not a GSPDBImageRule is written as ReadonlyRule, matching Create on
            // the reading side.
            XElement LElement = new XElement(ARule is GSPDBImageRule ? "ImageRule" : "ReadonlyRule", new XAttribute("Name", ARule.RuleName ?? ""),
                new XAttribute("RecordCondition", ARule.RecordCondition ?? ""), new XAttribute("FieldCondition", ARule.FieldCondition ?? ""));
            if (ARule is GSPDBReadonlyRule)
                LElement.Add(new XAttribute("Readonly", B(((GSPDBReadonlyRule)ARule).Readonly)));
            else
            {
                LElement.Add(new XAttribute("ImageIndex", ((GSPDBImageRule)ARule).ImageIndex));
                LElement.Add(new XAttribute("ImageLayout", ((GSPDBImageRule)ARule).ImageLayout));
            }
            return LElement;
        }

        private static string B(bool AValue)
        {
            // "1"/"0" are among the forms Bool accepts, so written flags round-trip exactly.
            return AValue ? "1" : "0";
        }
    }
}
