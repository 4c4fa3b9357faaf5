using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.Common;
namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.TGEPSModuleEditSubFrame, Key = "TGEPSQTDWDRCLSelectPopupFrame")]
    public class GEPSQTDWDRCLSelectPopupFrame : GEPSSelectWithKindPopupFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public string CLBM { get; set; }
        public string DJLX { get; set; }
        public int OrgID { get; set; }
        public string DetailTableName { get; set; }
        public int DRDWID { get; set; }
        public string DRMXTableName { get; set; }
        public GEPSQTDWDRCLSelectPopupFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override Braletor.GEPS.ClientFramework.Templates.GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new Braletor.GEPS.ClientFramework.Templates.GEPSMultiSelectDetailFrame();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();

            this.DetailTableName = "QTDWDRCL";
            this.DRMXTableName = GetConfigStrVal("DRMXTableName", "DRMX");
            this.CLBM = GetConfigStrVal("CLBM", "");
            this.DJLX = GetConfigStrVal("DJLX", "");
            this.OrgID = GetConfigIntVal("OrgID", this.Module.ModuleContext.OrgID);
            this.DRDWID = GetConfigIntVal("DRDWID", -1);
        }

        protected override string KindFilter
        {
            get
            {
                return GetConfigStrVal("KindFilter", "DJID=@dsKind.DJID");
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            BasicFilterRecord.SetAsString("CLBM", this.CLBM);
            BasicFilterRecord.SetAsInteger("DRDWID", this.DRDWID);

            GEPSDBUtils.AddFilterParameter(smModule, "DJLX", GrandStrUtils.QuotedStr(this.DJLX, '\''), Braletor.GSP.Core.GEPDataType.ftString);
            GEPSDBUtils.AddFilterParameter(smModule, "OrgID", this.OrgID.ToString(), Braletor.GSP.Core.GEPDataType.ftInteger);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.PopupSelectDetailFrame.SetTableName(DetailTableName);

            this.tsKind.PageVisible = true;
            this.pcQuery.SelectedTabPage = this.tsKind;
        }

        protected override void OnMergeRemoteData()
        {
            base.OnMergeRemoteData();

            AddRemoteFilterParameter();

            smRemoteData.Active();

            this.tblKind.Active();
            this.tblKind.Clear();
            this.tblKind.TableIntf.AppendFrom(smRemoteData.TableByName(DRMXTableName));
        }

        protected virtual void AddRemoteFilterParameter()
        {
            GEPSDBUtils.AddFilterParameter(smRemoteData, "DJLX", GrandStrUtils.QuotedStr(this.DJLX, '\''), Braletor.GSP.Core.GEPDataType.ftString);
            GEPSDBUtils.AddFilterParameter(smRemoteData, "OrgID", this.OrgID.ToString(), Braletor.GSP.Core.GEPDataType.ftInteger);
        }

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
            this.SuspendLayout();
            // 
            // GEPSQTDWDRCLSelectPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControl1";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
