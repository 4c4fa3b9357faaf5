/*
 * Registers an editor that displays a WorkerTemplateFrame. Execute creates one editor, gives it
 * the module and host, activates it, and disposes it as soon as Activate returns.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
	[GEPSTypeRegister(GEPSType.Editor, Key = "GEPSZYGRMBGLEditor", DisplayName = "自有工人模板Editor")]
	class GEPSZYGRMBGLEditor : GEPSEditor
	{
		public static void Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost)
		{
			using (GEPSZYGRMBGLEditor editor = new GEPSZYGRMBGLEditor())
			{
				// Module and EditorHost are set before Activate, so activation runs with both in
				// place.
				editor.Module = AModule;
				editor.EditorHost = AEditorHost;
				editor.Activate();
			}
		}
		#region Frame
		protected override GSPUserControl CreateFrame()
		{
			// The frame is handed this editor as its Editor, and Owner is left null.
			return new WorkerTemplateFrame()
			{
				Owner = null,
				Editor = this
			};
		}
		#endregion


	}
}
