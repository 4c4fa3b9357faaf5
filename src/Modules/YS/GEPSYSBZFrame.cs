using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.YS
{
    /// <summary>Base of the budget compilation bills (预算编制): the current budget (CurrentYS) is the bill itself when
    /// the bill table is YS, else the budget its YSID points to; DeleteYS removes a budget bill of a module.</summary>
    [GEPSTypeRegister("TGEPSYSBZFrame", "预算编制", GEPSType.BillTemplate)]
    public class GEPSYSBZFrame : GEPSBillFrame
    {
        /// <summary>The statistics of the budget are computed again after a save (module handlers read it).</summary>
        public bool NeedCalcTJ { get; set; }

        /// <summary>The budget record of the current bill (null: none).</summary>
        public IGSPRecord CurrentYS
        {
            get
            {
                IGSPRecord LRecord = CurrentBill.DataRecord;
                if (LRecord == null || string.Equals(LRecord.Table.Name, "YS", System.StringComparison.OrdinalIgnoreCase))
                    return LRecord;
                return LRecord.FindField("YSID") == null ? null : LRecord.GetMasterRecord("~YSID");
            }
        }

        /// <summary>A save that changes the budget's cost items (the module's detail tables) has its statistics
        /// computed again.</summary>
        protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            base.OnBeforeSave(AArguments, ref ACanSave);
            string LDetails = ";" + (ModuleRecord == null ? "" : ModuleRecord.GetAsString("DetailTables")) + ";";
            NeedCalcTJ = BizModel.ModelIntf.CommandLog.GetChanges().Any(c => LDetails.Contains(";" + c.TableName + ";"));
        }

        public bool Save()
        {
            return Save(new GEPSArguments());
        }

        /// <summary>Deletes the budget bill AYSID of module AModuleCode (with its DJ row when ADeleteDJ) and saves;
        /// false when there is no such bill.</summary>
        public static bool DeleteYS(string AModuleCode, IGEPSModuleContext AContext, int AYSID, bool ADeleteDJ, Control AOwner)
        {
            GEPSSubModel LModel = new GEPSSubModel { ModuleCode = AModuleCode, PersistentValue = AModuleCode };
            LModel.Active();
            IGSPRecord LDeploy = FrameworkAuthorization.GetCurrentSession().ModuleDeployTable.Locate("Code", AModuleCode);
            string LTable = LDeploy == null || LDeploy.GetIsNull("MainTable") ? "YS" : LDeploy.GetAsString("MainTable");
            IGSPRecord LRecord = LModel.TableByName(LTable).FindByID(AYSID);
            if (LRecord == null)
                return false;
            IGSPRecord LDJ = !ADeleteDJ || LRecord.FindField("DJID") == null || LModel.FindTable("", "DJ") == null ? null : LModel.TableByName("DJ").FindByID(LRecord.GetAsInteger("DJID"));
            LRecord.Delete();
            if (LDJ != null)
                LDJ.Delete();
            LModel.LogCommand();
            LModel.Save(DataState.dsDelete, new GEPSArguments());
            return true;
        }
    }
}
