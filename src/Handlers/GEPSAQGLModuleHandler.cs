/*
 * Declares a bill handler registered under GEPSBiz whose Match returns false for any module it is
 * given, so it never claims a module through that check; the constructor only passes the module on
 * to the base class.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Handlers
{
    /// <summary>
    /// 安全管理模块
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSBiz)]
    internal class GEPSAQGLModuleHandler : GEPSBillHandler
    {
        #region 变量定义

        /// <summary>
        /// Delegate fields typed for after-insert-record and after-update-field events; the shown
        /// class never assigns or reads them.
        /// </summary>
        TGSPAfterInsertRecordHandler _afterInsertRecordHandler;
        TGSPAfterUpdateFieldHandler _afterupdateFieldHandler;

        #endregion

        #region 构造函数

        public GEPSAQGLModuleHandler(IGEPSModule AModule)
            : base(AModule)
        {

        }

        #endregion


        #region protected method

        /// <summary>
        /// The result is constant and ignores AModule, including null.
        /// </summary>
        public override bool Match(IGEPSModule AModule)
        {
            return false;
        }
    }

    #endregion
}
