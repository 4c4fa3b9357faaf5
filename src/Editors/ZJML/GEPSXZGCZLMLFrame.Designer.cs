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
    [GEPSTypeRegisterAttribute(GEPSType.Editors, Key = "TGEPSXZGCZLMLFrame", DisplayName = "选择资料组卷目录")]
    public class GEPSXZGCZLMLFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private IContainer components;

        public int BZJGID
        {
            get;
            set;
        }

        public int DWGCID
        {
            get;
            set;
        }

        public int ZLLX
        {
            get;
            set;
        }

        public GEPSXZGCZLMLFrame()
        {
            InitializeComponent();
        }

        public GEPSXZGCZLMLFrame(GSPUserControl AOwner, GEPSEditor AEditor, string ACheckFieldName, bool AAutoCheckDetail = false, string ACanCheckExpr = "", bool AAutoCheckParent = true):this()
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
            base.Caption = "选择工程资料目录";
            GEPSDBUtils.AddFilterParameter(this.smModule, "BZJGID", BZJGID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "DWGCID", DWGCID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "ZLLX", ZLLX.ToString(), GEPDataType.Int, true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            base.ModuleCode = "Editor.GCZLZJ.XZGCZLML";
            this.tblData.TableName = "QueryResult";
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (ZLLX != 0)
            {
                this.tblData.ModelIntf.BeginPauseEvents();
                try
                {
                    this.tblData.ModelIntf.BatchRemoveRecord(this.tblData.CreateRecordList("BDCount = 0"));
                }
                finally
                {
                    this.tblData.ModelIntf.EndPauseEvents();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components !=null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
