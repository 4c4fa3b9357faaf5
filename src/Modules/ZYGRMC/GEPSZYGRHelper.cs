/*
 * Static helpers that maintain one person's rows built from templates. CopyTemplate gives an
 * organisation its own template rows, creating them from the fetched source rows if it has none.
 * It then copies those rows into a view for one person and saves through a command log.
 * InsertRecord, DeleteRecord and UpdateRecord change the person's current row list and then call
 * CalcZYGRGZ. CalcZYGRGZ loads the rows into a fresh RYGZ model, sets each row's BDS text as an
 * expression and copies the computed JE back. ValidateTemplate repeats the expression step as a
 * check and also requires exactly one SFHJ row.
 */
namespace Braletor.GEPS.Business.Modules.ZYGRMC {
	using System;
	using Braletor.GSP.Core;
	using Braletor.GSP.WinForm;
	using Braletor.GEPS.Common;
	using Braletor.GEPS.Data;
	using Braletor.GEPS.ClientFramework;
	using Braletor.GEPS.ClientFramework.Core;
	using Braletor.GEPS.ClientFramework.Editors;
	using Braletor.GEPS.ClientFramework.Helpers;

	internal class GEPSZYGRHelper {

		/// <summary>
		/// Each list row is copied into a temporary RYGZ table with GZID holding the source ID.
		/// Once the formulas are set, JE is copied back, so the list keeps the computed values
		/// while the temporary model is disposed at the end of the using block.
		/// </summary>
		public static void CalcZYGRGZ(IGSPRecordList ARecordList) {
			using (GEPSModel AModel = new GEPSModel()) {
				AModel.ConfigPath = "MODULE.ZYGRMC";
				AModel.PersistentValue = "RYGZ.gsp";
				AModel.Active();

				IGSPTable ATable = AModel.TableByName("RYGZ");
				for (int i = 0; i < ARecordList.Count; i++) {
					string ABM = ARecordList[i].GetAsString("BM");
					int j;
					IGSPRecord tmpRec;
					// If the code already exists in the table, a numeric suffix is tried, starting
					// at the row's index plus one. For example, row 2 with BM "A" present tries
					// "A3", then "A4", until there is no match. If a lookup throws, the plain code
					// is kept.
					try {
						j = i;
						tmpRec = ATable.Locate("BM", ABM);
						if (tmpRec != null) {
							while (tmpRec != null) {
								j = j + 1;
								tmpRec = ATable.Locate("BM", ABM + j.ToString());
							}
							ABM = ABM + j.ToString();
						}
					} catch {
						ABM = ARecordList[i].GetAsString("BM");
					}

					IGSPRecord ANewRecord = ATable.NewRecord();
					ANewRecord.SetAsInteger("GZID", ARecordList[i].ID);
					ANewRecord.SetAsString("BM", ABM);
					ANewRecord.SetAsString("MC", ARecordList[i].GetAsString("MC"));
					// The formula text is first stored as plain text in BDSWB and becomes an
					// expression only in the next loop.
					ANewRecord.SetAsString("BDSWB", ARecordList[i].GetAsString("BDS"));
					ANewRecord.SetAsBoolean("SFHJ", ARecordList[i].GetAsBoolean("SFHJ"));
					ANewRecord.SetAsInteger("_SeqNo", ARecordList[i].GetAsInteger("_SeqNo"));
					ATable.Append(ANewRecord);
				}
				// Expressions are assigned only after every row exists and while the model is in
				// gsmSuspend. Edit mode is restored before any JE is read.
				AModel.ModelIntf.Mode = TGSPMode.gsmSuspend;
				for (int i = 0; i < ATable.RecordCount; i++) {
					ATable.GetRecords(i).SetExpression("BDS", ATable.GetRecords(i).GetAsString("BDSWB"));
				}
				AModel.ModelIntf.Mode = TGSPMode.gsmEdit;
				// Each source row reads JE from the table record found by the source row's own ID.
				for (int i = 0; i < ARecordList.Count; i++) {
					ARecordList[i].SetValue("JE", ATable.FindByID(ARecordList[i].ID).GetValue("JE"));
				}
			}
		}

