/*
 * Wraps the Win32 post, peek, translate and dispatch message calls and two registry reads so a
 * message loop runs on any platform. On Win32NT each call goes to user32. Elsewhere PostMessage
 * queues a call to the control's WndProc through BeginInvoke, PeekMessage pumps with
 * Application.DoEvents and reports no message, and TranslateMessage and DispatchMessage do
 * nothing, so a loop that peeks until false stops after one pump. The registry helpers catch every
 * exception and answer false or null.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Braletor.Common
{
    /// <summary>
    /// Window messages and registry reads. Off Windows (Mono) a posted message goes to the
    /// control's WndProc through its message loop, and the message pump is Application.DoEvents.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Sequential layout keeps the fields in the native MSG order so the struct can be passed
        /// by ref to PeekMessage; the point is split into pt_x and pt_y.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }

        public static readonly RegistryKey HKEY_CLASSES_ROOT = Registry.ClassesRoot;
        public static readonly RegistryKey HKEY_LOCAL_MACHINE = Registry.LocalMachine;

        /// <summary>
        /// Read once when the type loads; only Win32NT counts as Windows, so every other PlatformID
        /// takes the managed path.
        /// </summary>
        private static readonly bool FIsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "PostMessageW")]
        private static extern bool NativePostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", EntryPoint = "PeekMessageW")]
        private static extern bool NativePeekMessage(ref MSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);
        [DllImport("user32.dll", EntryPoint = "TranslateMessage")]
        private static extern bool NativeTranslateMessage(ref MSG lpMsg);
        [DllImport("user32.dll", EntryPoint = "DispatchMessageW")]
        private static extern IntPtr NativeDispatchMessage(ref MSG lpMsg);

        /// <summary>Queues message AMsg for the window AHandle; its WndProc gets it later.</summary>
        public static bool PostMessage(IntPtr AHandle, int AMsg, int AWParam, int ALParam)
        {
            if (FIsWindows)
                return NativePostMessage(AHandle, AMsg, (IntPtr)AWParam, (IntPtr)ALParam);
            // FromHandle finds only controls of this process; an unknown or disposed handle gives
            // false and nothing is queued.
            Control LControl = Control.FromHandle(AHandle);
            if (LControl == null || LControl.IsDisposed)
                return false;
            Message LMessage = Message.Create(AHandle, AMsg, (IntPtr)AWParam, (IntPtr)ALParam);
            // WndProc is protected on Control, so reflection reaches it; invoking this virtual
            // method runs the control's own override.
            MethodInfo LWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            LControl.BeginInvoke(new MethodInvoker(() =>
            {
                // The control can be disposed between posting and running, so the queued call
                // checks again.
                if (!LControl.IsDisposed)
                    LWndProc.Invoke(LControl, new object[] { LMessage });
            }));
            // True means queued, not yet handled.
            return true;
        }

        /// <summary>Takes the next waiting message; off Windows it runs the waiting messages and returns false.</summary>
        public static bool PeekMessage(ref MSG AMsg, IntPtr AHandle, uint AFilterMin, uint AFilterMax, uint ARemove)
        {
            if (FIsWindows)
                return NativePeekMessage(ref AMsg, AHandle, AFilterMin, AFilterMax, ARemove);
            // DoEvents runs the waiting messages at once, including those queued by PostMessage,
            // so AMsg stays untouched and false tells the caller nothing is left.
            Application.DoEvents();
            return false;
        }

        public static bool TranslateMessage(ref MSG AMsg)
        {
            return FIsWindows && NativeTranslateMessage(ref AMsg);
        }

        public static IntPtr DispatchMessage(ref MSG AMsg)
        {
            return FIsWindows ? NativeDispatchMessage(ref AMsg) : IntPtr.Zero;
        }

        /// <summary>True when the key APath exists under ARoot.</summary>
        public static bool RegOpenKeyEx(RegistryKey ARoot, string APath)
        {
            // Any exception, such as a null ARoot or denied access, gives false.
            try
            {
                using (RegistryKey LKey = ARoot.OpenSubKey(APath))
                    return LKey != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Value AName ("" = default value) of key APath as text; null when missing.</summary>
        public static string ReadRegKey(RegistryKey ARoot, string APath, string AName)
        {
            try
            {
                using (RegistryKey LKey = ARoot.OpenSubKey(APath))
                {
                    // A missing key or value gives null; any other value is turned into text with
                    // ToString.
                    object LValue = LKey == null ? null : LKey.GetValue(AName);
                    return LValue == null ? null : LValue.ToString();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
