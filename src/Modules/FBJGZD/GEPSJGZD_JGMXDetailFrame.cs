using System.ComponentModel;
using System.Text.RegularExpressions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.FBJGZD
{
    /// <summary>Price rows (FB_JGZD_JGMX) of the current subcontract price entry, one page per price kind: the owner
    /// sets the page's filter "(FBJGID = @dsJGZD.FBJGID) AND (LX = n)"; a new row gets the entry's FBJGID and the page's LX.</summary>
    [GEPSTypeRegister("TGEPSJGZD_JGMXDetailFrame", GEPSType.TypeId)]
    [ToolboxItem(false)]
    public class GEPSJGZD_JGMXDetailFrame : GEPSModuleGridDetailFrame
    {
        public GEPSJGZD_JGMXDetailFrame()
        {
            tblModuleDetail.TableName = "FB_JGZD_JGMX";
        }

        protected override void OnInit()
        {
            base.OnInit();
            tblModuleDetail.Database = ModuleFrame.DBModule;
        }

        protected override void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertRecord(AIndex, ARecord, ref ACanInsert);
            if (!ACanInsert)
                return;
            ARecord.SetAsInteger("FBJGID", ((GEPSFBJGZDFrame)ModuleFrame).FBJGID);
            Match LKind = Regex.Match(vwModuleDetail.Filter ?? "", @"\bLX\s*=\s*(\d+)", RegexOptions.IgnoreCase);
            if (LKind.Success)
                ARecord.SetAsInteger("LX", int.Parse(LKind.Groups[1].Value));
        }
    }
}