		/// <summary>
		/// ASubModel and ACommandLog are disposed in the finally block even if a step throws.
		/// </summary>
		public static void CopyTemplate(IGSPView AView, int AOrgID, int ARYID) {
			GEPSSubModel ASubModel = new GEPSSubModel();
			GSPDBStreamCommandLog ACommandLog = new GSPDBStreamCommandLog();
			try {
				ASubModel.CommandLog = ACommandLog;
				ASubModel.PersistentValue = "MODULE.ZYGRMC.GZMB";
				GEPSDBUtils.AddIntegerFilterParameter(ASubModel, "OrgID", AOrgID, true);
				ASubModel.Active();
				ASubModel.FetchCommand();

				IGSPTable ATable = ASubModel.TableByName("ZY_GZMB");
				IGSPRecordList ASourceRecords = ATable.CreateRecordList();
				IGSPRecordList ATargetRecords = ATable.CreateRecordList(string.Format("JGID={0}", AOrgID));
				IGSPRecord ARecord;
				// Rows for the organisation are created only when it has none of its own, and they
				// are copied from every row the filtered model fetched. Otherwise its existing
				// rows are used as they are.
				if (ATargetRecords.Count == 0) {
					for (int i = 0; i < ASourceRecords.Count; i++) {
						ARecord = ATable.NewRecord();
						ARecord.SetAsString("BM", ASourceRecords[i].GetAsString("BM"));
						ARecord.SetAsString("MC", ASourceRecords[i].GetAsString("MC"));
						ARecord.SetAsString("BDS", ASourceRecords[i].GetAsString("BDS"));
						ARecord.SetAsBoolean("SFHJ", ASourceRecords[i].GetAsBoolean("SFHJ"));
						ARecord.SetAsInteger("JGID", AOrgID);
						ARecord.SetAsInteger("_SeqNo", ASourceRecords[i].GetAsInteger("_SeqNo"));
						// The source parent ID is kept in Tag because the parent's copy may not
						// exist yet. The second loop resolves it once all copies are appended.
						ARecord.Tag = ASourceRecords[i].GetAsInteger("GZMBPID");
						ATable.Append(ARecord);
						ATargetRecords.Add(ARecord);
					}
					for (int i = 0; i < ATargetRecords.Count; i++) {
						if ((ATargetRecords[i].Tag != null) && ((int)ATargetRecords[i].Tag != 0)) {
							// The parent is matched by code: the source parent's BM is looked up
							// among this organisation's rows, so the match depends on BM being
							// unique within one JGID.
							ARecord = ATable.LocateEx(string.Format("(BM='{0}') and (JGID={1})", ATable.FindByID((int)ATargetRecords[i].Tag).GetAsString("BM"), AOrgID), 0);
							ATargetRecords[i].SetAsInteger("GZMBPID", ARecord.ID);
						}
					}
				}

				IGSPRecordList ARecords = GEPSUtils.CreateRecordList();
				// Each template row becomes a row for person ARYID in the view, linked back
				// through GZMBID, with the template's parent ID again held in Tag.
				for (int i = 0; i < ATargetRecords.Count; i++) {
					ARecord = AView.NewRecord();
					ARecord.SetAsString("BM", ATargetRecords[i].GetAsString("BM"));
					ARecord.SetAsString("MC", ATargetRecords[i].GetAsString("MC"));
					ARecord.SetAsString("BDS", ATargetRecords[i].GetAsString("BDS"));
					ARecord.SetAsBoolean("SFHJ", ATargetRecords[i].GetAsBoolean("SFHJ"));
					ARecord.SetAsInteger("RYID", ARYID);
					ARecord.SetAsInteger("GZMBID", ATargetRecords[i].ID);
					ARecord.SetAsInteger("_SeqNo", ATargetRecords[i].GetAsInteger("_SeqNo"));
					ARecord.Tag = ATargetRecords[i].GetAsInteger("GZMBPID");
					AView.Append(ARecord);
					ARecords.Add(ARecord);
				}
				for (int i = 0; i < ARecords.Count; i++) {
					if ((ARecords[i].Tag != null) && ((int)ARecords[i].Tag != 0)) {
						// This is the same two-pass parent resolution as above: the template
						// parent's BM locates this person's row, and that row's ID becomes GZPID.
						ARecord = AView.Table.LocateEx(string.Format("(BM='{0}') and (RYID={1})", ATable.FindByID((int)ARecords[i].Tag).GetAsString("BM"), ARYID), 0);
						ARecords[i].SetAsInteger("GZPID", ARecord.ID);
					}
				}
				ASubModel.LogCommand();

				// Saving happens only when the log position has moved away from its save point,
				// that is, when commands were logged.
				if (ACommandLog.CommandLog.Position != ACommandLog.CommandLog.SavePoint) {
					ASubModel.Save(DataState.Output, null);
				}
			} finally {
				ASubModel.Dispose();
				ACommandLog.Dispose();
			}
		}

		public static void EditTemplate(IGEPSModule AModule) {
			GEPSZYGRMBGLEditor.Execute(AModule, null);
		}

