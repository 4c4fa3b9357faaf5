namespace Braletor.GEPS.Business.Modules.JGCSSZ
{
  partial class GEPSJGCSSZ_KMGJFSSZDetailFrame
  {
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Braletor.GEPS.Controls.GEPSToolBar gepsToolBar1;
    private C1.Win.C1Command.C1Command c1Command1;
    private C1.Win.C1Command.C1Command c1Command2;
    private C1.Win.C1Command.C1CommandLink c1CommandLink1;
    private C1.Win.C1Command.C1CommandLink c1CommandLink2;
    private Braletor.GSP.WinForm.Actions.GSPAction acSetAll;
    private Braletor.GSP.WinForm.Actions.GSPAction acCancelAll;
    private Braletor.GEPS.Data.GEPSTable tblOrgOption;
    private Braletor.GEPS.Data.GEPSDataSource dsOrgOption;
    private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region 组件设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJGCSSZ_KMGJFSSZDetailFrame));
      this.gepsToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
      this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
      this.c1Command1 = new C1.Win.C1Command.C1Command();
      this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
      this.c1Command2 = new C1.Win.C1Command.C1Command();
      this.acSetAll = new Braletor.GSP.WinForm.Actions.GSPAction();
      this.acCancelAll = new Braletor.GSP.WinForm.Actions.GSPAction();
      this.tblOrgOption = new Braletor.GEPS.Data.GEPSTable();
      this.dsOrgOption = new Braletor.GEPS.Data.GEPSDataSource();
      this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
      ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
      this.SuspendLayout();
      // 
      // grgDetail
      // 
      this.grgDetail.BackColor = System.Drawing.SystemColors.Control;
      this.grgDetail.ConfigPath = "";
      this.grgDetail.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.DBF;
      this.grgDetail.Location = new System.Drawing.Point(0, 24);
      this.grgDetail.PersistentValue = "KMGJFSSZ.RGF";
      this.grgDetail.Size = new System.Drawing.Size(626, 412);
      this.grgDetail.Text = "";
      // 
      // alModuleDetail
      // 
      this.alModuleDetail.Actions.Add(this.acSetAll);
      this.alModuleDetail.Actions.Add(this.acCancelAll);
      // 
      // c1chModuleDetail
      // 
      this.c1chModuleDetail.Commands.Add(this.c1Command1);
      this.c1chModuleDetail.Commands.Add(this.c1Command2);
      // 
      // gepsToolBar1
      // 
      this.gepsToolBar1.AccessibleName = "Tool Bar";
      this.gepsToolBar1.AutoSize = false;
      this.gepsToolBar1.BackgroundImage = global::Braletor.GEPS.Business.Properties.Resources.toolbarBackgroud;
      this.gepsToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.gepsToolBar1.Border.BottomEdge = false;
      this.gepsToolBar1.Border.LeftEdge = false;
      this.gepsToolBar1.Border.RightEdge = false;
      this.gepsToolBar1.Border.TopEdge = false;
      this.gepsToolBar1.Border.Width = 0;
      this.gepsToolBar1.ButtonAlign = System.Drawing.StringAlignment.Near;
      this.gepsToolBar1.CommandHolder = this.c1chModuleDetail;
      this.gepsToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1,
            this.c1CommandLink2});
      this.gepsToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.gepsToolBar1.Location = new System.Drawing.Point(0, 0);
      this.gepsToolBar1.Margin = new System.Windows.Forms.Padding(0);
      this.gepsToolBar1.Movable = false;
      this.gepsToolBar1.Name = "gepsToolBar1";
      this.gepsToolBar1.Size = new System.Drawing.Size(626, 24);
      this.gepsToolBar1.Text = "toolBar";
      this.gepsToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
      this.gepsToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007White;
      // 
      // c1CommandLink1
      // 
      this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
      this.c1CommandLink1.Command = this.c1Command1;
      this.c1CommandLink1.OwnerDraw = true;
      // 
      // c1Command1
      // 
      this.alModuleDetail.SetAction(this.c1Command1, this.acSetAll);
      this.c1Command1.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
      this.c1Command1.Name = "c1Command1";
      this.c1Command1.Text = "全部勾选";
      // 
      // c1CommandLink2
      // 
      this.c1CommandLink2.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
      this.c1CommandLink2.Command = this.c1Command2;
      this.c1CommandLink2.OwnerDraw = true;
      this.c1CommandLink2.SortOrder = 1;
      // 
      // c1Command2
      // 
      this.alModuleDetail.SetAction(this.c1Command2, this.acCancelAll);
      this.c1Command2.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
      this.c1Command2.Name = "c1Command2";
      this.c1Command2.Text = "全部取消";
      // 
      // acSetAll
      // 
      this.acSetAll.EnableExpr = "@dsModule.CanModify";
      this.acSetAll.Image = ((System.Drawing.Image)(resources.GetObject("acSetAll.Image")));
      this.acSetAll.ImageIndex = 32;
      this.acSetAll.Name = "acSetAll";
      this.acSetAll.Owner = this;
      this.acSetAll.Text = "全部勾选";
      this.acSetAll.VisibleExpr = null;
      this.acSetAll.Executing += new System.EventHandler(this.acSetAll_Executing);
      // 
      // acCancelAll
      // 
      this.acCancelAll.EnableExpr = "@dsModule.CanModify";
      this.acCancelAll.Image = ((System.Drawing.Image)(resources.GetObject("acCancelAll.Image")));
      this.acCancelAll.ImageIndex = 33;
      this.acCancelAll.Name = "acCancelAll";
      this.acCancelAll.Owner = this;
      this.acCancelAll.Text = "全部取消";
      this.acCancelAll.VisibleExpr = null;
      this.acCancelAll.Executing += new System.EventHandler(this.acCancelAll_Executing);
      // 
      // tblOrgOption
      // 
      this.tblOrgOption.Database = null;
      this.tblOrgOption.Name = "tblOrgOption";
      this.tblOrgOption.Owner = this;
      this.tblOrgOption.TableName = "OrgOption";
      // 
      // dsOrgOption
      // 
      this.dsOrgOption.Name = "dsOrgOption";
      this.dsOrgOption.Owner = this;
      this.dsOrgOption.ViewProviders.Insert(0, this.gspViewProviderItem1);
      // 
      // gspViewProviderItem1
      // 
      this.gspViewProviderItem1.Filter = "";
      this.gspViewProviderItem1.ForeignKeyFieldName = "";
      this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
      this.gspViewProviderItem1.Name = "gspViewProviderItem1";
      this.gspViewProviderItem1.Owner = this.dsOrgOption.ViewProviders;
      this.gspViewProviderItem1.ParentKeyFieldName = "";
      this.gspViewProviderItem1.PrimaryKeyFieldName = "";
      this.gspViewProviderItem1.ViewProvider = this.tblOrgOption;
      // 
      // GEPSJGCSSZ_KMGJFSSZDetailFrame
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gepsToolBar1);
      this.Name = "GEPSJGCSSZ_KMGJFSSZDetailFrame";
      this.Size = new System.Drawing.Size(626, 436);
      this.Controls.SetChildIndex(this.gepsToolBar1, 0);
      this.Controls.SetChildIndex(this.grgDetail, 0);
      ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
