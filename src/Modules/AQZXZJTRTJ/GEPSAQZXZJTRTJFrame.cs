/*
 * Main bill frame of the safety special-fund input statistics module. Before a bill is inserted
 * outside command mode, it opens the edtrSelectCycle editor on the new record and cancels the
 * insert when the editor returns false. It also declares the HasLowerJG module state that the
 * detail frame writes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.C1Excel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using DevExpress.XtraPivotGrid;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework;



namespace Braletor.GEPS.Business.Modules.AQZXZJTRTJ {
    /// <summary>
    /// 安全专项资金投入统计主表
    /// </summary>
    [GEPSTypeRegisterAttribute("TGEPSAQZXZJTRTJFrame", "安全专项资金投入统计", GEPSType.TGEPSModuleFrame)]
    public class GEPSAQZXZJTRTJFrame : GEPSBillFrame {
        private IContainer components = null;

        public GEPSAQZXZJTRTJFrame() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns at once when DoCommandMode is not None, leaving canInsert as passed. If the
        /// editor cannot be created, canInsert stays unchanged; otherwise it takes the result of
        /// Activate.
        /// </summary>
        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert) {
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.None)
                return;
            using (GEPSEditor editor = GEPSEditor.CreateEditor(this, this, "edtrSelectCycle")) {
                if (editor != null) {
                    (editor as GEPSModifyFieldEditor).EditRecord = record;
                    canInsert = editor.Activate();
                }
            }
            // A rejected insert returns before the base handler runs.
            if (!canInsert)
                return;
            base.OnBeforeInsertBill(index, record, ref canInsert);
        }

        protected override void OnAfterLoadData() {
            base.OnAfterLoadData();
        }

        protected override void BuildModuleState() {
            base.BuildModuleState();
            // Boolean state defaulting to False; the detail frame sets the real value in OnInit
            // and on every bill change.
            AddModuleStateField("HasLowerJG", "False", TGSPDataType.dtBoolean);            
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
