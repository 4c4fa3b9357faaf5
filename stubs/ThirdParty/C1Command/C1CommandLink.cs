// Stand-in for ComponentOne C1.Win.C1Command: C1CommandLink and the link collection (CommandLinks)
// of toolbars and menus.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace C1.Win.C1Command
{
    /// <summary>Shows a command on a toolbar or menu; Text, when set, replaces the command's text.</summary>
    public class C1CommandLink : Component
    {
        private C1Command FCommand;
        private string FText;
        private ButtonLookFlags FButtonLook;
        private bool FDelimiter;
        private bool FVisible = true;
        private string FToolTipText;
        /// <summary>The toolbar's or menu's links the link stands in.</summary>
        internal C1CommandLinks Owner;

        public C1CommandLink()
        {
        }

        public C1CommandLink(C1Command ACommand)
        {
            Command = ACommand;
        }

        /// <summary>Raised when the link or its command changes.</summary>
        internal event EventHandler Changed;

        public int SortOrder { get; set; }
        public bool OwnerDraw { get; set; }
        public bool DefaultItem { get; set; }

        public C1Command Command
        {
            get { return FCommand; }
            set
            {
                if (FCommand == value)
                    return;
                if (FCommand != null)
                    FCommand.Changed -= OnCommandChanged;
                FCommand = value;
                if (FCommand != null)
                    FCommand.Changed += OnCommandChanged;
                OnChanged();
            }
        }

        public string Text { get { return FText; } set { if (FText != value) { FText = value; OnChanged(); } } }
        public ButtonLookFlags ButtonLook { get { return FButtonLook; } set { if (FButtonLook != value) { FButtonLook = value; OnChanged(); } } }
        /// <summary>A separator is drawn before the link.</summary>
        public bool Delimiter { get { return FDelimiter; } set { if (FDelimiter != value) { FDelimiter = value; OnChanged(); } } }
        public string ToolTipText { get { return FToolTipText; } set { if (FToolTipText != value) { FToolTipText = value; OnChanged(); } } }
        /// <summary>Shown when both the link and its command are visible.</summary>
        public bool Visible
        {
            get { return FVisible && (FCommand == null || FCommand.Visible); }
            set { if (FVisible != value) { FVisible = value; OnChanged(); } }
        }

        /// <summary>The text shown: the link's own, else the command's.</summary>
        internal string DisplayText
        {
            get { return string.IsNullOrEmpty(FText) && FCommand != null ? FCommand.Text : FText; }
        }

        internal Image Image
        {
            get { return FCommand?.Image; }
        }

        internal bool Enabled
        {
            get { return FCommand == null || FCommand.Enabled; }
        }

        internal string DisplayToolTip
        {
            get { return FToolTipText ?? FCommand?.ToolTipText ?? DisplayText; }
        }

        internal void PerformClick()
        {
            FCommand?.DoClick(this);
        }

        private void OnCommandChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Ordered links of a toolbar or menu (a link stands once, in one toolbar or menu: added again, here or to
    /// another, it moves to its new place); every change is reported to the owner.</summary>
    public class C1CommandLinks : Collection<C1CommandLink>
    {
        /// <summary>Raised when links are added, removed or moved (AItem = null) or a link changes.</summary>
        internal event Action<C1CommandLink> Changed;

        public void AddRange(C1CommandLink[] ALinks)
        {
            foreach (C1CommandLink LLink in ALinks)
                Add(LLink);
        }

        /// <summary>Moves ALink to position AIndex.</summary>
        public void MoveTo(C1CommandLink ALink, int AIndex)
        {
            int LOld = IndexOf(ALink);
            if (LOld < 0)
                return;
            Items.RemoveAt(LOld);
            Items.Insert(Math.Max(0, Math.Min(AIndex, Count)), ALink);
            Changed?.Invoke(null);
        }

        public void ClearAll()
        {
            Clear();
        }

        protected override void InsertItem(int index, C1CommandLink item)
        {
            int LOld = IndexOf(item);
            if (LOld >= 0)
            {
                Items.RemoveAt(LOld);
                item.Changed -= OnLinkChanged;
                if (LOld < index)
                    index--;
            }
            else if (item.Owner != null)
                item.Owner.Remove(item);
            item.Owner = this;
            base.InsertItem(index, item);
            item.Changed += OnLinkChanged;
            Changed?.Invoke(null);
        }

        protected override void SetItem(int index, C1CommandLink item)
        {
            this[index].Changed -= OnLinkChanged;
            if (item.Owner != null && item.Owner != this)
                item.Owner.Remove(item);
            item.Owner = this;
            base.SetItem(index, item);
            item.Changed += OnLinkChanged;
            Changed?.Invoke(null);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= OnLinkChanged;
            base.RemoveItem(index);
            Changed?.Invoke(null);
        }

        protected override void ClearItems()
        {
            foreach (C1CommandLink LLink in this)
                LLink.Changed -= OnLinkChanged;
            base.ClearItems();
            Changed?.Invoke(null);
        }

        private void OnLinkChanged(object sender, EventArgs e)
        {
            Changed?.Invoke((C1CommandLink)sender);
        }
    }
}
