using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Controls
{
    /// <summary>The grid of the GEPS frames: a GSPDBGrid whose row numbers may be changed by CustomRowNo.</summary>
    public class GEPSGrid : GSPDBGrid
    {
        public event EventHandler<GEPSGridCustomRowNoEventArgs> CustomRowNo;

        protected override GSPDBCustomGridSetting CreateGridSetting()
        {
            return new GEPSGridSetting();
        }

        public new GEPSGridSetting GridSetting
        {
            get { return (GEPSGridSetting)base.GridSetting; }
        }

        /// <summary>A bill's lines change no dictionary or other bill through a ~FK.Field cell (a grid of a bill frame).</summary>
        protected override bool WritesReferredRows
        {
            get
            {
                for (Control LControl = Parent; LControl != null; LControl = LControl.Parent)
                    if (LControl is IGEPSBillModule)
                        return false;
                return true;
            }
        }

        protected override string RowNoText(int ARow)
        {
            if (CustomRowNo == null)
                return base.RowNoText(ARow);
            GEPSGridCustomRowNoEventArgs LArgs = new GEPSGridCustomRowNoEventArgs { Grid = this, Row = DataRowOffset + ARow };
            CustomRowNo(this, LArgs);
            return LArgs.Row.ToString();
        }
    }

    /// <summary>Arguments of CustomRowNo: Row comes in as the grid row and goes out as the number to show.</summary>
    public class GEPSGridCustomRowNoEventArgs : EventArgs
    {
        public GEPSGrid Grid { get; set; }
        public int Row { get; set; }
    }

    /// <summary>Setting of a GEPSGrid (also built in code, a tree layout when ShowAsTree).</summary>
    public class GEPSGridSetting : GSPDBCustomGridSetting
    {
    }

    /// <summary>Setting of a GEPSRecordGrid.</summary>
    public class GEPSRecordGridSetting : GSPDBRecordGridSetting
    {
    }
}
