/*
 * Extends the base related-quantity popup with three more query filter parameters: DJID, RWID and
 * BWMC, taken from properties that the editor sets.
 */
using Braletor.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using System;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.PopupFrame, Key = "TGEPSCLJDJHRelateSLPopupFrame", DisplayName = "查看部位计划量， 出库单和直入直出单使用")]
    public class GEPSCLJDJHRelateSLPopupFrame : GEPSCLJHBrowseRelateSLPopupFrame
    {
        public string BWMC { get; set; }

        public int RWID { get; set; }

        public int DJID { get; set; }

        protected override void AddFilterParameters()
        {
            // Base filters are added first, and these three are added after them.
            base.AddFilterParameters();
            // Integer ids are sent as their decimal text, for example DJID 57 becomes "57".
            GEPSDBUtils.AddFilterParameter(this.smModule, "DJID", this.DJID.ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "RWID", this.RWID.ToString(), GEPDataType.Integer, true);
            // BWMC is wrapped in single quotes, so it is passed as a string literal and not as raw
            // text.
            GEPSDBUtils.AddFilterParameter(this.smModule, "BWMC", GrandStrUtils.QuotedStr(this.BWMC, '\''), GEPDataType.String, true);
        }

        /// <summary>
        /// Gives the grid and the frame the same 728 by 378 size.
        /// </summary>
        private void InitializeComponent()
        {
            this.alModule.BeginInit();
            this.SuspendLayout();
            this.ggData.Size = new System.Drawing.Size(728, 378);
            this.Name = "GEPSCLJDJHRelateSLPopupFrame";
            this.Size = new System.Drawing.Size(728, 378);
            this.alModule.EndInit();
            this.ResumeLayout(false);

        }
    }
}
