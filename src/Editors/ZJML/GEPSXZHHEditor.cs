/*
 * Registers an editor under TGEPSXZHHEditor whose only customization is building a GEPSXZHHFrame
 * with itself as second argument.
 */
namespace Braletor.GEPS.Business.Editors.ZJML {
	using Braletor.GEPS.ClientFramework.Editors;
	using Braletor.GSP.WinForm;
	using Braletor.GEPS.ClientFramework.Core;

	[GEPSTypeRegister("TGEPSXZHHEditor", GEPSType.Frame)]
	internal class GEPSXZHHEditor : GEPSModifyFieldEditor {
		protected override GSPUserControl CreateFrame() {
			return new GEPSXZHHFrame(null, this);
		}
	}
}
