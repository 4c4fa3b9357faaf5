// Stand-in for ComponentOne C1.Win.C1Command: C1CommandHolder (the commands of a form or frame,
// their images, shortcut keys and the context menus of its controls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    /// <summary>Commands of a holder; an ArrayList because callers cast it to one.</summary>
    public class C1Commands : ArrayList
    {
        private readonly C1CommandHolder FHolder;

        internal C1Commands(C1CommandHolder AHolder)
        {
            FHolder = AHolder;
        }

        public override int Add(object value)
        {
            Attach(value);
            return base.Add(value);
        }

        public override void AddRange(ICollection c)
        {
            foreach (object LItem in c)
                Attach(LItem);
            base.AddRange(c);
        }

        public override void Insert(int index, object value)
        {
            Attach(value);
            base.Insert(index, value);
        }

        private void Attach(object AItem)
        {
            C1Command LCommand = AItem as C1Command;
            if (LCommand != null)
                LCommand.CommandHolder = FHolder;
        }
    }

    /// <summary>Holds the commands of its Owner: supplies ImageList images, runs a command when its
    /// Shortcut is pressed inside the owner, and attaches context menus to controls.</summary>
    public class C1CommandHolder : Component, ISupportInitialize
    {
        private Control FOwner;

        public C1CommandHolder()
        {
            Commands = new C1Commands(this);
        }

        public C1Commands Commands { get; private set; }
        public ImageList ImageList { get; set; }

        /// <summary>Form or frame whose key presses run the commands' shortcuts.</summary>
        public Control Owner
        {
            get { return FOwner; }
            set
            {
                FOwner = value;
                if (value != null)
                    C1ShortcutFilter.Register(this);
            }
        }

        /// <summary>Right-click on AControl opens AMenu (null detaches).</summary>
        public void SetC1ContextMenu(Control AControl, C1ContextMenu AMenu)
        {
            AControl.ContextMenuStrip = AMenu?.Strip;
            // The strip has a window of its own, which keeps it (and the control) alive: it goes with the control.
            if (AMenu != null)
                AControl.Disposed += (s, e) => AMenu.Dispose();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Runs the enabled, visible command whose shortcut is AKeys; true when one ran.</summary>
        internal bool ProcessShortcut(Keys AKeys)
        {
            foreach (object LItem in Commands)
            {
                C1Command LCommand = LItem as C1Command;
                if (LCommand != null && LCommand.Shortcut != Shortcut.None && (Keys)LCommand.Shortcut == AKeys && LCommand.Enabled && LCommand.Visible)
                {
                    LCommand.PerformClick();
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Not from the finalizer thread: the UI thread may be walking the list; a collected holder's entry is dead anyway.
            if (disposing)
                C1ShortcutFilter.Unregister(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>Application-wide key filter that hands key presses to the holder owning the focused control.</summary>
    internal class C1ShortcutFilter : IMessageFilter
    {
        private static C1ShortcutFilter FInstance;
        // Weak: a holder whose frame nobody holds any more is let go.
        private readonly List<WeakReference> FHolders = new List<WeakReference>();

        internal static void Register(C1CommandHolder AHolder)
        {
            if (FInstance == null)
            {
                FInstance = new C1ShortcutFilter();
                Application.AddMessageFilter(FInstance);
            }
            Unregister(AHolder);
            FInstance.FHolders.Add(new WeakReference(AHolder));
        }

        internal static void Unregister(C1CommandHolder AHolder)
        {
            FInstance?.FHolders.RemoveAll(r => !r.IsAlive || r.Target == AHolder);
        }

        public bool PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                return false;
            Control LFocused = Control.FromChildHandle(m.HWnd);
            if (LFocused == null)
                return false;
            Keys LKeys = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
            FHolders.RemoveAll(r => !(r.Target is C1CommandHolder) || ((C1CommandHolder)r.Target).Owner != null && ((C1CommandHolder)r.Target).Owner.IsDisposed);
            // Holders whose owner contains the focused control, innermost first.
            List<C1CommandHolder> LHolders = FHolders.Select(r => r.Target as C1CommandHolder).Where(h => h != null && h.Owner != null && h.Owner.Visible
                && (h.Owner == LFocused || h.Owner.Contains(LFocused))).ToList();
            LHolders.Sort((a, b) => a.Owner == b.Owner ? 0 : a.Owner.Contains(b.Owner) ? 1 : -1);
            foreach (C1CommandHolder LHolder in LHolders)
                if (LHolder.ProcessShortcut(LKeys))
                    return true;
            return false;
        }
    }
}
