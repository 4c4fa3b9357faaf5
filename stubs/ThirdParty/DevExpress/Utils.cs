// Stand-in for DevExpress.Utils: DefaultBoolean, FormatType, HorzAlignment and the appearance and
// format-info objects that DevExpress controls expose (kept as plain settings).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    /// <summary>Three-state option.</summary>
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Which appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours and text options of a control part.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>How a value is formatted for display: FormatString used with string.Format/ToString.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        /// <summary>Formats AValue with FormatString (plain ToString when none is set).</summary>
        public string Format(object AValue)
        {
            if (AValue == null)
                return "";
            if (string.IsNullOrEmpty(FormatString))
                return AValue.ToString();
            if (FormatString.Contains("{"))
                return string.Format(FormatString, AValue);
            System.IFormattable LFormattable = AValue as System.IFormattable;
            return LFormattable != null ? LFormattable.ToString(FormatString, null) : AValue.ToString();
        }
    }
}
