using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
namespace Braletor.GEPS.Business.Modules.FBTBZGYS
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.TypeId, Key = "TGEPSFBTBZGYSDetailFrame", DisplayName = "投标资格预审明细")]
    public class GEPSFBTBZGYSDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// 插入明细记录后刷新分包单位信息，主要是显示评定等级。
        /// </summary>
        private TGSPAfterInsertRecordHandler _updateFBDWXXHandler = null;

        public GEPSFBTBZGYSDetailFrame()
        {
            InitializeComponent();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (this._updateFBDWXXHandler == null)
            {
                this._updateFBDWXXHandler = new TGSPAfterInsertRecordHandler(DoUpdateFBDWXX);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblBillDetail, this._updateFBDWXXHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblBillDetail, this._updateFBDWXXHandler, true);
            base.OnDetachTriggers();
        }
        /// <summary>
        /// 刷新包单位评定等级
        /// </summary>
        /// <param name="ARecord"></param>
        void DoUpdateFBDWXX(IGSPRecord ARecord)
        {
            IGSPRecord _content = this.BizDB.TableByName("HZDW_PJ").Locate("HZDWID;PJRQ", new object[] { ARecord.GetAsInteger("GYSID"), ARecord.GetAsFloat("ZHPJRQ") });
            if (_content != null)
            {
                ARecord.SetAsString("PDDJ", _content.GetAsString("ZZPDDJ"));
            }
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFBTBZGYSDetailFrame));
            this.c1btnSelect = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelect = new C1.Win.C1Command.C1Command();
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelect});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelect.Command = this.c1CommandSelect;
            // 
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnSelect.Image")));
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择单位";
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 6;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择单位";
            this.acSelect.ToolTipText = "选择单位";
            this.acSelect.VisibleExpr = null;
            // 
            // GEPSFBTBZGYSDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSFBTBZGYSDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1Command.C1Command c1CommandSelect;
        private C1.Win.C1Command.C1CommandLink c1btnSelect;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelect;
    }
}
