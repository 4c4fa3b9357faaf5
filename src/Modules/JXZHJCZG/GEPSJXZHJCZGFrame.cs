/*
 * Runs the rectification workspace for a mechanical inspection. After data loads it watches FileID
 * on the attachment detail table and MC on the bill list, and it removes both triggers when they
 * are detached. A cleared FileID marks its own row's MC as "无". An MC change on the bill list is
 * pushed into the detail pane's current record. At init, the detail pane's add-empty action is
 * turned off.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;

using C1.Win.C1Command;
using C1.Win.C1Command;

using Braletor.GEPS.Business.Modules.JXZHJC;
using Braletor.GEPS.Business.Modules.MechanicalEquipmentInspection;

namespace Braletor.GEPS.Business.Modules.JXZHJCZG
{
    [GEPSTypeRegister(GEPSType.gptWorkSpace, Key = "TGEPSJXZHJCZGFrame", DisplayName = "机械综合检查整改")]
    public partial class GEPSJXZHJCZGFrame : GEPSZDYWDDJFrame
    {
        /// <summary>
        /// Kept so that detaching passes the same delegate instances that attaching used.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateFileIDHandler;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateMCHandler;

        public GEPSJXZHJCZGFrame()
        {
            InitializeComponent();

            _DoAfterUpdateFileIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateFileID);
            _DoAfterUpdateMCHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateMC);
        }
        /// <summary>
        /// Every cast to MechanicalEquipmentInspectionDetailFrame in this class relies on this
        /// return type.
        /// </summary>
        protected override GEPSModuleDetailFrame CreateFJDetailFrame()
        {
            return new MechanicalEquipmentInspectionDetailFrame() { Owner = this };
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(((MechanicalEquipmentInspectionDetailFrame)FJDetailFrame).TblBillDetail.TableIntf, "FileID", _DoAfterUpdateFileIDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "MC", _DoAfterUpdateMCHandler, true, true);
        }
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(((MechanicalEquipmentInspectionDetailFrame)FJDetailFrame).TblBillDetail.TableIntf, "FileID", _DoAfterUpdateFileIDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "MC", _DoAfterUpdateMCHandler, true);
            base.OnDetachTriggers();
        }
        private void DoAfterUpdateFileID(IGSPField AField, bool AIsExprUpdate)
        {
            // Only a null FileID acts; a non-null value leaves MC as it is. The write goes to the
            // record that owns the changed field.
            if (AField.IsNull)
            {
                AField.Record.SetAsString("MC", "无");
            }
        }
        /// <summary>
        /// Unlike the FileID handler, this writes on every change without checking the target. Any
        /// MC already in the detail pane's current record is replaced.
        /// </summary>
        private void DoAfterUpdateMC(IGSPField AField, bool AIsExprUpdate)
        {
            ((MechanicalEquipmentInspectionDetailFrame)FJDetailFrame).DataSource.CurrentRecord.SetValue("MC", AField.AsVariant);
        }
        protected override void OnInit()
        {
            base.OnInit();
            MechanicalEquipmentInspectionDetailFrame FrameDetail = (MechanicalEquipmentInspectionDetailFrame)this.FJDetailFrame;
            FrameDetail.DisableActionAddEmpty();
        }
    }
}
