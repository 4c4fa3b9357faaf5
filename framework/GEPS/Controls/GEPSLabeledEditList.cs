using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;

namespace Braletor.GEPS.Controls
{
    /// <summary>One labeled editor of a labeled edit list (.LEF): a caption and the field it edits; shown while
    /// VisibleCondition holds, editable while EnableCondition holds (expressions, "True"/"False").</summary>
    public class GSPLabeledEditItem
    {
        public string Identity { get; set; }
        public string Caption { get; set; }
        public string EditFieldName { get; set; }
        public string VisibleCondition { get; set; }
        public string EnableCondition { get; set; }
        public int Width { get; set; } = 100;
    }

    /// <summary>Labeled editors read from a .LEF file (&lt;RecordGridSetting&gt;&lt;Record&gt;&lt;Field Caption EditFieldName
    /// Identity VisibleCondition EnableCondition Width/&gt;...): BuildToolbar shows them on a toolbar as a caption and a
    /// text box bound to the data source's field (a list of its values where the field's schema names them).</summary>
    public class GEPSLabeledEditList : List<GSPLabeledEditItem>
    {
        public void LoadFromXML(string AFileName)
        {
            Clear();
            if (string.IsNullOrEmpty(AFileName) || !System.IO.File.Exists(AFileName))
                return;
            foreach (XElement LField in XElement.Load(AFileName).Descendants("Field"))
                Add(new GSPLabeledEditItem
                {
                    Caption = (string)LField.Attribute("Caption"),
                    Identity = (string)LField.Attribute("Identity") ?? (string)LField.Attribute("Caption"),
                    EditFieldName = (string)LField.Attribute("EditFieldName"),
                    VisibleCondition = (string)LField.Attribute("VisibleCondition"),
                    EnableCondition = (string)LField.Attribute("EnableCondition"),
                    Width = (int?)LField.Attribute("Width") ?? 100
                });
        }

        /// <summary>The item whose Identity (or Caption) is AIdentity; null when none.</summary>
        public GSPLabeledEditItem FindByIdentity(string AIdentity)
        {
            return Find(i => string.Equals(i.Identity, AIdentity, StringComparison.OrdinalIgnoreCase)
                || string.Equals(i.Caption, AIdentity, StringComparison.OrdinalIgnoreCase));
        }

        public void Move(int AFrom, int ATo)
        {
            GSPLabeledEditItem LItem = this[AFrom];
            RemoveAt(AFrom);
            Insert(Math.Min(Math.Max(ATo, 0), Count), LItem);
        }

        /// <summary>Adds a caption and an editor bound to ADataSource per visible item to the toolbar.</summary>
        public void BuildToolbar(C1ToolBar AToolBar, GSPDBDataSource ADataSource)
        {
            foreach (GSPLabeledEditItem LItem in this)
            {
                if (!Condition(LItem.VisibleCondition, ADataSource))
                    continue;
                Label LLabel = new Label { Text = LItem.Caption, AutoSize = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
                // a field whose schema names its values (Items=) is chosen from them, as DJCBKMGJ's 入账标记/挂接标记
                string[] LValues = Braletor.GSP.WinForm.Grids.GSPDBGrid.ItemsOf(ADataSource == null || ADataSource.CurrentRecord == null ? null : ADataSource.CurrentRecord.FindField(LItem.EditFieldName));
                Control LEdit;
                if (LValues != null)
                {
                    GSPDBComboBox LCombo = new GSPDBComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = LItem.Width };
                    LCombo.Items.AddRange(LValues);
                    LCombo.DataSource = ADataSource;
                    LCombo.FieldName = LItem.EditFieldName;
                    LCombo.EnableExpr = LItem.EnableCondition;
                    LEdit = LCombo;
                }
                else
                    LEdit = new GSPDBTextBox { DataSource = ADataSource, FieldName = LItem.EditFieldName, Width = LItem.Width, ReadOnly = !Condition(LItem.EnableCondition, ADataSource) };
                AToolBar.CommandLinks.Add(new C1CommandLink(new C1CommandControl { Control = LLabel }));
                AToolBar.CommandLinks.Add(new C1CommandLink(new C1CommandControl { Control = LEdit }));
            }
        }

        private static bool Condition(string AExpr, GSPDBDataSource ADataSource)
        {
            if (string.IsNullOrEmpty(AExpr))
                return true;
            try
            {
                return GSPExprEngine.EvaluateBool(AExpr, new GSPScopeContext(ADataSource == null ? null : ADataSource.Owner, ADataSource == null ? null : ADataSource.CurrentRecord, null));
            }
            catch (GSPException)
            {
                return false;
            }
        }
    }

    /// <summary>Names of the sub-model extension files.</summary>
    public static class GEPSSubModelExtendHandler
    {
        /// <summary>Name under which the server knows the sub model of AModel (its PersistentValue, else its module code).</summary>
        public static string GetSubModelInfoFileName(GSPModelProvider AModel)
        {
            return string.IsNullOrEmpty(AModel.PersistentValue) ? AModel.ModuleCode : AModel.PersistentValue;
        }
    }

    /// <summary>Asks whether to go on with a project file made by another version of the planning program.</summary>
    public static class GEPSProjectCompatibleDialog
    {
        /// <summary>AKind 0: the installed version is older, 1: newer; true when the user goes on.</summary>
        public static bool Execute(int AKind)
        {
            string LText = AKind == 0 ? "已安装的Project版本较旧，文件可能无法完整打开。是否继续？" : "已安装的Project版本较新，保存后旧版本可能无法打开。是否继续？";
            return MessageBox.Show(LText, "Project版本", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
