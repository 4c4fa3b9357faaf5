/*
 * Provides a popup editor that lists source records to append to another view and flags those the
 * view already holds. Execute sets the module, host, target view, callback and two ids, then
 * activates the editor. CreateFrame copies the ids into the new frame, and after activation each
 * source record is marked by matching ZLDJMXID against the view.
 */
namespace Braletor.GEPS.Business.Editors.ZJML {
	using Braletor.GEPS.ClientFramework.Editors;
	using Braletor.GSP.WinForm;
	using Braletor.GEPS.ClientFramework.Core;
	using Braletor.GSP.Core;

	[GEPSTypeRegister("TGEPSXZZJMLPopupEditor", GEPSType.Frame)]
	internal class GEPSXZZJMLPopupEditor : GEPSAppendRecordsEditor {
		/// <summary>
		/// Backing fields read by CreateFrame; Execute writes them directly and the public
		/// properties expose them.
		/// </summary>
		private int FZLDJID;
		private int FZLLX;

		protected override GSPUserControl CreateFrame() {
			GEPSXZZJMLFrame aFrame = new GEPSXZZJMLFrame(null, this, "Checked", true, "", true);
			aFrame.ZLDJID = FZLDJID;
			aFrame.ZLLX = FZLLX;
			return aFrame;
		}
		protected override void OnAfterActive() {
			base.OnAfterActive();
			IGSPRecordList aRecords = EditorFrame.GetSourceRecords();
			for (int i = 0; i < aRecords.Count; i++) {
				IGSPRecord aRecord = aRecords[i];
				// HasSelected is true only when the target view locates a row with this record's
				// ZLDJMXID; otherwise it is set false.
				aRecord.SetAsBoolean("HasSelected", (ModifyViewEditor.Locate("ZLDJMXID", aRecord.GetAsInteger("ZLDJMXID")) != null));
			}
		}

		public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPView AModifyView, GEPSHandleSelectedRecordsProc ACallback, int AZLDJID, int AZLLX) {
			using (GEPSXZZJMLPopupEditor aEditor = new GEPSXZZJMLPopupEditor()) {
				aEditor.Module = AModule;
				aEditor.EditorHost = AEditorHost;
				aEditor.ModifyViewEditor = AModifyView;
				aEditor.OnHandleSelectedRecords = ACallback;
				aEditor.FZLDJID = AZLDJID;
				aEditor.FZLLX = AZLLX;
				// Disposal follows as soon as Activate returns, leaving its boolean as the sole
				// result.
				return aEditor.Activate();
			}
		}

		public int ZLDJID {
			get { return FZLDJID; }
			set { FZLDJID = value; }
		}
		public int ZLLX {
			get { return FZLLX; }
			set { FZLLX = value; }
		}
	}
}
