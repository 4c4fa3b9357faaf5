using System;
using System.IO;
using Braletor.GEPS.Server;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Tests
{
    /// <summary>A test class on a server of its own: a copy of the program's Config in a temporary folder with its data
    /// beside it, signed in; Restart starts the program's server again on the same files.</summary>
    public abstract class OwnServerTests : IDisposable
    {
        protected readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-" + Guid.NewGuid().ToString("N"));

        protected OwnServerTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            Restart();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        protected void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }
    }
}
