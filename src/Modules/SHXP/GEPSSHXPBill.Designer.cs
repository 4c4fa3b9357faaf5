namespace Braletor.GEPS.Business.Modules.SHXP
{
    public class GEPSSHXPBill : Braletor.GEPS.ClientFramework.Templates.GEPSBill
    {
        public GEPSSHXPBill(Braletor.GEPS.ClientFramework.Core.IGEPSBillModule ABillModule, Braletor.GSP.Core.IGSPRecord ABillRecord) : base(ABillModule, ABillRecord)
        {
        }

        public bool Referred
        {
            get
            {
                return DataRecord.GetAsBoolean("Referred");
            }
            set
            {
                DataRecord.SetAsBoolean("Referred", value);
            }
        }

        public override bool CanDelete
        {
            get
            {
                return base.CanDelete && !Referred;
            }
        }

        public override bool CanFlow
        {
            get
            {
                return base.CanFlow && !Referred;
            }
        }

        public override bool CanModify
        {
            get
            {
                return base.CanModify && !Referred;
            }
        }
    }
}
