/*
 * Detail grid of the price collection bill. It holds one sub-model for CLZD data, built on demand
 * and dropped before every load so that it matches freshly loaded data.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Business.Modules.CL;

using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLJGCJD
{
    [GEPSTypeRegisterAttribute(GEPSType.Detail, Key="TGEPSCLJGCJDDetailFrame", DisplayName="单据细表-价格采集明细")]
    public partial class GEPSCLJGCJDDetailFrame : GEPSBillCLDetailFrame
    {
            
        private GEPSSubModel FCLZDModel;
        private string FCLMC = string.Empty;
        private string FGGXH = string.Empty;
        public GEPSCLJGCJDDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// On first call, builds the sub-model, binds it to the module's CLZD sub-model ID,
        /// activates it and syncs it with BizModel. Later calls return that same instance.
        /// </summary>
        private GEPSSubModel GetCLZDData()
        {
            if (FCLZDModel == null)
            {
                FCLZDModel = new GEPSSubModel();
                FCLZDModel.Owner = this;
                FCLZDModel.PersistentValue = this.ModuleSubModelID("CLZD");
                FCLZDModel.Active();

                GEPSClientUtils.SyncModel(FCLZDModel.ModelIntf, this.BizModel.ModelIntf);
            }

            return FCLZDModel;
        }


        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();

            // Forces the next GetCLZDData call to rebuild and resync the sub-model.
            FCLZDModel = null; //重新加载数据
        }
    }
}
