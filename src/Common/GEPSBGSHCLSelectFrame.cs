using System;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Common
{
    /// <summary>Material select popup of a contract change (BG) of a concrete contract: the contract's materials (HTID,
    /// SHHTID) valid at the contract date (HTRQ), starting at material code CLBM.</summary>
    public class GEPSBGSHCLSelectFrame : GEPSSHCLSelectFrame
    {
        public int HTID { get; set; }
        public int SHHTID { get; set; }
        public DateTime? HTRQ { get; set; }

        protected override void OnInit()
        {
            base.OnInit();
            ModuleCode = string.IsNullOrEmpty(ModuleCode) ? "EDITOR.BGSHCL.MULTI" : ModuleCode;
            GEPSDBUtils.AddFilterParameter(smModule, "CLBM", CLBM ?? "", GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(smModule, "HTID", HTID.ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(smModule, "SHHTID", SHHTID.ToString(), GEPDataType.Integer, true);
            if (HTRQ.HasValue)
                GEPSDBUtils.AddFilterParameter(smModule, "HTRQ", HTRQ.Value.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture), GEPDataType.DateTime, true);
        }
    }
}
