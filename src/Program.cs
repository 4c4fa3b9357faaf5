using System;
using System.Windows.Forms;

namespace Braletor.GEPS.Business
{
    /// <summary>
    /// The program's start.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] AArgs)
        {
            Application.EnableVisualStyles();
            return 0;
        }
    }
}
