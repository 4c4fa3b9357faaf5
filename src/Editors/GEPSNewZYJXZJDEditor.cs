/*
 * Registers an editor under the name TGEPSNewZYJXZJDEditor that builds a GEPSZYJXZJDNewFrame as
 * its content and, on initialization, shows no border and takes its caption from its module.
 */
namespace Braletor.GEPS.Business.Editors {
	using System.ComponentModel;
	using System.Windows.Forms;
	using Braletor.GSP.Core;
	using Braletor.GSP.WinForm;
	using Braletor.GEPS.Common;
	using Braletor.GEPS.ClientFramework;
	using Braletor.GEPS.ClientFramework.Core;
	using Braletor.GEPS.ClientFramework.Editors;

	[GEPSTypeRegister("TGEPSNewZYJXZJDEditor", "", GEPSType.Frame)]
	public class GEPSNewZYJXZJDEditor : GEPSModifyFieldEditor {
		private System.ComponentModel.IContainer components;

		protected override GSPUserControl CreateFrame() {
			return new GEPSZYJXZJDNewFrame();
		}
		protected override void OnInitialize() {
			base.OnInitialize();
			// Module must implement IGEPSFrame or this cast throws; the caption is a fixed prefix
			// followed by the module's name.
			this.Caption = "新增" + ((IGEPSFrame)Module).ModuleName;
			this.BorderStyle = GEPSEditorBorderStyle.None;
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
}
