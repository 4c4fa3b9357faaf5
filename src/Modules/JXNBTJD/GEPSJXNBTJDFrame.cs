/*
 * Bill frame that, when the base handler allows a new bill record and the model runs in normal
 * command mode, sets the record's DCJGID to the module context's organisation ID.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
namespace Braletor.GEPS.Business.Modules.JXNBTJD
{
    [GEPSTypeRegister("TGEPSJXNBTJDFrame", "机械内部调剂单", GEPSType.Bill)]
    public partial class GEPSJXNBTJDFrame : GEPSBillFrame
    {
        public GEPSJXNBTJDFrame()
        {
            InitializeComponent();
        }

        #region 重写事件
        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
            if (!ACanInsert)
                return;
            // In any other command mode the new record keeps whatever DCJGID it already carries.
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcmNormal)
                return;
            ARecord.SetAsInteger("DCJGID", ModuleContext.OrgID);
        }
        #endregion
    }
}
