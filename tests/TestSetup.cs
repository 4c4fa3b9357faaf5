using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Tests;
using Xunit;
using Xunit.Sdk;

// WinForms controls, message-box hooks and the server connection are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CloseFrames]

namespace Braletor.GEPS.Tests
{
    /// <summary>After each test, disposes the frames and forms it left open: a live frame would go on following
    /// every data change of the later tests.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class CloseFramesAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo AMethodUnderTest)
        {
            List<WeakReference> LFrames = (List<WeakReference>)typeof(GEPSFrame).GetField("FIdleFrames", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (GEPSFrame LFrame in LFrames.Select(r => r.Target).OfType<GEPSFrame>().ToList())
                LFrame.Dispose();
            foreach (Form LForm in Application.OpenForms.Cast<Form>().ToList())
                LForm.Dispose();
        }
    }
}
