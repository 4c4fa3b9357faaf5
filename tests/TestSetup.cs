using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Tests;
using Braletor.GSP.WinForm;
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
        /// <summary>A message box no test answers gets the answer of its first button (Yes, else OK), as a user
        /// pressing Enter: a shown box would stop the run.</summary>
        private static readonly TMsgBoxHook FEnter = (c, t, b, i) => b == MessageBoxButtons.YesNo || b == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;

        public override void Before(MethodInfo AMethodUnderTest)
        {
            if (MsgBox.Hook == null)
                MsgBox.Hook = FEnter;
        }

        public override void After(MethodInfo AMethodUnderTest)
        {
            if (MsgBox.Hook == FEnter)
                MsgBox.Hook = null;
            List<WeakReference> LFrames = (List<WeakReference>)typeof(GEPSFrame).GetField("FIdleFrames", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (GEPSFrame LFrame in LFrames.Select(r => r.Target).OfType<GEPSFrame>().ToList())
                LFrame.Dispose();
            foreach (Form LForm in Application.OpenForms.Cast<Form>().ToList())
                LForm.Dispose();
            // Pages, popups and grids a test made without a frame: each one still listening goes with its outermost parent
            IList LListeners = (IList)typeof(GSPDataEvents).GetField("FListeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            List<object> LPairs;
            lock (LListeners)
                LPairs = LListeners.Cast<object>().ToList();
            foreach (object LPair in LPairs)
            {
                // a listening component or link stands for the control that owns it (a view item for its data source's)
                object LKey = ((WeakReference)LPair.GetType().GetProperty("Key").GetValue(LPair)).Target, LOwner = LKey;
                for (int i = 0; i < 8 && LOwner != null && !(LOwner is Control); i++)
                    LOwner = LOwner is GSPViewProviderItem ? ((GSPViewProviderItem)LOwner).DataSource : LOwner is GSPComponent ? ((GSPComponent)LOwner).Owner
                        : LOwner.GetType().GetField("FControl", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(LOwner);
                Control LControl = LOwner as Control;
                while (LControl != null && LControl.Parent != null)
                    LControl = LControl.Parent;
                if (LControl != null && !LControl.IsDisposed)
                    LControl.Dispose();
                else if (LKey is GSPComponent)
                    ((GSPComponent)LKey).Dispose(); // its control is gone, something else still holds it
            }
        }
    }
}
