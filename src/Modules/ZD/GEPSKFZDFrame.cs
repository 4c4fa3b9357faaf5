/*
 * Registers a grid frame over the CL_KFZD table, leaving editing to the base grid frame. Before
 * each new record is inserted, its BZJGID field is synced through GEPSClientRightUtils and set to
 * the module context's OrgID, and the command is then logged.
 */
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.ZD
{
    [GEPSTypeRegister(GEPSType.ModuleGridFrame, Key = "TGEPSKFZDFrame", DisplayName = "库房字典 ")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSKFZDFrame : GEPSModuleGridFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSKFZDFrame()
        {
            InitializeComponent();
        }

        protected override void OnBeforeInsert(IGSPRecord ARecord)
        {
            // The base handler runs first, so any value it puts in BZJGID is then replaced by
            // OrgID.
            base.OnBeforeInsert(ARecord);
            IGSPField field = ARecord.GetFieldByName("BZJGID");
            GEPSClientRightUtils.SyncDataFromRightModel(field, ModuleContext.OrgID);            
            field.AsInteger = ModuleContext.OrgID;
            LogCommand();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This runs after base initialization, so tblData reads and writes CL_KFZD.
            tblData.TableName = "CL_KFZD";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Names ggData's persisted data and creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.ggData.PersistentValue = "Data.GSF";
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GEPSKFZDFrame";
        }
     }
}
