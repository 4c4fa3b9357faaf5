/*
 * Fills two grids. The left grid shows dsJDRW, loaded through smHZData for the module's OrgID. The
 * right grid shows rows for the selected left record, from one of two sources. One is dsHZ, whose
 * view filters a shared table by the current dsJDRW record. The other is dsChildHZ, loaded through
 * smChildHZ with OrgID and RWID parameters. Selection changes on the left pick the source, and
 * RefreshData reloads both.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Actions;
using Braletor.C1Extension;

namespace Braletor.GEPS.Business.Modules.CLJDJH
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "TGEPSCLJDJH_HZDetailFrame", DisplayName = "材料部位计划 材料汇总")]
    public partial class GEPSCLJDJH_HZDetailFrame : GEPSModuleDetailFrame
    {
        public GEPSCLJDJH_HZDetailFrame()
        {
            InitializeComponent();
            ggBW.imageList = GEPSIconsFrame.Instance.ImageList;
        }

        #region event handlers


        /// <summary>
        /// 加载子项汇总列表
        /// </summary>
        /// <param name="ARWID"></param>
        private void LoadChildHZ(int ARWID)
        {
            smChildHZ.Deactive();
            // The filter parameters are set while smChildHZ is inactive; activating ggData
            // afterwards is the only reload step this method runs.
            GEPSDBUtils.AddIntegerFilterParameter(smChildHZ, "OrgID", ModuleContext.OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(smChildHZ, "RWID", ARWID, true);
            ggData.DataSource = dsChildHZ;
            ggData.Active = true;
        }

        #region overrided methods

        protected override void OnLoadData()
        {

            GEPSDBUtils.AddIntegerFilterParameter(smHZData, "OrgID", ModuleContext.OrgID, true);
            smHZData.Active();
            ggBW.Active = true;
            ggBW.ExpandAll(1);
        }
        /// <summary>
        /// 重新计算并加载
        /// </summary>
        public void RefreshData()
        {
            // Both submodels are deactivated first so that OnLoadData and the grid activations
            // below load them again.
            smHZData.Deactive();
            smChildHZ.Deactive(); 
            this.OnLoadData();
            ggBW.Active = true;
            ggData.Active = true;
        }
        protected virtual void dsJDRW_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            if (dsJDRW.CurrentRecord == null)
            {
                // With no current record, the child source is still loaded, passing -1 as RWID.
                LoadChildHZ(-1);
                return;
            }
            if (dsJDRW.GetAsBoolean("HaveChild"))
            {
                // Records flagged HaveChild switch the right grid to the child submodel for that
                // RWID.
                LoadChildHZ(dsJDRW.GetAsInteger("RWID"));
                return;
            }
            // Other records use dsHZ. Its view filter reads @dsJDRW.RWID and MC, so Rebuild
            // reapplies it to the new record. Rebinding is needed only when coming back from
            // dsChildHZ.
            if (this.ggData.DataSource != this.dsHZ)
            {
                ggData.DataSource = this.dsHZ;
                ggData.Active = true;
            }
            else
                vwHZ.Rebuild();
        }



        #endregion

        #endregion

        #region overrided methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
