/*
 * A bill frame for a registered bill type that asks the user through a selection editor before a
 * new bill row is accepted. Its component container is created in InitializeComponent and disposed
 * with the frame.
 */
namespace Braletor.GEPS.Business.Modules.ZYJXZJD {
	using System.ComponentModel;
	using System.Windows.Forms;
	using Braletor.GSP.Core;
	using Braletor.GEPS.ClientFramework.Core;
	using Braletor.GEPS.ClientFramework.Editors;
	using Braletor.GEPS.ClientFramework.Helpers;
	using Braletor.GEPS.ClientFramework.Templates;

	[GEPSTypeRegister("TGEPSZYJXZJDFrame", "自有机械折旧单", GEPSType.gtBill)]
	public class GEPSZYJXZJDFrame : GEPSBillFrame {

		private IContainer components;

		public GEPSZYJXZJDFrame() {
			InitializeComponent();
		}

		protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert) {
			// In gsmCommand mode no editor is shown, and canInsert is left as it was passed in.
			if (this.BizModel.ModelIntf.DoCommandMode == TGSPDoCommandMode.gsmCommand) {
                return;
            }
            using (GEPSEditor AEditor = GEPSEditor.CreateEditor(this.Module, this,
				"edtrSelectZYJXZJD", null)) {
                if (AEditor != null)
                {
                    (AEditor as GEPSModifyFieldEditor).EditRecord = record;
                    // The insert goes ahead only if the editor was activated, and only then does
                    // the base check run. If no editor is created, canInsert is left unchanged and
                    // the base check is skipped.
                    canInsert = AEditor.Activated; 
				
					if (canInsert) {
						base.OnBeforeInsertBill(index, record, ref canInsert);
					}
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

	}

}
