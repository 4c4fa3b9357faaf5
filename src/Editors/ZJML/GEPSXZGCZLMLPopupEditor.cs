/*
 * Provides a popup editor that lists source records to append to another view, flagging those that
 * view already contains. Execute fills in the module, host, target view, callback and three ids,
 * then activates the editor. CreateFrame hands the ids to the new frame, and after activation each
 * source record gets its HasSelected flag.
 */
namespace Braletor.GEPS.Business.Editors.ZJML {
	using Braletor.GEPS.ClientFramework.Editors;
	using Braletor.GSP.WinForm;
	using Braletor.GEPS.ClientFramework.Core;
	using Braletor.GSP.Core;

	[GEPSTypeRegister("TGEPSXZGCZLMLPopupEditor", GEPSType.Frame)]
	internal class GEPSXZGCZLMLPopupEditor : GEPSAppendRecordsEditor {
		public int BZJGID { get; set; }

		public int DWGCID { get; set; }

		public int ZLLX { get; set; }

		protected override GSPUserControl CreateFrame() {
			GEPSXZGCZLMLFrame aFrame = new GEPSXZGCZLMLFrame(null, this, "Checked", true, "", true);
			// The ids are copied into the frame only when it is created, so they must be set
			// before activation, as Execute does.
			aFrame.BZJGID = BZJGID;
			aFrame.DWGCID = DWGCID;
			aFrame.ZLLX = ZLLX;
			return aFrame;
		}
		protected override void OnAfterActive() {
			base.OnAfterActive();
			IGSPRecordList aRecords = EditorFrame.GetSourceRecords();
			for (int i = 0; i < aRecords.Count; i++) {
				IGSPRecord aRecord = aRecords[i];
				// A record counts as already selected when the target view locates a row with the
				// same ZLDJMXID; for example, a source record with ZLDJMXID 7 whose 7 is already
				// in the view gets HasSelected true.
				aRecord.SetAsBoolean("HasSelected", (ModifyViewEditor.Locate("ZLDJMXID", aRecord.GetAsInteger("ZLDJMXID")) != null));
			}
		}
		public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPView AModifyView,
			GEPSHandleSelectedRecordsProc ACallback, int ABZJGID, int ADWGCID, int AZLLX) {
			// The editor is disposed when Execute returns, so the caller gets only Activate's
			// boolean result.
			using (GEPSXZGCZLMLPopupEditor aEditor = new GEPSXZGCZLMLPopupEditor()) {
				aEditor.Module = AModule;
				aEditor.EditorHost = AEditorHost;
				aEditor.ModifyViewEditor = AModifyView;
				aEditor.OnHandleSelectedRecords = ACallback;
				aEditor.BZJGID = ABZJGID;
				aEditor.DWGCID = ADWGCID;
				aEditor.ZLLX = AZLLX;
				return aEditor.Activate();
			} 
		}
	}
}
