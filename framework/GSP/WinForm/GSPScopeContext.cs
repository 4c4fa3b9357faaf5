using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>An owner (frame, form) that supplies @variables of its own before its components are searched by name.</summary>
    public interface IGSPVariableScope
    {
        /// <summary>True when AName (first part of an @variable) names something of this owner; AValue is that object.</summary>
        bool TryGetVariable(string AName, out object AValue);
    }

    /// <summary>Expression context of a component: bare names read ARecord, @names are the data sources, frames and
    /// components found by name from the component's owner upwards.</summary>
    public class GSPScopeContext : IGSPExprContext
    {
        private readonly object FScope;

        public GSPScopeContext(object AScope, IGSPRecord ARecord, IGSPModel AModel)
        {
            FScope = AScope;
            Record = ARecord;
            Model = AModel ?? (ARecord != null && ARecord.Table != null ? ARecord.Table.Model : null);
        }

        public IGSPRecord Record { get; private set; }
        public IGSPRecord OuterRecord { get; set; }
        public IGSPModel Model { get; private set; }

        public object GetVariable(string AName)
        {
            return Resolve(FScope, AName);
        }

        /// <summary>Value of the variable AName ("dsX", "dsX.F", "dsX.~FK.F", "Frame.dsX.F") seen from AScope.</summary>
        public static object Resolve(object AScope, string AName)
        {
            string[] LParts = AName.Split('.');
            object LObject = Find(AScope, LParts[0].Trim(), true);
            if (LObject == null)
                throw new GSPException(string.Format("@{0}: no component named {1}", AName, LParts[0]));
            for (int i = 1; ; i++)
            {
                GSPDataSource LSource = LObject as GSPDataSource;
                if (LSource != null)
                    return LSource.ReadValue(string.Join(".", LParts, i, LParts.Length - i));
                if (i == LParts.Length)
                    return LObject;
                object LNext = Find(LObject, LParts[i].Trim(), false);
                if (LNext == null)
                    return ReadMember(LObject, LParts[i].Trim());
                LObject = LNext;
            }
        }

        /// <summary>The object named AName among the components, fields and child controls of AScope, then of the
        /// controls that contain it (when AUp).</summary>
        public static object Find(object AScope, string AName, bool AUp)
        {
            Control LSearched = null;
            for (object LScope = AScope; LScope != null; LScope = AUp && LScope is Control ? ((Control)LScope).Parent : null)
            {
                object LValue;
                IGSPVariableScope LVariables = LScope as IGSPVariableScope;
                if (LVariables != null && LVariables.TryGetVariable(AName, out LValue))
                    return LValue;
                if (string.Equals(AName, (LScope as GSPComponent)?.Name, StringComparison.OrdinalIgnoreCase))
                    return LScope;
                foreach (GSPComponent LComponent in GSPComponent.OwnedBy(LScope))
                    if (string.Equals(LComponent.Name, AName, StringComparison.OrdinalIgnoreCase))
                        return LComponent;
                LValue = FindField(LScope, AName);
                if (LValue != null)
                    return LValue;
                Control LControl = LScope as Control;
                if (LControl != null)
                {
                    // In the order of Controls.Find, leaving out the children of the scope below, searched already.
                    foreach (Control LChild in LControl.Controls)
                    {
                        if (string.Equals(LChild.Name, AName, StringComparison.CurrentCultureIgnoreCase))
                            return LChild;
                        Control[] LFound = LChild == LSearched ? new Control[0] : LChild.Controls.Find(AName, true);
                        if (LFound.Length > 0)
                            return LFound[0];
                    }
                    LSearched = LControl;
                }
            }
            return null;
        }

        /// <summary>True when an @variable of AExpr goes through a component named AName (@AName.F, @Frame.AName.F).</summary>
        public static bool Mentions(string AExpr, string AName)
        {
            if (string.IsNullOrEmpty(AExpr) || string.IsNullOrEmpty(AName))
                return false;
            bool LFound = false;
            ForEachVariable(AExpr, (v, s, l) => LFound |= Array.Exists(v.Split('.'), p => p.Equals(AName, StringComparison.OrdinalIgnoreCase)));
            return LFound;
        }

        /// <summary>AExpr with every @variable replaced by its current value as a literal (for filters the engine
        /// evaluates without a component context); AExpr itself when it has none. A variable that names no component gives Null.</summary>
        public static string BindVariables(string AExpr, object AScope)
        {
            if (string.IsNullOrEmpty(AExpr) || AExpr.IndexOf('@') < 0)
                return AExpr;
            System.Text.StringBuilder LResult = new System.Text.StringBuilder();
            int LLast = 0;
            ForEachVariable(AExpr, (v, s, l) =>
            {
                object LValue = null;
                try
                {
                    LValue = Resolve(AScope, v);
                }
                catch (GSPException e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
                LResult.Append(AExpr, LLast, s - LLast).Append(Literal(LValue));
                LLast = s + l;
            });
            return LResult.Append(AExpr, LLast, AExpr.Length - LLast).ToString();
        }

        /// <summary>The value as expression text: Null, True/False, a number, a quoted string; a record gives its ID.</summary>
        public static string Literal(object AValue)
        {
            if (AValue is IGSPRecord)
                AValue = ((IGSPRecord)AValue).ID;
            if (AValue == null || AValue is DBNull)
                return "Null";
            if (AValue is bool)
                return (bool)AValue ? "True" : "False";
            if (AValue is string)
                return "'" + ((string)AValue).Replace("'", "''") + "'";
            if (AValue is DateTime)
                AValue = ((DateTime)AValue).ToOADate();
            return Convert.ToString(AValue, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void ForEachVariable(string AExpr, Action<string, int, int> AAction)
        {
            bool LInString = false;
            for (int i = 0; i < AExpr.Length; i++)
            {
                char c = AExpr[i];
                if (c == '\'')
                    LInString = !LInString;
                if (LInString || c != '@')
                    continue;
                int j = i + 1;
                while (j < AExpr.Length && (char.IsLetterOrDigit(AExpr[j]) || AExpr[j] == '_' || AExpr[j] == '~' || (AExpr[j] == '.' && j + 1 < AExpr.Length && (char.IsLetter(AExpr[j + 1]) || AExpr[j + 1] == '_' || AExpr[j + 1] == '~'))))
                    j++;
                if (j > i + 1)
                    AAction(AExpr.Substring(i + 1, j - i - 1), i, j - i);
                i = j - 1;
            }
        }

        private static object FindField(object AScope, string AName)
        {
            const BindingFlags CFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly;
            for (Type LType = AScope.GetType(); LType != null && LType != typeof(Control) && LType != typeof(object); LType = LType.BaseType)
            {
                FieldInfo LField = LType.GetField(AName, CFlags);
                if (LField != null)
                    return LField.GetValue(AScope);
            }
            return null;
        }

        private static object ReadMember(object AObject, string AName)
        {
            PropertyInfo LProperty = AObject.GetType().GetProperty(AName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (LProperty == null)
                throw new GSPException(string.Format("{0} has no member {1}", AObject.GetType().Name, AName));
            return LProperty.GetValue(AObject, null);
        }
    }

    /// <summary>Tells components that data may have changed (a data source moved, records or fields changed), so
    /// that views re-filter and actions re-evaluate their expressions. Listeners hear changes made on their own thread.</summary>
    public static class GSPDataEvents
    {
        private static readonly List<KeyValuePair<WeakReference, int>> FListeners = new List<KeyValuePair<WeakReference, int>>();
        [ThreadStatic]
        private static int FDepth;

        /// <summary>Calls AListener on every change until it is collected or disposed.</summary>
        public static void Listen(IGSPDataListener AListener)
        {
            lock (FListeners)
                FListeners.Add(new KeyValuePair<WeakReference, int>(new WeakReference(AListener), Environment.CurrentManagedThreadId));
        }

        [ThreadStatic]
        private static Dictionary<object, System.Action> FPending;

        /// <summary>Changes whenever engine data changed; row and group caches are rebuilt when it moved on.</summary>
        public static int Version { get; private set; }

        /// <summary>Marks the caches stale at once and tells the listeners (when the UI loop is next idle).</summary>
        public static void Changed(object ASender)
        {
            Version++;
            Later(ASender, () => Notify(ASender));
        }

        /// <summary>Runs AAction once when the UI loop is next idle (at once when no UI loop runs on this thread);
        /// later requests with the same key before then are merged.</summary>
        public static void Later(object AKey, System.Action AAction)
        {
            if (!System.Windows.Forms.Application.MessageLoop && !MainLoop)
            {
                AAction();
                return;
            }
            if (FPending == null)
            {
                FPending = new Dictionary<object, System.Action>();
                System.Windows.Forms.Application.Idle += RunPending;
            }
            FPending[AKey] = AAction;
        }

        [ThreadStatic]
        private static bool FMainLoop;

        /// <summary>Set by the program's start while its message loop runs on this thread: Mono's Application.MessageLoop
        /// is false for good once a modal dialog shown from that loop closes (a picker's OK), and changes were then handled
        /// at once, before the grid took the row clicked (XMSWSGTJ's 删除 followed the row left).</summary>
        public static bool MainLoop
        {
            get { return FMainLoop; }
            set { FMainLoop = value; }
        }

        private static void RunPending(object ASender, EventArgs AArgs)
        {
            if (FPending == null || FPending.Count == 0)
                return;
            List<System.Action> LActions = new List<System.Action>(FPending.Values);
            FPending.Clear();
            foreach (System.Action LAction in LActions)
                LAction();
        }

        /// <summary>Reports that ASender (a data source, model provider...) changed.</summary>
        public static void Notify(object ASender)
        {
            Version++;
            if (FDepth > 8)
                return;
            int LThread = Environment.CurrentManagedThreadId;
            List<IGSPDataListener> LListeners = new List<IGSPDataListener>();
            lock (FListeners)
            {
                FListeners.RemoveAll(p => !p.Key.IsAlive || p.Key.Target is GSPComponent && ((GSPComponent)p.Key.Target).Disposed
                    || p.Key.Target is Control && ((Control)p.Key.Target).IsDisposed);
                foreach (KeyValuePair<WeakReference, int> LPair in FListeners)
                {
                    IGSPDataListener LListener = LPair.Key.Target as IGSPDataListener;
                    if (LListener != null && LPair.Value == LThread)
                        LListeners.Add(LListener);
                }
            }
            FDepth++;
            try
            {
                foreach (IGSPDataListener LListener in LListeners)
                    LListener.DataChanged(ASender);
            }
            finally
            {
                FDepth--;
            }
        }
    }

    /// <summary>A component that follows data changes (see GSPDataEvents).</summary>
    public interface IGSPDataListener
    {
        void DataChanged(object ASender);
    }
}
