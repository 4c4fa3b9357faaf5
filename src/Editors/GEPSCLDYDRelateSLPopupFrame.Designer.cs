using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
namespace Braletor.GEPS.Business.Editors
{
    public class GEPSCLDYDRelateSLPopupFrame : GEPSCLJHBrowseRelateSLPopupFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GEPSCLDYDRelateSLPopupFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override double UnitConversionFactor
        {
            get
            {
                return 1d;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.smModule.PersistentValue = ModuleCode;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            ModuleCode = "EDITOR.CLDYD.RelateSL";
            Caption = "查看相关计划量";
        }

        protected override void AddFilterParameters()
        {
            GEPSDBUtils.AddFilterParameter(smModule, "BillID", EditRecord.GetAsString("BillID"), Braletor.GSP.Core.GEPDataType.ftInteger);
            GEPSDBUtils.AddFilterParameter(smModule, "XYJHMXIDs", Business.Common.GEPSCLHelper.GetIDs(this.SelectRecords, "XYJHMXID"), Braletor.GSP.Core.GEPDataType.ftIntegerList);
            
        }

        #region 组件设计器生成的代码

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
