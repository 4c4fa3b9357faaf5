/*
 * Picks on-site materials, adding a type, a date and a unit id that default to -1, the current
 * time and -1. It builds its popup frame from those values plus the material code, category id and
 * category type.
 */
using System;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 在场材料选择编辑器(库房报损单、库房调拨单)
    /// </summary>
    [GEPSTypeRegister(GEPSType.Instance, Key = "TGEPZCCLBatchMutltiSelectEditor", DisplayName = "选择在场材料(库房报损单, 库房调拨单)")]
    public class GEPZCCLBatchMutltiSelectEditor : GEPSCLSelectEditor
    {
        public int TKLX { get; set; }
        public DateTime FSRQ { get; set; }
        public int SYDWID { get; set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.SYDWID = -1;
            this.TKLX = -1;
            this.FSRQ = System.DateTime.Now;
        }

        /// <summary>
        /// Values are copied when the frame is created, so later editor changes do not reach it.
        /// CLLBID goes through the getter, so the bill's category id is used when none was set.
        /// </summary>
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSZCCLBatchMutltiSelectPopupFrame()
            {
                Editor = this,
                TKLX = this.TKLX,
                SYDWID = this.SYDWID,
                FSRQ = this.FSRQ,
                CLBM = this.CLBM,
                CLLBID = this.CLLBID,
                CLLBLX = this.CLLBLX
            };
        }

    }
}
