/*
 * Shows the current organization's option record in a grid and offers two toolbar actions that set
 * or clear a fixed group of flag columns for that organization with a direct SQL update. OnInit
 * binds the frame to the option table and picks a grid settings file by context; after data loads,
 * the organization's row is made current.
 */
using System;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JGCSSZ
{
  public partial class GEPSJGCSSZ_KMGJFSSZDetailFrame : GEPSModuleRecordGridDetailFrame
  {
    /// <summary>
    /// {0} takes ModuleContext.OrgID; for OrgID 7 the statement ends "where OrgID = 7".
    /// </summary>
    private const string CSetAllSQL = "Update Orgoption set WZZJGJKM_ZY = True, WZZJGJKM_DJ = True, \r\n" +
        "            JXZJGJKM_ZY = True, JXZJGJKM_DJ = True, LWZJGJKM_ZY = True, LWZJGJKM_DJ = True, ZYZJGJKM_DJ = True, QTZJGJKM_ZY = True, QTZJGJKM_DJ = True, SRZJGJKM_DJ = True, MBZRCBZJGJKM_DJ = True, JHCBZJGJKM_DJ = True where OrgID = {0}";
    /// <summary>
    /// Clears the same columns that CSetAllSQL sets.
    /// </summary>
    private const string CCancelAllSQL = "Update Orgoption set WZZJGJKM_ZY = False, WZZJGJKM_DJ = False, \r\n" +
        "            JXZJGJKM_ZY = False, JXZJGJKM_DJ = False, LWZJGJKM_ZY = False, LWZJGJKM_DJ = False, ZYZJGJKM_DJ = False, QTZJGJKM_ZY = False, QTZJGJKM_DJ = False, SRZJGJKM_DJ = False, MBZRCBZJGJKM_DJ = False, JHCBZJGJKM_DJ = False where OrgID = {0}";

    public GEPSJGCSSZ_KMGJFSSZDetailFrame()
    {
      InitializeComponent();
    }

    protected override void OnInit()
    {
      this.DataSource = this.dsOrgOption;
      base.OnInit();
      // The designer leaves Database null, so it is filled here from BizDB.
      this.tblOrgOption.Database = base.BizDB;
      // Group is tested before corp, so when both are true the ".JT" settings file is used.
      if (ModuleContext.EntGroup)
      {
        grgDetail.PersistentValue = "KMGJFSSZ.JT.RGF";
      }
      else if (ModuleContext.EntCorp)
      {
        grgDetail.PersistentValue = "KMGJFSSZ.GS.RGF";
      }
      else
      {
        grgDetail.PersistentValue = "KMGJFSSZ.RGF";
      }
    }

    protected override void OnAfterLoadData()
    {
      base.OnAfterLoadData();
      this.dsOrgOption.Active();
      // Makes the row whose OrgID matches the module context the current record.
      this.dsOrgOption.CurrentRecord = this.tblOrgOption.Locate("OrgID", base.ModuleContext.OrgID);
    }

    private void acSetAll_Executing(object sender, EventArgs e)
    {
      // The update runs through the current record's table and is followed by LogCommand.
      DataSource.CurrentRecord.Table.ExecuteSQL(string.Format(CSetAllSQL, base.ModuleContext.OrgID), false);
      this.LogCommand();
    }

    private void acCancelAll_Executing(object sender, EventArgs e)
    {
      DataSource.CurrentRecord.Table.ExecuteSQL(string.Format(CCancelAllSQL, base.ModuleContext.OrgID), false);
      this.LogCommand();
    }

    public override void AfterSave(IGEPSArguments responseArguments)
    {
      base.AfterSave(responseArguments);
    }

  }
}
