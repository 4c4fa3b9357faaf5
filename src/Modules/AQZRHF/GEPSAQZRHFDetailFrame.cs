/*
 * Shows two linked grids: the upper one lists AQ_ZRHF_JCX rows for the current dsZRHF record, and
 * the lower one lists AQ_ZRHF_JCXM rows for the current upper row through dsJCX.
 * InitializeComponent wires each grid to a data source, view provider item and table, and
 * OnLoadData then sets the database and activates both grids.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;



namespace Braletor.GEPS.Business.Modules.AQZRHF
{
	/// <summary>
	///	安全责任划分样式窗体
	/// </summary>
	[ToolboxItem(false)]
	[GEPSTypeRegister(GEPSType.Data, Key = "TGEPSAQZRHFDetailFrame", DisplayName = "安全责任划分-明细")]
    public class GEPSAQZRHFDetailFrame : GEPSModuleDetailFrame
    {
		#region 自动生成的代码

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Docked at the top above the splitter, while the lower grid fills the remaining space.
		/// </summary>
		private GEPSGrid ggJCX;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private GEPSGrid ggJCXM;
		private GSPTable tblJCX;
		private GEPSDataSource dsJCX;
        private GSPTable tblJCXM;
		private GEPSDataSource dsJCXM;
		/// <summary>
		/// It also sets JCGFJCXID and JCGFJCXPID as the primary and parent keys of the upper rows.
		/// </summary>
		private GSPViewProviderItem vpiJCX;
        private GSPViewProviderItem vpiJCXM;
        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSAQZRHFDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 数据装入
        /// </summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // InitializeComponent creates both tables with a null database, so each is assigned
            // here before its grid is activated.
            tblJCX.Database = this.BizDB;
			tblJCXM.Database = this.BizDB;
            this.ggJCX.Active = true;
            this.ggJCXM.Active = true;
        }

		/// <summary>
		/// 获取缺省的配置路径
		/// </summary>
		/// <returns></returns>
		protected override string GetDefaultConfigNodePath()
		{
            // Returns an empty string rather than a configuration node path.
            return "";
		}
		#endregion

	
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IGSPTable JCXTable
		{
			get
			{
				return tblJCX.TableIntf;
			}
		}
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only when disposing is true, not on the finalizer path.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQZRHFDetailFrame));
            this.ggJCX = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsJCX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJCX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCX = new Braletor.GSP.WinForm.GSPTable();
            this.ggJCXM = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsJCXM = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJCXM = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCXM = new Braletor.GSP.WinForm.GSPTable();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggJCX
            // 
            this.ggJCX.AutoClipbrd = true;
            this.ggJCX.ConfigPath = null;
            this.ggJCX.DataSource = this.dsJCX;
            this.ggJCX.Dock = System.Windows.Forms.DockStyle.Top;
            this.ggJCX.EnableExpr = null;
            this.ggJCX.GridName = null;
            this.ggJCX.imageList = null;
            this.ggJCX.InLoadRowState = false;
            this.ggJCX.Location = new System.Drawing.Point(0, 0);
            this.ggJCX.Name = "ggJCX";
            this.ggJCX.Owner = this;
            this.ggJCX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.GridLayout;
            this.ggJCX.PersistentValue = "JCX.GSF";
            this.ggJCX.ReadonlyExpr = null;
            this.ggJCX.Size = new System.Drawing.Size(571, 190);
            this.ggJCX.TabIndex = 0;
            this.ggJCX.Text = "ggJCX";
            this.ggJCX.VisibleExpr = null;
            // 
            // dsJCX
            // 
            this.dsJCX.Name = "dsJCX";
            this.dsJCX.Owner = this;
            this.dsJCX.ViewProviders.Insert(0, this.vpiJCX);
            // 
            // vpiJCX
            // 
            this.vpiJCX.Filter = "ZRHFID=@dsZRHF.ID";
            this.vpiJCX.ForeignKeyFieldName = "";
            this.vpiJCX.MasterPrimaryKeyFieldName = "";
            this.vpiJCX.Name = "vpiJCX";
            this.vpiJCX.IsDefault = false;
            this.vpiJCX.Owner = this.dsJCX.ViewProviders;
            this.vpiJCX.ParentKeyFieldName = "JCGFJCXPID";
            this.vpiJCX.PrimaryKeyFieldName = "JCGFJCXID";
            this.vpiJCX.ViewProvider = this.tblJCX;
            // 
            // tblJCX
            // 
            this.tblJCX.Database = null;
            this.tblJCX.Name = "tblJCX";
            this.tblJCX.Owner = this;
            this.tblJCX.TableName = "AQ_ZRHF_JCX";
            // 
            // ggJCXM
            // 
            this.ggJCXM.AutoClipbrd = true;
            this.ggJCXM.ConfigPath = null;
            this.ggJCXM.DataSource = this.dsJCXM;
            this.ggJCXM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggJCXM.EnableExpr = null;
            this.ggJCXM.GridName = null;
            this.ggJCXM.imageList = null;
            this.ggJCXM.InLoadRowState = false;
            this.ggJCXM.Location = new System.Drawing.Point(0, 196);
            this.ggJCXM.Name = "ggJCXM";
            this.ggJCXM.Owner = this;
            this.ggJCXM.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.GridLayout;
            this.ggJCXM.PersistentValue = "JCXM.GSF";
            this.ggJCXM.ReadonlyExpr = null;
            this.ggJCXM.Size = new System.Drawing.Size(571, 267);
            this.ggJCXM.TabIndex = 1;
            this.ggJCXM.Text = "ggData";
            this.ggJCXM.VisibleExpr = null;
            // 
            // dsJCXM
            // 
            this.dsJCXM.Name = "dsJCXM";
            this.dsJCXM.Owner = this;
            this.dsJCXM.ViewProviders.Insert(0, this.vpiJCXM);
            // 
            // vpiJCXM
            // 
            this.vpiJCXM.Filter = "ZRHFJCXID=@dsJCX.ID";
            this.vpiJCXM.ForeignKeyFieldName = "";
            this.vpiJCXM.MasterPrimaryKeyFieldName = "";
            this.vpiJCXM.Name = "vpiJCXM";
            this.vpiJCXM.Owner = this.dsJCXM.ViewProviders;
            this.vpiJCXM.ParentKeyFieldName = "";
            this.vpiJCXM.PrimaryKeyFieldName = "";
            this.vpiJCXM.ViewProvider = this.tblJCXM;
            // 
            // tblJCXM
            // 
            this.tblJCXM.Database = null;
            this.tblJCXM.Name = "tblJCXM";
            this.tblJCXM.Owner = this;
            this.tblJCXM.TableName = "AQ_ZRHF_JCXM";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 190);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(571, 6);
            this.splitterControl1.TabIndex = 2;
            this.splitterControl1.TabStop = false;
            // 
            // GEPSAQZRHFDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.ggJCXM);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.ggJCX);
            this.Name = "GEPSAQZRHFDetailFrame";
            this.Size = new System.Drawing.Size(571, 463);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
