/*
 * Registers a module frame whose main table is the constant HZDW and gives its embedded detail
 * frame a caption on initialization.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business;
using System.Data.Common;

namespace SubcontractorRoster
{
    /// <summary>
    /// 甲直分包人员
    /// </summary>
    [GEPSTypeRegister(GEPSType.C0x2000, Key = "TGEPSJZFBRYMCFrame", DisplayName = "甲直分包人员名册")]
    public partial class SubcontractorRosterFrame : GEPSModuleFrame
    {
        /// <summary>
        /// 返回第一张单据主表名
        /// </summary>
        protected override string GetMainTableName()
        {
            return "HZDW";
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This runs after base.OnInitialize, so it replaces the null Caption the designer
            // sets.
            DetailFrame.Caption = "新增分包人员";
        }
    }
}
