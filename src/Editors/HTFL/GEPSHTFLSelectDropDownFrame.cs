/*
 * Tree drop-down whose module query is filtered by a list of DJLX values. A caller assigns DJLXs
 * as one comma-separated string. OnInit splits it on commas and adds the parts as a string-list
 * filter.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Editors.HTFL
{
    /// <summary>
    /// 合同分类选择弹出窗体
    /// </summary>
    public class GEPSHTFLSelectDropDownFrame : GEPSModuleTreeDropDownFrame
    {
        private System.ComponentModel.IContainer components = null;

        #region 构造

        public GEPSHTFLSelectDropDownFrame()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Comma-separated, e.g. "A,B" is sent as the two items A and B.
        /// </summary>
        public string DJLXs
        {
            get;
            set;
        }

        #region 重载初始化

        protected override void OnInit()
        {
            base.OnInit();
            // A null value is replaced with an empty string before splitting, so the filter is
            // still added.
            if (DJLXs == null)
            {
                DJLXs = string.Empty;
            }
            GEPSDBUtils.AddStringListFilterParameter(smModule, "DJLXs", GEPSUtils.StrToStrArray(this.DJLXs, ','), true);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
