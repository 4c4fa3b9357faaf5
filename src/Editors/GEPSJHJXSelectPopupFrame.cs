/*
 * Popup selection frame that picks detail rows grouped under a kind list: after data loads, the
 * kind table is refilled from the module's "JXJH" table, and choosing a kind filters the detail
 * rows, which come from "JXJH_MX", by JXJHID. The detail frame is built on demand from the
 * "SelectDetailFrame" configuration node or falls back to a multi-select frame.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business.Filters;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSJHJXSelectPopupFrame", GEPSType.Pack)]
    public partial class GEPSJHJXSelectPopupFrame : GEPSSelectWithKindPopupFrame
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IGSPRecord BillRecord
        {
            get
            {
                // The cast throws InvalidCastException when the hosting module is not an
                // IGEPSBillModule.
                IGSPRecord record = ((IGEPSBillModule)this.Module).CurrentBill.DataRecord;
                return record;
            }
        }

        private string FJXBM = string.Empty;
        private string FGLBH = string.Empty;

        public GEPSJHJXSelectPopupFrame()
        {
            InitializeComponent();
        }

        #region 创建细表
        /// <summary>
        /// Reads the ClassName attribute, defaulting to "TGEPSMultiSelectDetailFrame", and builds
        /// the detail frame from the first registered template under that name. An unregistered
        /// name throws GEPSException with code -1. A missing config node yields a
        /// GEPSMultiSelectDetailFrame.
        /// </summary>
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            IXMLNode configNode = base.GetConfigNode(@"SelectDetailFrame", false);
            GEPSSelectDetailFrame detailFrame = null;
            if (configNode != null)
            {
                string templateName = XMLUtils.GetNodeAttrValue(configNode, "ClassName", false, "TGEPSMultiSelectDetailFrame", true, "");
                if (GEPSRegisterGroup.DetailFrameTemplateCenter.ContainsKey(templateName))
                {
                    detailFrame = GEPSRegisterGroup.DetailFrameTemplateCenter[templateName][0].CreateInstance<GEPSSelectDetailFrame>();
                }
                else
                {
                    throw new GEPSException(string.Format("选择细表[{0}]未注册", templateName), -1);
                }
            }
            else
                detailFrame = new GEPSMultiSelectDetailFrame();

            if (detailFrame != null)
                detailFrame.Owner = this;
            return detailFrame;
        }
        #endregion

        #region 数据加载
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.tblKind.Active();
            // Clearing before appending keeps repeated loads from piling duplicate kind rows onto
            // earlier ones.
            this.tblKind.Clear();
            this.tblKind.TableIntf.AppendFrom(this.smModule.TableByName("JXJH", ""));
        }
        #endregion

        #region 切换节点处理
        protected override string KindFilter
        {
            get
            {
                // Detail rows match the selected kind row when their JXJHID equals that row's
                // JXJHID.
                string filter = "JXJHID = @dsKind.JXJHID";
                return filter;
            }
        }
        #endregion

        #region 模块方法定义
        protected void InitConfig(string AModuleCode, string ACaption, string AKindCaption)
        {
            this.ModuleCode = AModuleCode;
            this.tsKind.Text = AKindCaption;
            this.Caption = ACaption;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Points the popup detail frame at "JXJH_MX", the detail table paired with the "JXJH"
            // kind table.
            this.PopupSelectDetailFrame.SetTableName("JXJH_MX");
        }
        #endregion
    }
}
