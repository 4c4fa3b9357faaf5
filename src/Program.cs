using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business
{
    /// <summary>
    /// The program's start: signs in (the user of the seed rows, or the one named by `-user CODE`), then shows the
    /// main window, which lists the modules and opens them; `-module CODE` opens one module at once.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] AArgs)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (ASender, AE) => Braletor.GSP.WinForm.MsgBox.ErrorDlg(AE.Exception.Message);
            string LUserCode = ArgValue(AArgs, "-user");
            GEPSSession LSession = FrameworkAuthorization.SignIn(LUserCode);
            GEPSMainForm LMainForm = new GEPSMainForm(LSession);
            GEPSClientRuntime.Application.Context = new ApplicationContext(LMainForm);
            string LModuleCode = ArgValue(AArgs, "-module");
            if (!string.IsNullOrEmpty(LModuleCode))
                LMainForm.Shown += (ASender, AE) => LMainForm.OpenModule(LModuleCode);
            Braletor.GSP.WinForm.GSPDataEvents.MainLoop = true;
            Application.Run(GEPSClientRuntime.Application.Context);
            return 0;
        }

        private static string ArgValue(string[] AArgs, string AName)
        {
            for (int i = 0; i < AArgs.Length - 1; i++)
                if (string.Equals(AArgs[i], AName, StringComparison.OrdinalIgnoreCase))
                    return AArgs[i + 1];
            return null;
        }
    }
}
