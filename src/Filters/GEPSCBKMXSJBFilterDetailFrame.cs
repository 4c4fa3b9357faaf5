/*
 * Wraps a spin editor, which its designer setup limits to 1 through 5 and starts at 1, as a filter
 * detail panel. Level reads the editor's current value, and each change of that value is raised
 * again through Changed carrying the new level.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>
    /// 成本科目显示级别筛选条件明细窗体
    /// </summary>
    [ToolboxItem(false)]
    public partial class GEPSCBKMXSJBFilterDetailFrame : GEPSFilterDetailFrame
    {
        public class CBKMXSJBEventArgs : EventArgs
        {
            public int Level { get; set; }

        }

        /// <summary>
        /// 成本科目显示级别
        /// </summary>
        public int Level
        {
            // The cast drops any fraction of the decimal value, so 3.0 gives 3.
            get { return (int)edtKMXSJB.Value; }
        }

        /// <summary>
        /// 成本科目显示级别改变事件
        /// </summary>
        public event EventHandler<CBKMXSJBEventArgs> Changed;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSCBKMXSJBFilterDetailFrame()
        {
            InitializeComponent();
        }

        private void edtKMXSJB_ValueChanged(object sender, EventArgs e)
        {
            if (Changed != null)
            {
                // Level is read again here, so handlers receive the same whole number the property
                // returns; with no handler attached nothing is raised.
                Changed(this, new CBKMXSJBEventArgs() { Level = this.Level});
            }
      

        }

    }
}
