using System.Windows.Forms;

namespace Braletor.GSP.WinForm
{
    /// <summary>
    /// Answers a message box instead of showing it (tests set MsgBox.Hook).
    /// </summary>
    public delegate DialogResult TMsgBoxHook(string ACaption, string AText, MessageBoxButtons AButtons, MessageBoxIcon AIcon);

    /// <summary>
    /// Message dialogs over MessageBox, owned by the front window. When Hook is set it is asked instead.
    /// </summary>
    public class MsgBox
    {
        protected MsgBox()
        {
        }

        /// <summary>When set, called in place of showing the box; its result is the answer.</summary>
        public static TMsgBoxHook Hook;

        /// <summary>Active form, else the last open form; null when none.</summary>
        public static IWin32Window GetFrontEndWindow()
        {
            if (Form.ActiveForm != null)
                return Form.ActiveForm;
            return Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
        }

        protected static DialogResult Show(string ACaption, string AText, MessageBoxButtons AButtons, MessageBoxIcon AIcon)
        {
            if (Hook != null)
                return Hook(ACaption, AText, AButtons, AIcon);
            IWin32Window LOwner = GetFrontEndWindow();
            return LOwner != null
                ? MessageBox.Show(LOwner, AText, ACaption, AButtons, AIcon)
                : MessageBox.Show(AText, ACaption, AButtons, AIcon);
        }

        public static void PromptDlg(string AText)
        {
            Show("提示", AText, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void WarningDlg(string AText)
        {
            Show("警告", AText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Error box; ADetail, when given, follows the text on a new paragraph.</summary>
        public static void ErrorDlg(string AText, string ADetail = null)
        {
            Show("错误", string.IsNullOrEmpty(ADetail) ? AText : AText + "\r\n\r\n" + ADetail, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ConfirmDlgYesNo(string AText)
        {
            return Show("确认", AText, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ConfirmDlgYesNoCancel(string AText)
        {
            return Show("确认", AText, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
