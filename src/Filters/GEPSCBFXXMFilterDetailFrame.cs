using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.XMCBZBFX;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>Cost analysis items filter: which figures (income budget, planned, target and actual cost) the
    /// result shows; Changed tells the host when the choice changes.</summary>
    [ToolboxItem(false)]
    public class GEPSCBFXXMFilterDetailFrame : GEPSFilterDetailFrame
    {
        /// <summary>The figures chosen.</summary>
        public class CBFXXMEventArgs : EventArgs
        {
            public GEPSCBFXXMSet SelectedItems { get; set; }
        }

        private readonly GroupBox FBox = new GroupBox { Dock = DockStyle.Fill, Text = "分析项目" };
        private readonly CheckedListBox FItems = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, BorderStyle = BorderStyle.None };

        public event EventHandler<CBFXXMEventArgs> Changed;

        public GEPSCBFXXMFilterDetailFrame()
        {
            foreach (GEPSCBFXXMSet LItem in Enum.GetValues(typeof(GEPSCBFXXMSet)))
                FItems.Items.Add(LItem, true);
            FItems.ItemCheck += FItems_ItemCheck;
            FBox.Controls.Add(FItems);
            Controls.Add(FBox);
        }

        /// <summary>The figures checked.</summary>
        public GEPSCBFXXMSet SelectedItems
        {
            get
            {
                GEPSCBFXXMSet LResult = 0;
                foreach (object LItem in FItems.CheckedItems)
                    LResult |= (GEPSCBFXXMSet)LItem;
                return LResult;
            }
            set
            {
                for (int i = 0; i < FItems.Items.Count; i++)
                    FItems.SetItemChecked(i, (value & (GEPSCBFXXMSet)FItems.Items[i]) != 0);
            }
        }

        /// <summary>ItemCheck comes before the check state changes: the host is told the set with the new state.</summary>
        private void FItems_ItemCheck(object ASender, ItemCheckEventArgs AArgs)
        {
            GEPSCBFXXMSet LItem = (GEPSCBFXXMSet)FItems.Items[AArgs.Index];
            GEPSCBFXXMSet LSelected = AArgs.NewValue == CheckState.Checked ? SelectedItems | LItem : SelectedItems & ~LItem;
            Changed?.Invoke(this, new CBFXXMEventArgs { SelectedItems = LSelected });
        }
    }
}
