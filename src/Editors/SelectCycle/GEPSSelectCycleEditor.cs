using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Editors.SelectCycle
{
    /// <summary>Period editor (edtrSelectCycle): asks for a year and a month and writes them into the edited
    /// record's fields NF and YF (settings YearField, MonthField).</summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSSelectCycleEditor", DisplayName = "选择期间")]
    public class GEPSSelectCycleEditor : GEPSModifyFieldEditor
    {
        public int Year { get; set; }
        public int Month { get; set; }

        /// <summary>Shows the year/month dialog, starting from the edited record's period when it has one.</summary>
        protected override bool OnShowEditorForm(GEPSEditorStyle AStyle)
        {
            using (GEPSSelectCycleForm LForm = new GEPSSelectCycleForm(EditorHost, Module))
            {
                LForm.Text = string.IsNullOrEmpty(Caption) ? "选择期间" : Caption;
                int LYear = EditRecord == null ? 0 : EditRecord.GetAsInteger(GetConfigStrVal("YearField", "NF"));
                int LMonth = EditRecord == null ? 0 : EditRecord.GetAsInteger(GetConfigStrVal("MonthField", "YF"));
                if (LYear > 0 || Year > 0)
                    LForm.Year = LYear > 0 ? LYear : Year;
                if (LMonth > 0 || Month > 0)
                    LForm.Month = LMonth > 0 ? LMonth : Month;
                Control LHost = EditorHost as Control;
                if (LForm.ShowDialog(LHost == null ? null : LHost.FindForm()) != DialogResult.OK)
                    return false;
                Year = LForm.Year;
                Month = LForm.Month;
                return true;
            }
        }

        /// <summary>Writes the chosen year and month into the edited record.</summary>
        protected override void OnSaveData()
        {
            if (EditRecord == null)
                return;
            EditRecord.SetAsInteger(GetConfigStrVal("YearField", "NF"), Year);
            EditRecord.SetAsInteger(GetConfigStrVal("MonthField", "YF"), Month);
        }
    }
}
