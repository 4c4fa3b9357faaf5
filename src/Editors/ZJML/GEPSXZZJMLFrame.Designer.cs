using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System.ComponentModel;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Editors.ZJML
{
    [GEPSTypeRegisterAttribute(GEPSType.Editors, Key = "TGEPSXZZJMLFrame", DisplayName = "选择组卷目录")]
    public class GEPSXZZJMLFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private int FZLDJID;
        private int FZLLX;
        private IContainer components;

        public GEPSXZZJMLFrame()
        {
            InitializeComponent();
        }

        public GEPSXZZJMLFrame(GSPUserControl AOwner, GEPSEditor AEditor, string ACheckFieldName, bool AAutoCheckDetail = false, string ACanCheckExpr = "", bool AAutoCheckParent = true): this()
        {
            this.Owner = AOwner;
            this.Editor = AEditor;
            base.CheckFieldName = ACheckFieldName;
            base.AutoCheckDetail = AAutoCheckDetail;
            base.CanCheckExprCheck = ACanCheckExpr;
            base.AutoCheckParentCheckBoxPopup = AAutoCheckParent;
        }

        public override IGSPRecordList GetSourceRecords()
        {
            return this.vpiData.ViewProvider.ViewIntf.CreateRecordList("", null);
        }

        protected override void OnInit()
        {
            base.OnInit();
            switch (FZLLX)
            {
                case 1: base.Caption = "选择施工单位目录";break;
                case 2: base.Caption = "选择监理单位目录";break;
                case 3: base.Caption = "选择建设单位目录";break;
                case 4: base.Caption = "选择城建档案目录";break;
                default : base.Caption = "选择工程资料目录";break;
            }
            GEPSDBUtils.AddFilterParameter(this.smModule, "ZLDJID", FZLDJID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "ZLLX", FZLLX.ToString(), GEPDataType.Int, true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            base.ModuleCode = "Editor.GCZLZJ.XZZJML";
            this.tblData.TableName = "JG_ZLZJ_ML";
        }

        public int ZLDJID
        {
            get
            {
                return this.FZLDJID;
            }
            set
            {
                this.FZLDJID = value;
            }
        }

        public int ZLLX
        {
            get
            {
                return this.FZLLX;
            }
            set
            {
                this.FZLLX = value;
            }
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
