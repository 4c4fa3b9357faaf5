/*
 * Narrows the base bill's delete permission; construction is left entirely to the base bill.
 */
using System;
using System.Collections;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;

using Braletor.GSP.Core;
using C1.Win.C1Command;
using Braletor.GSP.WinForm;
using System.Windows.Forms;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JSTZD
{
    public class GEPSJSTZDBill : GEPSBill
    {
        public GEPSJSTZDBill(IGEPSBillModule ABillModule, IGSPRecord ABillRecord)
            : base(ABillModule, ABillRecord)
        {
        }
        #region 单据当前状态控制
        /// <summary>
        /// 是否允许被删除
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                // Deletion is allowed only for a non-empty bill whose JSBZ, JZBZ and HasSB are all
                // false, whose SHBZ equals SHBZ_WSP or SHBZ_SPWTG, and which has no extra
                // read-only state; any other SHBZ value blocks deletion.
                return !IsEmpty
                    && !JSBZ
                    && !JZBZ
                    && !HasSB
                    && new ArrayList(new object[] { GEPSModelTypes.SHBZ_WSP, GEPSModelTypes.SHBZ_SPWTG }).Contains(SHBZ)
                    && !GetExtraReadonly();
            }
        }
        #endregion
    }

}
