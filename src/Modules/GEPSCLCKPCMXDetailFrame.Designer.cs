namespace Braletor.GEPS.Business.Modules
{
  using System.Drawing;
  using System.Windows.Forms;
  using System.ComponentModel;
  using Braletor.GSP.Core;
  using Braletor.GSP.WinForm;
  using Braletor.GSP.WinForm.Actions;
  using Braletor.GEPS.Common;
  using C1.Win.C1Command;


  [System.ComponentModel.ToolboxItem(false)]
  [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister(Braletor.GEPS.ClientFramework.Core.GEPSType.DetailFrame, Key = "TGEPSCLCKPCMXDetailFrame", DisplayName = "材料出库类单据-批次明细")]
  public class GEPSCLCKPCMXDetailFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillGridDetailFrame
  {
    protected Braletor.GSP.WinForm.GSPTable tblZKMX;
    protected Braletor.GSP.WinForm.GSPView vwZKMX;
    protected Braletor.GSP.WinForm.GSPViewProviderItem vpiZKMX;
    private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _afterUpdateJJFS;

    public GEPSCLCKPCMXDetailFrame()
    {
      this.InitializeComponent();
      this._afterUpdateJJFS = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateJJFS);
    }

    #region 事件

    /// <summary>
    /// 值发生变化后需要调整界面
    /// </summary>
    private void DoSetBuildTreeConfig(IGSPRecord ACurBillRecord)
    {
      if (ACurBillRecord == null)
      {
        return;
      }
      else
      {
        int jJFS = ACurBillRecord.GetAsInteger("JJFS");
        if (jJFS == GEPSModelTypes.CLJJFS_PC)
        {
          GSPViewProviderItem viewPcmx = this.dsBillDetail.ViewProviders[1];
          viewPcmx.MasterIndex = 0;
          viewPcmx.MasterPrimaryKeyFieldName = "ZKMXID";
          viewPcmx.ForeignKeyFieldName = "ZKMXPID";
          viewPcmx.IsDefault = false;
        }
        else if (jJFS == GEPSModelTypes.CLJJFS_XJXC)
        {
          GSPViewProviderItem viewPcmx = this.dsBillDetail.ViewProviders[1];
          viewPcmx.MasterIndex = 0;
          viewPcmx.MasterPrimaryKeyFieldName = "CLID";
          viewPcmx.ForeignKeyFieldName = "CLID"; 
          viewPcmx.IsDefault = false;
        }
        if (this.dsBillDetail.Actived)
        {
          this.dsBillDetail.Rebuild();
        }
      }
    }
    private void DoAfterUpdateJJFS(IGSPField AField, bool AIsExprUpdate)
    {
      //重新设置视图、树
      DoSetBuildTreeConfig(this.CurrentBill.DataRecord);

    }
    #endregion

    #region 方法

    protected override void OnInit()
    {
      base.OnInit();

      tblZKMX.Database = this.ModuleFrame.BizDB;
    }
    protected override void OnAfterLoadData()
    {
      base.OnAfterLoadData();

      this.acImportExcel.VisibleExpr = "false";
      Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterUpdateFieldTrigger(
          this.BillFrame.BillList, "JJFS", this._afterUpdateJJFS, false, true);
    }

    protected override void OnDetachTriggers()
    {
      Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterUpdateFieldTrigger(
          this.BillFrame.BillList, "JJFS", this._afterUpdateJJFS, true);
      base.OnDetachTriggers();
    }

    protected override void OnBillChanged(IGSPRecord record)
    {
      base.OnBillChanged(record);
      if (record != null)
      {
        DoSetBuildTreeConfig(record);
      }
    }
    #endregion

    #region GSPDesign.Generated
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLCKPCMXDetailFrame));
      this.tblZKMX = new Braletor.GSP.WinForm.GSPTable();
      this.vwZKMX = new Braletor.GSP.WinForm.GSPView();
      this.vpiZKMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
      ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
      this.SuspendLayout();

      this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
      this.ggBillDetail.PersistentValue = "CLPCMX.GSF";
      this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
      this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
      this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
			this.c1CommandLinkExportExcel,
			this.c1CommandLinkImportExcel});
      this.dsBillDetail.ViewProviders.Insert(1, this.vpiZKMX);
      this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
      this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
      this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
      // 
      // tblZKMX
      // 
      this.tblZKMX.Database = null;
      this.tblZKMX.Name = "tblZKMX";
      this.tblZKMX.Owner = this;
      this.tblZKMX.TableName = "CL_ZKMX";
      // 
      // vwZKMX
      // 
      this.vwZKMX.Filter = "DJID = @dsBillList.DJID";
      this.vwZKMX.Name = "vwZKMX";
      this.vwZKMX.Owner = this;
      this.vwZKMX.Table = this.tblZKMX;
      // 
      // vpiZKMX
      // 
      this.vpiZKMX.Filter = "";
      this.vpiZKMX.ForeignKeyFieldName = "";
      this.vpiZKMX.IsDefault = false;
      this.vpiZKMX.MasterIndex = 0;
      this.vpiZKMX.MasterPrimaryKeyFieldName = "";
      this.vpiZKMX.Name = "vpiZKMX";
      this.vpiZKMX.Owner = this.dsBillDetail.ViewProviders;
      this.vpiZKMX.ParentKeyFieldName = "";
      this.vpiZKMX.PrimaryKeyFieldName = "";
      this.vpiZKMX.ViewProvider = this.vwZKMX;
      // 
      // GEPSCLCKPCMXDetailFrame
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.Name = "GEPSCLCKPCMXDetailFrame";
      ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

  }
}
