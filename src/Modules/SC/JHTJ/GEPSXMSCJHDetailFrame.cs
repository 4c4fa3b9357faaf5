/*
 * Narrows the project detail frame in two ways. Its YS pass reads the "CZJHHZ" table, and
 * CanHZCurrentYS applies to only one module.
 */
using System;
using Braletor.GEPS.ClientFramework.Templates;
using SCJHTJ = Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Modules.SC.JHTJ;


namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSXMSCJHDetailFrame : GEPSXMSCJHTJDetailFrame
    {
        protected override string GetSRCZTableName()
        {
            return "CZJHHZ";
        }

        public override bool CanHZCurrentYS()
        {
            // Returns true only when all of these hold: the module code equals "MODULE.YDSCJH"
            // (ignoring case), a current grid record exists, and that record's table name contains
            // the strategy's detail table name.
            return string.Compare((this.ModuleFrame as GEPSFrame).ModuleCode, "MODULE.YDSCJH", true) == 0
                && base.ggBillDetail.DataSource.CurrentRecord != null && base.ggBillDetail.DataSource.CurrentRecord.Table.Name.Contains(TJZQStrategy.GetDetailTableName());
                
        }
    }
}