		/// <summary>
		/// ACurrentRecords must hold at least one row, because its first row supplies both the
		/// table and the RYID for the new row.
		/// </summary>
		public static void InsertRecord(IGSPRecordList ACurrentRecords, IGSPRecord ANewRecord) {
			IGSPTable ATable = ACurrentRecords[0].Table;
			IGSPRecord ARecord = ATable.NewRecord();
			GEPSClientUtils.UpdateRecord(ANewRecord, ARecord);
			ARecord.SetAsInteger("RYID", ACurrentRecords[0].GetAsInteger("RYID"));

			// When the new row names a template parent, the parent's BM finds this person's row
			// with that code, and that row's ID becomes PID. If no row is found, PID stays unset.
			if (!ANewRecord.GetIsNull("GZMBPID")) {
				object AKey;
				AKey = new object[2] { ACurrentRecords[0].GetAsInteger("RYID"),
					ANewRecord.GetMasterRecord("~GZMBPID").GetAsString("BM") };
				IGSPRecord ATempRecord = ATable.Locate("RYID;BM", AKey);
				if (ATempRecord != null) {
					ARecord.SetAsInteger("PID", ATempRecord.ID);
				}
			}

			ATable.Append(ARecord);
			ACurrentRecords.Add(ARecord);
			CalcZYGRGZ(ACurrentRecords);
		}

		/// <summary>
		/// Only the first row whose BM matches is removed, from both the table and the list, before
		/// JE is recomputed for the rest.
		/// </summary>
		public static void DeleteRecord(IGSPRecordList ACurrentRecords, IGSPRecord ANewRecord) {
			for (int i = 0; i < ACurrentRecords.Count; i++) {
				if (ACurrentRecords[i].GetAsString("BM").Equals(ANewRecord.GetAsString("BM"))) {
					ACurrentRecords[i].Delete();
					ACurrentRecords.Delete(i);
					break;
				}
			}
			CalcZYGRGZ(ACurrentRecords);
		}

		/// <summary>
		/// The new value is written as a string into the field of the same name on the first row
		/// with a matching BM. JE is then recomputed for the whole list.
		/// </summary>
		public static void UpdateRecord(IGSPRecordList ACurrentRecords, IGSPField AField, string ANewValue) {
			for (int i = 0; i < ACurrentRecords.Count; i++) {
				if (ACurrentRecords[i].GetAsString("BM").Equals(AField.Record.GetAsString("BM"))) {
					ACurrentRecords[i].SetAsString(AField.FieldName, ANewValue);
					break;
				}
			}
			CalcZYGRGZ(ACurrentRecords);
		}

		/// <summary>
		/// Builds the same temporary table as CalcZYGRGZ but without code suffixes or GZID. The
		/// check is whether every BDS text can be set as an expression.
		/// </summary>
		public static bool ValidateTemplate(IGSPRecordList ARecordList) {
			bool AResult = true;
			using (GEPSModel AModel = new GEPSModel()) {
				AModel.ConfigPath = "MODULE.ZYGRMC";
				AModel.PersistentValue = "RYGZ.gsp";
				AModel.Active();
				AModel.ModelIntf.Mode = TGSPMode.gsmSuspend;

				IGSPTable ATable = AModel.TableByName("RYGZ");
				for (int i = 0; i < ARecordList.Count; i++) {
					IGSPRecord ARecord = ATable.NewRecord();
					ARecord.SetAsString("BM", ARecordList[i].GetAsString("BM"));
					ARecord.SetAsString("MC", ARecordList[i].GetAsString("MC"));
					ARecord.SetAsString("BDSWB", ARecordList[i].GetAsString("BDS"));
					ARecord.SetAsBoolean("SFHJ", ARecordList[i].GetAsBoolean("SFHJ"));
					ARecord.SetAsInteger("_SeqNo", ARecordList[i].GetAsInteger("_SeqNo"));
					ATable.Append(ARecord);
				}

				AModel.ModelIntf.Mode = TGSPMode.gsmSuspend;
				try {
					for (int i = 0; i < ATable.RecordCount; i++) {
						ATable.GetRecords(i).SetExpression("BDS", ATable.GetRecords(i).GetAsString("BDSWB"));
					}
					AModel.ModelIntf.Mode = TGSPMode.gsmEdit;
				} catch (Exception ex) {
					AResult = false;
					MsgBox.WarningDlg(ex.Message);
					return AResult;
				}

				// Exactly one row must have SFHJ set; zero or several rows give a warning and a
				// result of false.
				if (ATable.EvalExpr("SFHJ[SFHJ].Count").AsInteger != 1) {
					AResult = false;
					MsgBox.WarningDlg("有且只能有一条合计记录");
				}
			}
			return AResult;
		}

	}

}
