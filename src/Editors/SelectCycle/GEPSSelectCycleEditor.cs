using System;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.SelectCycle
{
    /// <summary>
    /// Period editor (edtrSelectCycle): asks for a year and a month and on OK writes them into the year and month
    /// fields of EditRecord (settings YearFieldName, default NF, and MonthFieldName, default YF).
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSSelectCycleEditor", DisplayName = "选择期间")]
    public class GEPSSelectCycleEditor : GEPSModifyFieldEditor
    {
        private NumericUpDown FYear, FMonth;

        public GEPSSelectCycleEditor()
        {
            Year = DateTime.Today.Year;
            Month = DateTime.Today.Month;
            FormSize = new Size(280, 80);
        }

        public int Year { get; set; }
        public int Month { get; set; }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            if (string.IsNullOrEmpty(Caption))
                Caption = "选择期间";
        }

        /// <summary>Year and month fields with OK and Cancel.</summary>
        protected override GSPUserControl CreateFrame()
        {
            GSPUserControl LFrame = new GSPUserControl { Size = FormSize };
            FlowLayoutPanel LFields = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            FYear = new NumericUpDown { Minimum = 1900, Maximum = 2999, Value = Math.Max(1900, Math.Min(2999, Year)), Width = 70 };
            FMonth = new NumericUpDown { Minimum = 1, Maximum = 12, Value = Math.Max(1, Math.Min(12, Month)), Width = 50 };
            LFields.Controls.AddRange(new Control[] { new Label { Text = "年", AutoSize = true }, FYear, new Label { Text = "月", AutoSize = true }, FMonth });
            FlowLayoutPanel LButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            Button LCancel = new Button { Text = "取消" }, LOK = new Button { Text = "确定" };
            LCancel.Click += (s, e) => Cancel();
            LOK.Click += (s, e) => Ok();
            LButtons.Controls.AddRange(new Control[] { LCancel, LOK });
            LFrame.ParentChanged += (s, e) =>
            {
                Form LForm = LFrame.Parent as Form;
                if (LForm != null)
                {
                    LForm.AcceptButton = LOK;
                    LForm.CancelButton = LCancel;
                }
            };
            LFrame.Controls.Add(LFields);
            LFrame.Controls.Add(LButtons);
            return LFrame;
        }

        /// <summary>Takes the chosen period and writes it into EditRecord.</summary>
        protected override void OnSaveData()
        {
            Year = (int)FYear.Value;
            Month = (int)FMonth.Value;
            if (EditRecord == null)
                return;
            EditRecord.SetAsInteger(GetConfigStrVal("YearFieldName", "NF"), Year);
            EditRecord.SetAsInteger(GetConfigStrVal("MonthFieldName", "YF"), Month);
        }
    }
}
