/*
 * Sets up the inherited import settings for one kind of Excel import by copying field lists from
 * ExcelZDConsts into the base class's collections and fixing table and key names. The constructor
 * only hands the owner form to the base.
 */
namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class GEPSCLLBZDExcelImport : GEPSLBExcelImport
    {
        //constructor
        public GEPSCLLBZDExcelImport(Form AOwner) : base(AOwner)
        {
        }

        //overrides
        protected override void OnInitialize()
        {
            // FLBImportFields gets a new list here, while the other collections are appended to as
            // inherited.
            FLBImportFields = new List<string>();

            for (int i = 0; i <= ExcelZDConsts.CCLLBSystemFields.Length - 1; i++)
            {
                this.FSystemFields.Add(ExcelZDConsts.CCLLBSystemFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts._CCLLBImportFields.Length - 1; i++)
            {
                FLBImportFields.Add(ExcelZDConsts._CCLLBImportFields[i]);
            }

            // Each import field adds exactly one display expression, so FImportFields and
            // FDisplayExprs line up index by index; only CBKMID gets "~CBKMID.MC" instead of its
            // own name.
            for (int i = 0; i <= ExcelZDConsts._CCLLBImportFields.Length - 1; i++)
            {
                FImportFields.Add(ExcelZDConsts._CCLLBImportFields[i]);
                if (ExcelZDConsts._CCLLBImportFields[i] == "CBKMID")
                    FDisplayExprs.Add("~CBKMID.MC");
                else
                    FDisplayExprs.Add(ExcelZDConsts._CCLLBImportFields[i]);
            }

            for (int i = 0; i <= ExcelZDConsts._CCLMatchKeys.Length - 1; i++)
            {
                FMatchKeys.Add(ExcelZDConsts._CCLMatchKeys[i]);
            }

            for (int i = 0; i <= ExcelZDConsts._CCLRequiredFields.Length - 1; i++)
            {
                FRequiredFields.Add(ExcelZDConsts._CCLRequiredFields[i]);
            }

            FLBIDFieldName = "CLLBID";
            FLBPIDFieldName = "CLLBPID";
            FLBTableName = "CL_CLLBZD";
            FTableName = "CL_CLZD";
            // Exactly one of the four import flags is true, marking this as the CLLB import.
            FIsCLLBImport = true;
            FIsJXLBImport = false;
            FIsJXZDImport = false;
            FIsCLZDImport = false;
        }
    }
}
