/*
 * Imports cooperating-unit (HZDW) rows from an Excel sheet into three linked views of a model,
 * checks them against existing units, and lets the user decide what happens to problem rows.
 * Execute<T> builds a temporary error table, configures a form of type T, and either imports
 * straight away or shows the dialog. DoImport turns each sheet row into a main record, a GYS
 * record and a category record inside a transaction, then calls GetCheckData and ValidateData.
 * ImportResultProcess applies the user's choices and removes flagged records. The static field
 * arrays and CheckFields are shared state that subclasses fill through SetGYSImportFields before
 * OnInitialize reads them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using C1.C1Excel;
using DevExpress.XtraEditors;
using Braletor.GSP.Core;
using Braletor.Common.Xml;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls.ExcelOpUtils;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;

namespace Braletor.GEPS.Business.Modules.GYSML {
	/// <summary>
	/// Base import form for HZDW data; a subclass supplies the column layout by overriding
	/// SetGYSImportFields and is created by Execute&lt;T&gt;.
	/// </summary>
	public class GEPSHZDWExcelImPort : GEPSExcelImportForm {
		#region static

		/// <summary>
		/// Number of ForwardProgressBar calls per progress step; StartProgressBar divides the row
		/// count by this value, so 105 data rows give a Maximum of 10.
		/// </summary>
		protected const int CStepDelta = 10;
		/// <summary>
		/// Calls to ForwardProgressBar since the bar last moved; reset to 0 when it reaches
		/// CStepDelta.
		/// </summary>
		protected int FStepCount;
		/// <summary>
		/// Count of HZDW_LS rows added by ImportResultProcess for existing units; the OK path of
		/// DoImport adds it to FRightCount.
		/// </summary>
		protected int FSetCount;
		/// <summary>
		/// Type value written to LX on every imported main record and ANDed into the uniqueness
		/// filter in GetCheckData.
		/// </summary>
		protected int FGYSLX;
		/// <summary>
		/// Category ID written to HZDWLBID on every category record created in DoImport.
		/// </summary>
		protected int FHZDWLBID;
		/// <summary>
		/// Organisation ID used for org-hierarchy queries in ValidateData and as JGID or BZJGID in
		/// ImportResultProcess and DoAfterSetGYS.
		/// </summary>
		protected int CurrOrgID;
		/// <summary>
		/// Per-import map from a rule key (display names plus quoted values) to the first record
		/// that produced it; a later record with the same key counts as a duplicate inside the
		/// sheet. DoImport sets it to null after validation.
		/// </summary>
		protected IDictionary<string, IGSPRecord> GYSExcelData;

		//记录所有本次导入可检查唯一的excel列的key
		public static IDictionary<string, int> CheckFields;
		/// <summary>
		/// Import field names; the four static arrays are indexed alike, one entry per Excel field.
		/// A name starting with '=' is written to the GYS record instead of the main record.
		/// </summary>
		static protected string[] sGYSImportFields { get; set; }
		/// <summary>
		/// Display expressions passed to GSPExcelHelper.ExcelValueToFieldValue, at the same index
		/// as the import field.
		/// </summary>
		static protected string[] sGYSDisplayFields { get; set; }
		/// <summary>
		/// Display names of the fields; copied into both FSystemFields and FMatchKeys and used in
		/// error messages.
		/// </summary>
		static protected string[] sGYSSystemFields { get; set; }
		/// <summary>
		/// Per-field required flags checked by ValidateData when a record has no match in existing
		/// data.
		/// </summary>
		static protected bool[] sGYSRequiredFields { get; set; }
		#endregion

		/// <summary>
		/// GYS view; each of its new records carries the main record's ID in HZDWID.
		/// </summary>
		protected IGSPView FGYSImportView;
		/// <summary>
		/// Category view; looked up as table HZDW_LB in DoImport when not already set.
		/// </summary>
		protected IGSPView FGYSLBImportView;

		/// <summary>
		/// Pairs each imported main record with its zero-based sheet row so ValidateData can report
		/// row numbers.
		/// </summary>
		protected GEPSExcelRecords FImportedRecords;
		/// <summary>
		/// Each child node's text is one uniqueness rule: a semicolon-separated list of field names
		/// that together identify a unit.
		/// </summary>
		public IXMLNode UniqueRules { get; set; }
		/// <summary>
		/// Sentinel stored in a record's Tag; compared by reference, so no other object can count
		/// as an error mark.
		/// </summary>
		protected readonly object CErrorTag = new object();
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Flags a record as a problem row; ImportResultProcess later removes every record carrying
		/// this tag. Any previous Tag is overwritten.
		/// </summary>
		protected void MarkRecordError(IGSPRecord ARecord) {
			ARecord.Tag = CErrorTag;
		}
		public GEPSHZDWExcelImPort() {
			InitializeComponent( );
		}
		public GEPSExcelTableInfo FExcelTableInfo { get; set; }
        /// <summary>
        /// Caller's sub-model; used for dictionary lookups, synchronising existing units and the
        /// final writes in ImportResultProcess.
        /// </summary>
        public GEPSSubModel FScrModel;
		/// <summary>
		/// Filled by InitExcelCols in the same order as FExcelFields; each value is the chosen
		/// sheet column or -1 when unmapped.
		/// </summary>
		protected List<int> FExcelCols = new List<int>();
		/// <summary>
		/// Sub-model loaded by GetCheckData with the uniqueness filter; ValidateData reads its
		/// tables and runs queries through it.
		/// </summary>
		protected GEPSSubModel smCheckUnique = new GEPSSubModel();

		/// <summary>
		/// Temporary table built in Execute with one row per imported sheet row, holding the row
		/// number, type-error reason and bad column list.
		/// </summary>
		public IGSPTable FCWXXInfo { get; set; }
		/// <summary>
		/// Existing units returned by the check sub-model; ValidateData searches it with each
		/// rule's filter.
		/// </summary>
		public IGSPTable FExcelErroGYSInfo { get; set; }
		/// <summary>
		/// Problem rows shown to the user; ImportResultProcess reads the selection fields written
		/// here by DoSetErrInf.
		/// </summary>
		public IGSPTable FHZDWErroInfo { get; set; }
		/// <summary>
		/// Scratch table cleared for every imported record and filled with one row per rule that
		/// matched an existing unit.
		/// </summary>
		public IGSPTable FMemorySeverCheck { get; set; }
		/// <summary>
		/// Number of imported records reported to the user; Execute returns true only when it is
		/// above 0.
		/// </summary>
		public int FRightCount;

		/// <summary>
		/// Owner-taking constructor; Execute reaches it through Activator with a single null
		/// argument.
		/// </summary>
		public GEPSHZDWExcelImPort(Form AOwner) :base(AOwner){
		}
		protected bool FNeedReportError { get; set; }
		virtual protected void SetGYSImportFields() {
			
        }
		/// <summary>
		/// The hook must run before the loops, because they copy the static arrays it fills;
		/// GetCheckFields must run after FImportFields is filled.
		/// </summary>
		protected override void OnInitialize() {
			base.OnInitialize();
			this.smCheckUnique.PersistentValue = "Module.GYSMLExcelCheckUnique";
			CheckFields = new Dictionary<string, int>();
			GYSExcelData = new Dictionary<string, IGSPRecord>();
			SetGYSImportFields();
			
			for (int i = 0; i <= sGYSSystemFields.Length - 1; i++) {
				FSystemFields.Add(sGYSSystemFields[i]);
				FMatchKeys.Add(sGYSSystemFields[i]);
			}
			for (int i = 0; i <= sGYSImportFields.Length - 1; i++) {
				FImportFields.Add(sGYSImportFields[i]);
			}
			for (int i = 0; i <= sGYSDisplayFields.Length - 1; i++) {
				FDisplayExprs.Add(sGYSDisplayFields[i]);
			}
			for (int i = 0; i <= sGYSRequiredFields.Length - 1; i++) {
				FRequiredFields.Add(sGYSRequiredFields[i]);
			}            
			GetCheckFields();
		}
		/// <summary>
		/// True only when MarkRecordError has set this form's sentinel on the record.
		/// </summary>
		protected bool RecordErrorMarked(IGSPRecord ARecord) {
			return (ARecord.Tag == CErrorTag);
		}
		/// <summary>
		/// 静态方法，供前台窗体调用
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="AModel"></param>
		/// <param name="AHZDWView">分供商库视图</param>
		/// <param name="AGYSView">供应数量据视图</param>
		/// <param name="AGYSLX">供应数量的类型</param>
		/// <param name="AHZDWLBID">合作单位类型</param>
		/// <param name="AOrgID">使用单位ID</param>
		/// <param name="UniqueRules">导入分供商数据时的唯一性规则</param>
		/// <param name="sFileName">导入Excel文件，空着自己选择</param>
		/// <returns>有记录导入成功时返回true</returns>
		public static bool Execute<T>(GEPSSubModel AModel, IGSPView AHZDWView, IGSPView AGYSView, int AGYSLX, 
			int AHZDWLBID, int AOrgID, IXMLNode UniqueRules, 
			string sFileName = "") where T : GEPSHZDWExcelImPort {
			// Returns false without creating the form when the user cancels file selection or
			// picks no file.
			bool ret = false;
			if (string.IsNullOrEmpty(sFileName)) {
				if (!Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.SelectImportExcelFile(out sFileName) || string.IsNullOrEmpty(sFileName))
					return ret;
			}

			Type type = typeof(T);
			// The one-element argument array makes Activator pick the (Form AOwner) constructor;
			// the using block disposes the form after import.
			using (GEPSHZDWExcelImPort form = Activator.CreateInstance(type, new object[] { null }) as GEPSHZDWExcelImPort) {
				form.FCWXXInfo = null;
				// Builds the error table's schema field by field; DoImport, ValidateData and
				// DoSetErrInf address these columns by name.
				form.FCWXXInfo = GSPEngine.Instance().CreateTempTable("CWXXInfo", AModel.ModelIntf, null);

				IGSPFieldSchema tFS = form.FCWXXInfo.TableSchema.FieldSchemas.Add(TGSPFieldKind.System);
				tFS.FieldName = "ID";

				tFS = form.FCWXXInfo.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
				tFS.FieldName = "WJID";
				tFS.DataType = TGSPDataType.Int32;
				tFS.DisplayName = "外键字段";
				
				tFS = form.FCWXXInfo.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
				tFS.FieldName = "ExcelID";
				tFS.DataType = TGSPDataType.Int32;
				tFS.DisplayName = "Excel行号";
				// ExcelID is indexed; it holds the zero-based sheet row of each imported record.
				tFS.IsIndexField = true;
				tFS = form.FCWXXInfo.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
				tFS.FieldName = "CWYY";
				tFS.DataType = TGSPDataType.String;
				tFS.DisplayName = "错误原因";

				tFS = form.FCWXXInfo.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
				tFS.FieldName = "FieldCol";
				tFS.DataType = TGSPDataType.String;
				tFS.DisplayName = "列号";

				tFS = form.FCWXXInfo.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
				tFS.FieldName = "FieldTypeErro";
				tFS.DataType = TGSPDataType.Boolean;
				tFS.DisplayName = "是否字段类型错误";
				// Temp mode keeps the error table out of the model's persisted data.
				form.FCWXXInfo.Mode = TGSPMode.Temp;

				form.FModel = AModel.ModelIntf;
				form.FScrModel = AModel;
				form.FImportView = AHZDWView;
				form.FGYSImportView = AGYSView;
				form.UniqueRules = UniqueRules;
				form.FGYSLX = AGYSLX;
				form.CurrOrgID = AOrgID;
				form.FHZDWLBID = AHZDWLBID;

				form.SetFileName(sFileName);
				// The dialog is skipped only when the number of distinct named Excel fields equals
				// the number of system fields and the workbook has exactly one sheet; otherwise
				// the user maps columns in the dialog.
				if (form.HZDWMatchedFields( ) == form.FSystemFields.Count && form.FXlS.Sheets.Count == 1) {
					form.DoImport( );
					// Both paths report success the same way, through the count set by DoImport.
					ret = form.FRightCount > 0;
				} else {
					form.ShowDialog( );
					ret = form.FRightCount > 0;
				}
			}
			return ret;
		}
		/// <summary>
		/// 得到用来检查唯一性的字段列表
		/// </summary>
		protected void GetCheckFields() {
			// Each non-empty import field is added once with column -1; a name repeated across
			// positions keeps its first entry.
			for (int i = 0; i < FImportFields.Count; i++) {
				if (FImportFields[i] != null && FImportFields[i] != "" && !CheckFields.ContainsKey(FImportFields[i])) {
					CheckFields.Add(FImportFields[i], -1);
				}
			}
		}
		/// <summary>
		/// Counts distinct non-empty names in FExcelFields by checking each name against earlier
		/// positions; for ["MC","BM","MC",""] the result is 2.
		/// </summary>
		protected int HZDWMatchedFields() {
			int ret = 0;
			for (int i = 0; i < FExcelFields.Count; i++) {
				string field = FExcelFields[i];
				bool tempFalg = false;
				if (field != "")
				{
					for (int j = i - 1; j >= 0; j--) {
						if (FExcelFields[j] == field) {
							tempFalg = true;
							break;
						}
					}
					if (!tempFalg) ret++;
				}
			}
			return ret;
		}

		/// <summary>
		/// Reads every sheet row into new records, appends them in one transaction, validates them,
		/// then commits or rolls back according to the user's answer.
		/// </summary>
		protected override void DoImport() {
			// Must run first; every column loop below indexes FExcelCols.
			InitExcelCols();

			if (this.FImportView == null) {
				this.FImportView = (FModel.TableByName(FImportView.Table.FullName, "") ) as IGSPView;
			}
			if (this.FGYSImportView == null) {
				this.FGYSImportView = (FModel.TableByName(FGYSImportView.Table.FullName, "") )as IGSPView;
			}
			if (this.FGYSLBImportView == null) {
				this.FGYSLBImportView = (FModel.TableByName("HZDW_LB", "") )as IGSPView;
			}
			// Row tracking for this run; ValidateData walks records through it.
			this.FImportedRecords = new GEPSExcelRecords(FSheet);
			
			Cursor.Current = Cursors.WaitCursor;
			StartProgressBar();
			// Observers stay locked and the model stays in a transaction until the user's answer
			// is known; the finally block unlocks observers.
			FModel.BeginLockObservers();
			FModel.BeginTransaction();
			try {
				string msg;
				IGSPRecordList _importGYSLSRecords = GSPEngine.Instance().CreateRecordList();
				IGSPRecordList _importGYSLBRecords = GSPEngine.Instance().CreateRecordList();
				IGSPRecordList _importRecords = GSPEngine.Instance().CreateRecordList();
				IGSPRecordList _importCheckRecords = GSPEngine.Instance().CreateRecordList();
				// Rows run from the first-row setting (zero-based) to the end of the sheet.
				for (int iRow = Convert.ToInt32(GetedtFirstRow.Value); iRow < FSheet.Rows.Count; iRow++) {
					// The GYS and category records take the main record's ID right after creation,
					// which links the three records before any append.
					IGSPRecord _hzdwRecord = FImportView.NewRecord();
					IGSPRecord _gysRecord = FGYSImportView.NewRecord();
					IGSPRecord _gyslbRecord = FGYSLBImportView.NewRecord();
					//所有分供商错误的列的集合，列号用“,”分割，每个都可能重复
					string AllErrorImportFieldCol = string.Empty;
					//得到错误时的错误原因，如果这个分供商出现多处错误，错误原因用分号分割
					string AllError = string.Empty;
					_gysRecord.SetAsInteger("HZDWID", _hzdwRecord.ID);
					_gyslbRecord.SetAsInteger("HZDWID", _hzdwRecord.ID);
					_gyslbRecord.SetAsInteger("HZDWLBID", FHZDWLBID);
					// The same index addresses FExcelCols, FImportFields and FDisplayExprs, so
					// these lists must stay aligned.
					for (int iCol = 0; iCol < FExcelCols.Count; iCol++) {
						if (NeedImportHZDWCol(iCol)) {
							string cellValue = GetCellValue(iRow, FExcelCols[iCol]);
							IGSPField _badField;
							// A leading '=' routes the value to the GYS record, with the marker
							// stripped before the field lookup.
							if(FImportFields[iCol][0] == '=')
								_badField = _gysRecord.FindField(FImportFields[iCol].Substring(1));
							else _badField = _hzdwRecord.FindField(FImportFields[iCol]);
							// A field that cannot be found is neither checked nor written.
							string Checkerr = _badField == null ? string.Empty : DoCheckFieldType(_badField, cellValue);
							if (!string.IsNullOrEmpty(Checkerr))
							{
								// Error columns use the field position plus one, not the sheet
								// column; type errors at positions 0 and 3 give "1,4".
								if (string.IsNullOrEmpty(AllErrorImportFieldCol))
									AllErrorImportFieldCol = (iCol + 1).ToString();
								else AllErrorImportFieldCol = AllErrorImportFieldCol + "," + (iCol + 1).ToString();
								if (string.IsNullOrEmpty(AllError))
									AllError = Checkerr;
								else AllError = AllError + ";" + Checkerr;
							}
							else if (_badField != null && !_badField.Readonly) {
								GSPExcelHelper.ExcelValueToFieldValue(_badField, FDisplayExprs[iCol], cellValue);
								// Stores the 1-based sheet column, so sheet column 0 is recorded
								// as 1; ValidateData uses it to point at duplicated cells.
								CheckFields[_badField.FieldName] = FExcelCols[iCol] + 1;//记录列号,当列号为1是代表FExcel的第0个列
							}
						}
					}
					// LX is set after the cell loop, so it overrides any LX value taken from the
					// sheet.
					_hzdwRecord.SetAsInteger("LX", this.FGYSLX);
					_importRecords.Add(_hzdwRecord);
					_importGYSLSRecords.Add(_gysRecord);
					_importGYSLBRecords.Add(_gyslbRecord);
					// Every row gets an error-table entry, even without a type error;
					// ImportResultProcess counts these entries as the number of imported rows.
					_importCheckRecords.Add(NewCWXXRecord(iRow, _hzdwRecord, AllErrorImportFieldCol, AllError));
					FImportedRecords.Add(_hzdwRecord, iRow);
				}
				ForwardProgressBar();
				// Records are appended in bulk only after the whole sheet has been read.
				this.FImportView.Table.Append(_importRecords);
				this.FGYSImportView.Table.Append(_importGYSLSRecords);
				this.FGYSLBImportView.Table.Append(_importGYSLBRecords);
				this.FCWXXInfo.Append(_importCheckRecords);

				// Loads the comparison tables that ValidateData reads, so it must run first.
				GetCheckData(_importRecords);
				FNeedReportError = false;
				ValidateData();
				CheckFields = null;
				GYSExcelData = null;
				// Any problem row added by ValidateData sends the user to the result dialog
				// instead of committing at once.
				if (FHZDWErroInfo.RecordCount > 0) {
					msg = GYSMLExcelInfo.Execute(string.Format("符合条件的记录共有 {0} 条，其中问题记录 {1} 条。", 
									FImportedRecords.Count, FHZDWErroInfo.RecordCount), FGYSLX, this.smCheckUnique);
					// "Ignore" writes the error reasons back to the sheet and shows the dialog
					// again, until the user answers with something else.
					while (msg == "Ignore") {
						GEPSReWriteExcelExporter.Execute(this.FSheet, FCWXXInfo, Convert.ToInt32(this.GetedtFirstRow.Value));
						msg = GYSMLExcelInfo.Execute(string.Format("符合条件的记录共有 {0} 条，其中问题记录 {1} 条。", 
							FImportedRecords.Count, FHZDWErroInfo.RecordCount), FGYSLX, this.smCheckUnique);
					}
					// On "OK" the import is committed before ImportResultProcess drops the flagged
					// records and applies the chosen handling of existing units.
					if (msg == "OK") {
						FModel.EndTransaction();
						FRightCount = ImportResultProcess() + FSetCount;
						MsgBox.PromptDlg(string.Format("导入Excel完成，共导入[{0}]条记录", FRightCount));
					} else if (msg == "Cancel") {
						FModel.Rollback();
					}
				} else {
					FModel.EndTransaction();
					FRightCount = ImportResultProcess();
					MsgBox.PromptDlg(string.Format("导入Excel完成，共导入[{0}]条记录", FRightCount));
				}
			} 
			catch (Exception excpt) { 
				// Any exception undoes the appended records before being raised again.
				FModel.Rollback();
				throw excpt;
			} finally {
				FModel.EndLockObservers();
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Returns an empty string when the cell passes; empty cells always pass. Enum fields need
		/// integer text, date fields need a readable date, and the ZCDID lookup needs a matching MC
		/// in table ZY_DYZD. Other field kinds are not checked.
		/// </summary>
		virtual protected string DoCheckFieldType(IGSPField AField, string ACellValue) {
			string ret = string.Empty;
			if (ACellValue != null && ACellValue != "") {
				if (AField.FieldKind == TGSPFieldKind.Enum) {
					ret = DoCheckEnum(ACellValue);
				} else if (AField.DataType == TGSPDataType.Date) {
					ret = CheckDatetimeValue(AField, ACellValue);

				} else if (AField.FieldKind == TGSPFieldKind.Lookup && AField.FieldName.Equals("ZCDID")) {
					IGSPRecord dyzdrecord = ((GSPModelProvider)FScrModel).TableByName("ZY_DYZD", "").Locate("MC", ACellValue);
					if (dyzdrecord == null) ret = string.Format("【注册地】[{0}]在地域字典里不存在", ACellValue);
				}
			}
			return ret;
		}
		/// <summary>
		/// Numeric text passes without parsing, so an Excel date serial such as "45000" is
		/// accepted; other text fails only when ChsStrToDateTime throws.
		/// </summary>
		virtual protected string CheckDatetimeValue(IGSPField AField, string ACellValue) {
			string ret = string.Empty;
			try {
				if (!Braletor.Common.GrandStrUtils.IsNumeric(ACellValue))
					GrandStrUtils.ChsStrToDateTime(ACellValue);
			} catch (Exception) {
				ret = string.Format("[{0}]不是合法的时间日期", ACellValue);
			}
			return ret;
		}
		/// <summary>
		/// Accepts only text that parses as an int: "1" passes, "A" gives an error message.
		/// </summary>
		virtual protected string DoCheckEnum(string value) {
			string ret = string.Empty;
			int des; bool intParseb = false;
			intParseb = int.TryParse(value, out des);
			if (!intParseb)	ret = string.Format("[{0}]不是合法的枚举值", value);
			return ret;
		}

		/// <summary>
		/// Runs after the import is committed, in a transaction on FScrModel. It first applies the
		/// user's choice to existing units, then removes flagged records. It returns the number of
		/// error-table rows minus removed records, so 20 rows with 3 flagged give 17.
		/// </summary>
		protected int ImportResultProcess() {
			int ret = 0;
			try {
				((GSPModelProvider)FScrModel).BeginLockObservers();
				((GSPModelProvider)FScrModel).BeginTransaction();
				//1、按用户选择的处理方式处理已存在的分供商；
				IGSPRecordList _relRList = FHZDWErroInfo.CreateRecordList("IsNeedSelect", null);
				// Only problem rows flagged IsNeedSelect are read, and only those with CLFS equal
				// to 1 are acted on.
				for (int i = 0; i < _relRList.Count; i++) {
					// NeedSWBJG comes from rows whose unit is edited by a child organisation; the
					// unit gets a history row with the unit's BZJGID as JGID, and DoAfterSetGYS
					// updates the unit.
					if (_relRList[i].GetAsBoolean("NeedSWBJG") && _relRList[i].GetAsInteger("CLFS") == 1) {
						// Loads the existing unit into FScrModel so FindByID below can find it.
						SyncGYS(_relRList[i].GetAsInteger("HZDWID"));
						IGSPTable _hzdwlstable = ((GSPModelProvider)FScrModel).TableByName("HZDW_LS", "");
						IGSPRecord _hzdwlsrecord = _hzdwlstable.NewRecord();
						_hzdwlsrecord.ID = GEPSClientRuntime.Session.FetchNewRecordID();
						_hzdwlsrecord.SetAsInteger("HZDWID", _relRList[i].GetAsInteger("HZDWID"));
						_hzdwlsrecord.SetAsInteger("JGID", _relRList[i].GetAsInteger("HZDWBZJGID"));
						_hzdwlsrecord.SetAsInteger("LX", GEPSModelTypes.HZDW_LX_LSLY);
						// FSRQ holds today's date without time, as an OLE automation date.
						_hzdwlsrecord.SetAsFloat("FSRQ", DateTime.Now.Date.ToOADate());
						GEPSClientUtils.SyncModuleModel(FScrModel, _hzdwlstable, _hzdwlsrecord, "*", false);
						_hzdwlstable.Append(_hzdwlsrecord);
						// The variable is reused here to hold the unit's main record for
						// DoAfterSetGYS.
						_hzdwlsrecord = ((GSPModelProvider)FScrModel).TableByName("HZDW", "").FindByID(_relRList[i].GetAsInteger("HZDWID"));
						DoAfterSetGYS(_hzdwlsrecord);
						FSetCount++;
					}
					// NeedZJSY comes from rows whose unit exists elsewhere with no hierarchy link;
					// the unit gets a history row for the current organisation.
					if (_relRList[i].GetAsBoolean("NeedZJSY") && _relRList[i].GetAsInteger("CLFS") == 1) {
						SyncGYS(_relRList[i].GetAsInteger("HZDWID"));
						IGSPTable _hzdwlstable = ((GSPModelProvider)FScrModel).TableByName("HZDW_LS", "");
						IGSPRecord _hzdwlsrecord = _hzdwlstable.NewRecord();
						_hzdwlsrecord.ID = GEPSClientRuntime.Session.FetchNewRecordID();
						_hzdwlsrecord.SetAsInteger("HZDWID", _relRList[i].GetAsInteger("HZDWID"));
						_hzdwlsrecord.SetAsInteger("JGID", CurrOrgID);
						_hzdwlsrecord.SetAsInteger("LX", GEPSModelTypes.HZDW_LX_GYJG);
						_hzdwlsrecord.SetAsFloat("FSRQ", DateTime.Now.Date.ToOADate());
						GEPSClientUtils.SyncModuleModel(FScrModel, _hzdwlstable, _hzdwlsrecord, "*", false);
						_hzdwlstable.Append(_hzdwlsrecord);
						FSetCount++;
					}
				}
				IGSPTable _hzdwTable = FImportView.Table;
				IGSPTable _gysTable = ((GSPModelProvider)FScrModel).TableByName(FImportView.Table.Name, "");

				//2、删除问题信息；
				ret = FCWXXInfo.RecordCount;
				IGSPRecordList _delrecords = GSPEngine.Instance().CreateRecordList();
				for (int i = 0; i < _hzdwTable.RecordCount; i++) {
					IGSPRecord _gysRecord = _hzdwTable[i];
					if (RecordErrorMarked(_gysRecord))
						_delrecords.Add(_gysRecord);
				}
				// Removes every record carrying the error tag, so rows the user reviewed are not
				// saved as new units.
				FScrModel.ModelIntf.BatchRemoveRecord(_delrecords);
				ret = ret - _delrecords.Count;
			} catch {
				FScrModel.Rollback();
				throw;
			}
			finally{
				((GSPModelProvider)FScrModel).EndTransaction();
				((GSPModelProvider)FScrModel).EndLockObservers();
			}
			return ret;

		}
		//分供商类型变化时，需要特殊处理的业务逻辑
		protected void DoAfterSetGYS(IGSPRecord AHZDWRecord) {
			AHZDWRecord.SetAsInteger("BZJGID", CurrOrgID);//编制机构ID
			AHZDWRecord.SetAsInteger("PDZT", GEPSModelTypes.HZDW_PDZT_HG);//分供商状态
			AHZDWRecord.SetIsNull("PDDJ", true);//评定等级
			//合作单位下级机构需删除
			((GSPModelProvider)FScrModel).ExecuteSQL(string.Format(
				"delete from hzdw_ls where (HZDWID={0}) and IsChildRecord(~JGID.OrgPID, {1}) and (LX=HZDW_LS.LX_GYJG)",
				AHZDWRecord.ID, this.CurrOrgID
			));
		}
		/// <summary>
		/// Fetches a sub-model restricted to one unit through the SyncGYS arguments and merges it
		/// into FScrModel's model; the returned message arguments are not read.
		/// </summary>
		protected void SyncGYS(int AHZDWID) {
			GEPSArguments _args = new GEPSArguments();
			_args.SetValue("SyncGYS", true);
			_args.SetValue<int>("HZDWID", AHZDWID);
			_args.SetValue("MainTableName", FGYSImportView.Table.Name);
			IGEPSArguments _msgArgs = null;
			string _fileName = GEPSSubModelExtendHandler.GetSubModelInfoFileName(FScrModel);
			IGSPModel _tempModel = GEPSDataAccess.Instance.GetSubModel(FScrModel.ModuleCode, _fileName, _args, FScrModel.SubModelInfo, out _msgArgs , false, false);
			GEPSClientUtils.SyncModel(_tempModel, ((GSPModelProvider)FScrModel).ModelIntf);
		}

		/// <summary>
		/// Builds one filter for all imported records. Within a rule the fields are ANDed as
		/// name='value' and the loop stops at the first null field. Rules and records are then
		/// ORed. For rule "MC;BM" and a record with MC A and BM B, the terms MC='A' and BM='B' are
		/// joined by MergeAndStr.
		/// </summary>
		virtual protected void GetCheckData(IGSPRecordList _importRecords) {
			string filter;
			string tempUnique = string.Empty;
			for (int i = 0; i < _importRecords.Count; i++) {
				for (int j = 0; j < UniqueRules.Childs.Count; j++) {
					IGSPRecord _importRecord = _importRecords[i];
					filter = string.Empty;
					string[] uniqiestring = UniqueRules.Childs[j].Text.Split(';');
					for (int k = 0; k < uniqiestring.Length; k++) {
						IGSPField uniquefiled = _importRecord.FindField(uniqiestring[k]);
						if (uniquefiled.IsNull) break;
						string tempString = string.Format("{0}={1}", uniqiestring[k], GrandStrUtils.QuotedStr(uniquefiled.AsString, '\''));
						filter = GEPSUtils.MergeAndStr(filter, tempString);
					}
					tempUnique = GEPSUtils.MergeOrStr(tempUnique, filter);
				}
			}
			// With no key values the query still runs, matching no unit, so the check tables are
			// there and empty.
			if (string.IsNullOrEmpty(tempUnique)) tempUnique = "False";
			// The unit type always restricts the check query.
			tempUnique = GEPSUtils.MergeAndStr(tempUnique, "LX=" + FGYSLX);
			this.smCheckUnique.Arguments.SetValue("CheckUniqueFilter", tempUnique);
			this.smCheckUnique.Arguments.SetValue("OrgID", CurrOrgID);
			// A sub-model active from an earlier run is rebuilt with the new arguments instead of
			// activated again.
			if (smCheckUnique.Actived) {
				smCheckUnique.Rebuild();
			}
			else {		
				smCheckUnique.Active();
			}
			// These three tables must be read after the rebuild or activation, so they reflect the
			// current filter.
			FExcelErroGYSInfo = ((GSPModelProvider)smCheckUnique).TableByName("HZDW", "");
			FHZDWErroInfo = ((GSPModelProvider)smCheckUnique).TableByName("HZDWErro", "");
			FMemorySeverCheck = ((GSPModelProvider)smCheckUnique).TableByName("MemorySeverCheck", "");
		}
		/// <summary>
		/// 初始化对excel数据的字段检查，FExcelCols存储的值不是导入Excel第几列，而是代表excel列定名名称。
		/// 输入
		/// 字段名   导入
		/// AAA       Y
		/// BBB       N
		/// CCC       Y
		/// 
		/// 得到的数据
		/// 列名   列号
		/// AAA    0
		/// BBB    -1
		/// CCC    10   
		/// </summary>
		protected void InitExcelCols() {
			for (int i = 0; i <= this.FExcelFields.Count-1; i++) {
				if (!FDropDownFields.ContainsKey(FExcelFields[i]))
					FExcelCols.Add(-1);
				else
					FExcelCols.Add(Convert.ToInt32(FDropDownFields[FExcelFields[i]]));
			}
		}
		/// <summary>
		/// Integer division drops partial steps; first row 1 with 105 sheet rows gives 104 / 10 =
		/// 10.
		/// </summary>
		protected void StartProgressBar() {
			GetpbImport.Visible = true;
			GetpbImport.Minimum = 0;
			GetpbImport.Maximum = (FSheet.Rows.Count - Convert.ToInt32(this.GetedtFirstRow.Value)) / CStepDelta;
			GetpbImport.Value = 0;
			FStepCount = 0;
		}
		/// <summary>
		/// A column is imported only when it is mapped to a sheet column and has an import field
		/// name.
		/// </summary>
		protected bool NeedImportHZDWCol(int ACol) {
			return (FExcelCols[ACol] != -1 && !string.IsNullOrEmpty(FImportFields[ACol]));
		}

		/// <summary>
		/// Unmapped columns and empty cells give an empty string; other cell text is trimmed.
		/// </summary>
		protected string GetCellValue(int ARow, int ACol) {
			if (ACol == -1)
				return string.Empty;
			XLCell cell = FSheet.GetCell(ARow, ACol);
			if (cell != null && cell.Value != null ) {
				return cell.Text.Trim();
			} else
				return string.Empty;
		}
		/// <summary>
		/// FieldTypeErro is true exactly when a reason is given; ValidateData later reads these
		/// rows by WJID to merge type errors.
		/// </summary>
		virtual protected IGSPRecord NewCWXXRecord(int ARow,IGSPRecord ARecord,string AWrongCol, string ACWYY = null) {
			IGSPRecord _Record = FCWXXInfo.NewRecord();
			_Record.SetAsInteger("WJID", ARecord.ID);
			_Record.SetAsInteger("ExcelID", ARow);
			_Record.SetAsString("FieldCol", AWrongCol);
			//负责错误时就需要记录原因
			_Record.SetAsString("CWYY", ACWYY);
			if (string.IsNullOrEmpty(ACWYY))
				_Record.SetAsBoolean("FieldTypeErro", false);
			else _Record.SetAsBoolean("FieldTypeErro", true);

			return _Record;
		}
		/// <summary>
		/// The bar moves one unit on every tenth call.
		/// </summary>
		protected void ForwardProgressBar() {
			FStepCount++;
			if (FStepCount == CStepDelta) {
				GetpbImport.Value += 1;
				FStepCount = 0;
			}
		}

		/// <summary>
		/// Maps an import field name to its display name at the same index; the first match wins,
		/// and no match gives an empty string. A '='-prefixed entry only matches the same prefixed
		/// name.
		/// </summary>
		protected string GetSystemDisField(string  AFieldName) {
			string ret = string.Empty;
			for (int i = 0; i < FImportFields.Count; i++) {
				if (FImportFields[i] == AFieldName) {
					ret = FSystemFields[i];
					break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Checks each imported record in turn. Per rule, the first existing unit that matches is
		/// put into one of four cases: LX 1 when an HZDW_LS row links it to the current org or a
		/// parent, 2 when BZJGID is the current org or a parent, 3 when BZJGID is a child org,
		/// otherwise 4. Existing matches produce their own problem rows. Only when there are none
		/// are sheet duplicates, required fields, dictionary values and type errors merged into one
		/// problem row.
		/// </summary>
		virtual protected void ValidateData() {
			#region 变量声明
			int iReSelect = 1;//本次导入的分供商已经已经是工程师的分供商
			int iOrgReSelect = 2;//本次导入的分供商已经配置在其他机构下了，需要把是否本机构工程师基础的配置设为是
			int iWrongNotSelect = 3;//错误，提示重名的工程师在下级机构已经存在不能设置
			int iNormalNoSelect = 4;//普通情况提示已存在，可以手动修改配置工程师基础，或直接忽略
			bool pass = true;
            string colField, RepeatFiled, ReplaceString;
			string PassErrorString = string.Empty;
			string PassFieldCol = string.Empty;
			string GxsErrInfo = string.Empty;
            string RepeatFiledCols = string.Empty;
            string OnOrgNameRepaet = string.Empty;
            string RepaetFieldMsg = string.Empty;
            string imporWhereInfo = string.Empty;
            string imporFieldCol = string.Empty;
            string SXReplaceString = string.Empty;
            string sxFildErrInfo = string.Empty;
			string sxFildErrInfoImportWhereCol = string.Empty;
            string tReplaceString = string.Empty;
			string RequiredErrImported = string.Empty;

			IDictionary<string, StringBuilder> iSpadErr = new Dictionary<string, StringBuilder>();
			IDictionary<string, StringBuilder> iOrgSpadString = new Dictionary<string, StringBuilder>();
			IDictionary<string, StringBuilder> iOrgWrongSpadString = new Dictionary<string, StringBuilder>();
			IDictionary<string, StringBuilder> iOrgWrongSpadErr = new Dictionary<string, StringBuilder>();
			IDictionary<string, StringBuilder> iOrgNormalSpadString = new Dictionary<string, StringBuilder>();
			IDictionary<string, StringBuilder> iOrgNormalSpadErr = new Dictionary<string, StringBuilder>();
			#endregion			
			IGSPField tempGSPField;
			int iExcelCol = -1;
			int iExcelRow = -1;
			IGSPTable _GYSTable = FExcelErroGYSInfo;
			// Per-record accumulators and the scratch table are reset so that findings of one
			// record never carry into the next.
			for (int i = 0; i < FImportedRecords.Count; i++) {				
				// Converts the zero-based stored row to the 1-based number shown to the user.
				IGSPRecord _Record = FImportedRecords.GetRecordList()[i];
				//增加当前行的注释，方便用户查看
				iExcelRow = FImportedRecords.GetItems(i).FExcelRow + 1;

				PassErrorString = string.Empty;
				PassFieldCol = string.Empty;
				GxsErrInfo = string.Empty;
                RepeatFiledCols = string.Empty;
                OnOrgNameRepaet = string.Empty;
                imporWhereInfo = string.Empty;
                imporFieldCol = string.Empty;
                SXReplaceString = string.Empty;
				sxFildErrInfo = string.Empty;
				sxFildErrInfoImportWhereCol = string.Empty;
                tReplaceString = string.Empty;
				RequiredErrImported = string.Empty;
                pass = true;

				iSpadErr = new Dictionary<string, StringBuilder>();
				iOrgSpadString = new Dictionary<string, StringBuilder>();
				iOrgWrongSpadString = new Dictionary<string, StringBuilder>();
				iOrgWrongSpadErr = new Dictionary<string, StringBuilder>();
				iOrgNormalSpadString = new Dictionary<string, StringBuilder>();
				iOrgNormalSpadErr = new Dictionary<string, StringBuilder>();

				FMemorySeverCheck.Clear();
                for (int j = 0; j < UniqueRules.Childs.Count; j++) {
                    colField = string.Empty;
                    ReplaceString = string.Empty;
                    RepeatFiled = string.Empty;
                    RepaetFieldMsg = string.Empty;
                    string[] uniqiestring = UniqueRules.Childs[j].Text.Split(';');
                    for (int k = 0; k < uniqiestring.Length; k++) {
                        tempGSPField = _Record.FindField(uniqiestring[k]);
                        // Only the leading non-null fields of a rule are used: for rule
                        // "MC;BM;YYZZH" with BM null, only MC is compared.
                        if (tempGSPField.IsNull) break;
						// Only fields that were imported from a sheet column contribute a column
						// number to the message.
						if (CheckFields[uniqiestring[k]] != -1) {
							iExcelCol = CheckFields[uniqiestring[k]];
							if (string.IsNullOrEmpty(RepeatFiled))
								RepeatFiled = iExcelCol.ToString();
							else RepeatFiled = RepeatFiled + "," + iExcelCol.ToString();
						}
						string tempString = string.Format("{0}={1}", uniqiestring[k], GrandStrUtils.QuotedStr(tempGSPField.AsString, '\''));
                        if (string.IsNullOrEmpty(colField)) 
                            colField = GrandStrUtils.QuotedStr(tempGSPField.AsString, '\'');
                        else colField = colField + ',' + GrandStrUtils.QuotedStr(tempGSPField.AsString, '\'');
						ReplaceString = GEPSUtils.MergeAndStr(ReplaceString, tempString);
						if (string.IsNullOrEmpty(RepaetFieldMsg)) RepaetFieldMsg = GetSystemDisField(tempGSPField.FieldName);
						else RepaetFieldMsg = RepaetFieldMsg + '+' + GetSystemDisField(tempGSPField.FieldName);
                    }
                    // A rule whose first field is null is skipped, including the duplicate check
                    // inside the sheet.
                    if (string.IsNullOrEmpty(ReplaceString)) continue;
                    // Only the first matching existing unit is classified.
                    IGSPRecordList _recordLististGSP = _GYSTable.CreateRecordList(ReplaceString, null);//内存检查
                    if (_recordLististGSP.Count > 0) {
						//无论导入的是不是分供商库都检查分供商库中是否有相同分供商
                        IGSPTable gspTable = ((GSPModelProvider)smCheckUnique).ExecuteSQL(string.Format(
                            "select * from HZDW_LS where (HZDWID={0}) and (IsParentRecord(~JGID.OrgPID, {1}) or (JGID={1}))",
                            _recordLististGSP[0].ID, this.CurrOrgID));
                        if (gspTable.RecordCount > 0) {
                            IGSPRecord _MemorySeverCheckGSP = this.FMemorySeverCheck.NewRecord();
                            _MemorySeverCheckGSP.SetAsString("FieldName", RepaetFieldMsg);
                            _MemorySeverCheckGSP.SetAsInteger("LX", iReSelect);
                            _MemorySeverCheckGSP.SetAsString("ExcelCol", RepeatFiled);
                            _MemorySeverCheckGSP.SetAsInteger("HZDWID", _recordLististGSP[0].ID);
                            _MemorySeverCheckGSP.SetAsInteger("BZJGID", _recordLististGSP[0].GetAsInteger("BZJGID"));
                            this.FMemorySeverCheck.Append(_MemorySeverCheckGSP);
                        } else {
							gspTable = ((GSPModelProvider)smCheckUnique).ExecuteSQL(string.Format(
							"select ~BZJGID.name as JGMC from HZDW where (HZDWID={0}) and (IsParentRecord(~BZJGID.OrgPID, {1}) or (BZJGID={1}))",
							_recordLististGSP[0].ID, this.CurrOrgID));
							if (gspTable.RecordCount > 0) {
								IGSPRecord _MemorySeverCheckGSP = this.FMemorySeverCheck.NewRecord();
								_MemorySeverCheckGSP.SetAsString("FieldName", RepaetFieldMsg);
								_MemorySeverCheckGSP.SetAsString("OrgName", gspTable.GetRecords(0).GetAsString("JGMC"));
								_MemorySeverCheckGSP.SetAsInteger("LX", iOrgReSelect);
								_MemorySeverCheckGSP.SetAsString("ExcelCol", RepeatFiled);
								_MemorySeverCheckGSP.SetAsInteger("HZDWID", _recordLististGSP[0].ID);
								_MemorySeverCheckGSP.SetAsInteger("BZJGID", _recordLististGSP[0].GetAsInteger("BZJGID"));
								this.FMemorySeverCheck.Append(_MemorySeverCheckGSP);
							} else {
								gspTable = ((GSPModelProvider)smCheckUnique).ExecuteSQL(string.Format(
									"select ~BZJGID.name as JGMC from HZDW where (HZDWID={0}) and IsChildRecord(~BZJGID.OrgPID, {1})",
									_recordLististGSP[0].ID, this.CurrOrgID));
								if (gspTable.RecordCount > 0) {
									IGSPRecord _MemorySeverCheckGSP = this.FMemorySeverCheck.NewRecord();
									_MemorySeverCheckGSP.SetAsString("FieldName", RepaetFieldMsg);
									_MemorySeverCheckGSP.SetAsString("OrgName", gspTable.GetRecords(0).GetAsString("JGMC"));
									_MemorySeverCheckGSP.SetAsInteger("LX", iWrongNotSelect);
									_MemorySeverCheckGSP.SetAsString("ExcelCol", RepeatFiled);
									_MemorySeverCheckGSP.SetAsInteger("HZDWID", _recordLististGSP[0].ID);
									_MemorySeverCheckGSP.SetAsInteger("BZJGID", _recordLististGSP[0].GetAsInteger("BZJGID"));
									this.FMemorySeverCheck.Append(_MemorySeverCheckGSP);
								} else {
									IGSPRecord _MemorySeverCheckGSP = this.FMemorySeverCheck.NewRecord();
									_MemorySeverCheckGSP.SetAsString("FieldName", RepaetFieldMsg);
									_MemorySeverCheckGSP.SetAsString("OrgName", _recordLististGSP[0].EvalExpr("~BZJGID.Name").AsString);
									_MemorySeverCheckGSP.SetAsInteger("LX", iNormalNoSelect);
									_MemorySeverCheckGSP.SetAsString("ExcelCol", RepeatFiled);
									_MemorySeverCheckGSP.SetAsInteger("HZDWID", _recordLististGSP[0].ID);
									_MemorySeverCheckGSP.SetAsInteger("BZJGID", _recordLististGSP[0].GetAsInteger("BZJGID"));
									this.FMemorySeverCheck.Append(_MemorySeverCheckGSP);
								}
							}
                        }
                    }
                    IGSPRecord tempRecord = null;
					// The key joins display names and quoted values, so display name Name with
					// value A gives Name'A'. The first record with a key is stored; each later one
					// with the same key is reported as a duplicate.
					if (this.GYSExcelData.ContainsKey(RepaetFieldMsg + colField)) {
						tempRecord = this.GYSExcelData[RepaetFieldMsg + colField];
					} else if (!string.IsNullOrEmpty(ReplaceString)) {
						this.GYSExcelData.Add(RepaetFieldMsg + colField, _Record);
					}
					if (tempRecord != null) {
						if (string.IsNullOrEmpty(RepeatFiledCols)) 
							RepeatFiledCols = RepeatFiled;
						else RepeatFiledCols = RepeatFiledCols + "," + RepeatFiled;
						if (string.IsNullOrEmpty(OnOrgNameRepaet))
                            OnOrgNameRepaet = RepaetFieldMsg;
						else OnOrgNameRepaet = OnOrgNameRepaet + "," + RepaetFieldMsg;
					}
                }
                if (!string.IsNullOrEmpty(OnOrgNameRepaet)) {
                    GxsErrInfo = string.Format("相同【{0}】的分供商在本次导入的Excel中重复", OnOrgNameRepaet);
                }
                // Any match with existing data goes down this branch; the sheet-duplicate,
                // required, dictionary and type findings are then not reported for this record.
                if (FMemorySeverCheck.RecordCount > 0) {
					string HzdwInSameSXNameString = string.Empty;
					string iOrgSpadErrString = string.Empty;
					string iOrgWrongSpadErrString = string.Empty;
					string iOrgNormalSpadErrString = string.Empty;
					IGSPRecordList iReSelectRecordList = FMemorySeverCheck.CreateRecordList(string.Format("LX={0}", iReSelect), null);
					IGSPRecordList iOrgReSelectRecordList = FMemorySeverCheck.CreateRecordList(string.Format("LX={0}", iOrgReSelect), null);
					IGSPRecordList iWrongNotSelectRecordList = FMemorySeverCheck.CreateRecordList(string.Format("LX={0}", iWrongNotSelect), null);
					IGSPRecordList iNormalNoSelectRecordList = FMemorySeverCheck.CreateRecordList(string.Format("LX={0}", iNormalNoSelect), null);

					//先把问题记录汇总
					if (iReSelectRecordList.Count > 0) {
						for (int iNSRecord = 0; iNSRecord < iReSelectRecordList.Count; iNSRecord++) {
							if (string.IsNullOrEmpty(SXReplaceString)) {
								SXReplaceString = iReSelectRecordList[iNSRecord].GetAsString("FieldName");
							} else {
								SXReplaceString = SXReplaceString + "," + iReSelectRecordList[iNSRecord].GetAsString("FieldName");
							}
							//记录错误的单元格列号集合保存到这里
							if (string.IsNullOrEmpty(sxFildErrInfoImportWhereCol))
								sxFildErrInfoImportWhereCol = iReSelectRecordList[iNSRecord].GetAsString("ExcelCol");
							else
								sxFildErrInfoImportWhereCol = sxFildErrInfoImportWhereCol + "," + iReSelectRecordList[iNSRecord].GetAsString("ExcelCol");
						}

						if (!string.IsNullOrEmpty(SXReplaceString)) {
							HzdwInSameSXNameString = string.Format("相同【{0}】的分供商已被本上级共用", SXReplaceString);
							pass = false;
							DoSetErrInf(-1, -1,_Record, false, -1, false, false,  iExcelRow, sxFildErrInfoImportWhereCol, HzdwInSameSXNameString);
						}

					}
					// Cases 2 to 4 are grouped by organisation name, so one problem row is written
					// per organisation, listing its rules and columns.
					if (iOrgReSelectRecordList.Count > 0) {
						for (int iOrgReSelectRecord = 0; iOrgReSelectRecord < iOrgReSelectRecordList.Count; iOrgReSelectRecord++) {
							string tOrgString = iOrgReSelectRecordList[iOrgReSelectRecord].GetAsString("OrgName");
							string tSxname = iOrgReSelectRecordList[iOrgReSelectRecord].GetAsString("FieldName");
							string tColStr = iOrgReSelectRecordList[iOrgReSelectRecord].GetAsString("ExcelCol");
							if (iOrgSpadString.ContainsKey(tOrgString)) {
								iOrgSpadString[tOrgString].Append("," + tSxname);
							} else {
								iOrgSpadString.Add(tOrgString, new StringBuilder(tSxname));
							}
							if (iSpadErr.ContainsKey(tOrgString)) {
								iSpadErr[tOrgString].Append("," + tColStr);
							} else {
								iSpadErr.Add(tOrgString, new StringBuilder(tColStr));
							}
						}
						foreach (KeyValuePair<string, StringBuilder> kvp in iOrgSpadString) {
							iOrgSpadErrString = string.Format("相同【{0}】的分供商已在[{1}]存在", kvp.Value.ToString(), kvp.Key);
							pass = false;
							DoSetErrInf(-1, -1, _Record, false, -1, false, false, iExcelRow, iSpadErr[kvp.Key].ToString(), iOrgSpadErrString);
						}
					}
					if (iWrongNotSelectRecordList.Count > 0) {
						for (int iOrgWrongSpadRecord = 0; iOrgWrongSpadRecord < iWrongNotSelectRecordList.Count; iOrgWrongSpadRecord++) {
							string tOrgString = iWrongNotSelectRecordList[iOrgWrongSpadRecord].GetAsString("OrgName");
							string tSxname = iWrongNotSelectRecordList[iOrgWrongSpadRecord].GetAsString("FieldName");
							string tColStr = iWrongNotSelectRecordList[iOrgWrongSpadRecord].GetAsString("ExcelCol");
							if (iOrgWrongSpadString.ContainsKey(tOrgString)) {
								iOrgWrongSpadString[tOrgString].Append("," + tSxname);
							} else {
								iOrgWrongSpadString.Add(tOrgString, new StringBuilder(tSxname));
							}
							if (iOrgWrongSpadErr.ContainsKey(tOrgString)) {
								iOrgWrongSpadErr[tOrgString].Append("," + tColStr);
							} else {
								iOrgWrongSpadErr.Add(tOrgString, new StringBuilder(tColStr));
							}
						}
						foreach (KeyValuePair<string, StringBuilder> kvp in iOrgWrongSpadString) {
							iOrgWrongSpadErrString = string.Format("相同【{0}】的分供商已在[{1}]存在，是否设为本机构分供商？", kvp.Value.ToString(), kvp.Key);
							// The unit ID and BZJGID come from the first scratch row for this
							// organisation and case; they are what ImportResultProcess acts on.
							IGSPRecord findRecordInfo = this.FMemorySeverCheck.Locate("OrgName;LX",
								 new object[] { kvp.Key, iWrongNotSelect });
							if (findRecordInfo != null) {
								pass = false;
								// Marked as needing selection with CLFS 1 and NeedSWBJG, so
								// ImportResultProcess reassigns the unit unless the user changes
								// CLFS.
								DoSetErrInf(findRecordInfo.GetAsInteger("HZDWID"),
									findRecordInfo.GetAsInteger("BZJGID"),
									_Record, true, 1, true, false,
									iExcelRow, iOrgWrongSpadErr[kvp.Key].ToString(), iOrgWrongSpadErrString);
							}
						}
					}
					if (iNormalNoSelectRecordList.Count > 0) {
						for (int iOrgNormalSpadRecord = 0; iOrgNormalSpadRecord < iNormalNoSelectRecordList.Count; iOrgNormalSpadRecord++) {
							string tOrgString = iNormalNoSelectRecordList[iOrgNormalSpadRecord].GetAsString("OrgName");
							string tSxname = iNormalNoSelectRecordList[iOrgNormalSpadRecord].GetAsString("FieldName");
							string tColStr = iNormalNoSelectRecordList[iOrgNormalSpadRecord].GetAsString("ExcelCol");
							if (iOrgNormalSpadString.ContainsKey(tOrgString)) {
								iOrgNormalSpadString[tOrgString].Append("," + tSxname);
							} else {
								iOrgNormalSpadString.Add(tOrgString, new StringBuilder(tSxname));
							}
							if (iOrgNormalSpadErr.ContainsKey(tOrgString)) {
								iOrgNormalSpadErr[tOrgString].Append("," + tColStr);
							} else {
								iOrgNormalSpadErr.Add(tOrgString, new StringBuilder(tColStr));
							}
						}
						foreach (KeyValuePair<string, StringBuilder> kvp in iOrgNormalSpadString) {
							iOrgNormalSpadErrString = string.Format("相同【{0}】的分供商已在[{1}]存在，是否直接使用？", kvp.Value.ToString(), kvp.Key);
							IGSPRecord findRecordInfo = this.FMemorySeverCheck.Locate("OrgName;LX",
								 new object[] { kvp.Key, iNormalNoSelect });
							if (findRecordInfo != null) {
								pass = false;
								// Marked as needing selection with CLFS 1 and NeedZJSY, so
								// ImportResultProcess links the unit to the current organisation.
								DoSetErrInf(findRecordInfo.GetAsInteger("HZDWID"),
								findRecordInfo.GetAsInteger("BZJGID"),
								_Record, true, 1, false, true, 
								iExcelRow, iOrgNormalSpadErr[kvp.Key].ToString(), iOrgNormalSpadErrString);
							}
						}
					}
				} else if (pass) {//没有问题记录
					string RequiredErrString = string.Empty;
                    // FRequiredFields is indexed like FImportFields and FExcelCols; an unmapped
                    // required column is reported as column 0.
                    for (int j = 0; j < FRequiredFields.Count; j++) {
                        if (FRequiredFields[j]) {
                            IGSPField _badField1 = _Record.FindField(FImportFields[j]);
                            if (_badField1.Value == null) { 
								//错误在Excel中的列集合
								if (string.IsNullOrEmpty(tReplaceString))
									tReplaceString = (FExcelCols[j] + 1).ToString();
								else tReplaceString = tReplaceString + "," + (FExcelCols[j] + 1).ToString();

								if (string.IsNullOrEmpty(RequiredErrString)) {
									RequiredErrString = FSystemFields[j];
								} else {
									RequiredErrString = RequiredErrString + "," + FSystemFields[j];
								}
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(RequiredErrString)) {
						RequiredErrImported = string.Format("字段【{0}】为必填字段，不能为空", RequiredErrString);
					}
					for (int iField = 0; iField < FImportFields.Count; iField++) {
						string nullErrInfo = string.Empty;
						// Only these three fields are checked against the attribute dictionary.
						if (FImportFields[iField] == "QYXZ" || FImportFields[iField] == "ZZDJ" || FImportFields[iField] == "PDDJ") {
							nullErrInfo = DoCheckSXZD(_Record, FImportFields[iField], FSystemFields[iField]);
							if (!string.IsNullOrEmpty(nullErrInfo)) {
								if (string.IsNullOrEmpty(sxFildErrInfoImportWhereCol))
									sxFildErrInfoImportWhereCol = (FExcelCols[iField] + 1).ToString();
								else sxFildErrInfoImportWhereCol = sxFildErrInfoImportWhereCol + "," + (FExcelCols[iField] + 1).ToString();
								if (string.IsNullOrEmpty(sxFildErrInfo))
									sxFildErrInfo = nullErrInfo;
								else sxFildErrInfo = sxFildErrInfo + ";" + nullErrInfo;
							}
						}
					}
                    // Picks this record's type-error reason and columns from the rows created in
                    // DoImport.
                    IGSPRecordList _Wcolrecord = FCWXXInfo.CreateRecordList("FieldTypeErro", null);
                    if (_Wcolrecord.Count > 0) {
						for (int iWcol = 0; iWcol < _Wcolrecord.Count; iWcol++) {
							if (_Record.ID == _Wcolrecord[iWcol].GetAsInteger("WJID")) {
								imporFieldCol = _Wcolrecord[iWcol].GetAsString("FieldCol");
								imporWhereInfo = _Wcolrecord[iWcol].GetAsString("CWYY");
							}
						}
					}
                    // Findings are merged in a fixed order: sheet duplicates, dictionary values,
                    // required fields, type errors. Reasons are joined with ';' and columns with
                    // ','.
                    if (!string.IsNullOrEmpty(GxsErrInfo) && !string.IsNullOrEmpty(RepeatFiledCols)) {
						if (string.IsNullOrEmpty(PassErrorString))
							PassErrorString = GxsErrInfo;
						else PassErrorString = PassErrorString + ";" + GxsErrInfo;
						if (string.IsNullOrEmpty(PassFieldCol))
							PassFieldCol = RepeatFiledCols;
						else PassFieldCol = PassFieldCol + "," + RepeatFiledCols;
                    }
                    if (!string.IsNullOrEmpty(sxFildErrInfo) && !string.IsNullOrEmpty(sxFildErrInfoImportWhereCol)) {
						if (string.IsNullOrEmpty(PassErrorString))
							PassErrorString = sxFildErrInfo;
						else PassErrorString = PassErrorString + ";" + sxFildErrInfo;
						if (string.IsNullOrEmpty(PassFieldCol))
							PassFieldCol = sxFildErrInfoImportWhereCol;
						else PassFieldCol = PassFieldCol + "," + sxFildErrInfoImportWhereCol;
                    }
                    if (!string.IsNullOrEmpty(RequiredErrImported) && !string.IsNullOrEmpty(tReplaceString)) {
						if (string.IsNullOrEmpty(PassErrorString))
							PassErrorString = RequiredErrImported;
						else PassErrorString = PassErrorString + ";" + RequiredErrImported;
						if (string.IsNullOrEmpty(PassFieldCol))
							PassFieldCol = tReplaceString;
						else PassFieldCol = PassFieldCol + "," + tReplaceString;
                    }
                    //记录因为导入数据类型转换错误造成的错误信息放在这里
                    if (!string.IsNullOrEmpty(imporWhereInfo) && !string.IsNullOrEmpty(imporFieldCol)) {
						if (string.IsNullOrEmpty(PassErrorString))
							PassErrorString = imporWhereInfo;
						else PassErrorString = PassErrorString + ";" + imporWhereInfo;
						if (string.IsNullOrEmpty(PassFieldCol))
							PassFieldCol = imporFieldCol;
						else PassFieldCol = PassFieldCol + "," + imporFieldCol;
                    }
                    // Writes at most one problem row for this record, with no selection offered.
                    if (!string.IsNullOrEmpty(PassErrorString) || !string.IsNullOrEmpty(PassFieldCol)) {
                        DoSetErrInf(-1, -1, _Record, false, -1, false, false, iExcelRow, PassFieldCol, PassErrorString);
                    }
                }
            }
        }
		/// <summary>
		/// An empty value passes; otherwise the value must match an MC in table ZY_SXZD.
		/// </summary>
		virtual protected string DoCheckSXZD(IGSPRecord AHZDWRecord, string AField, string AFieldName) {
			string ret = string.Empty;
			string value = string.Empty;
			value = AHZDWRecord.FindField(AField).Value == null ? "" : AHZDWRecord.FindField(AField).Value.ToString();
			if (value != "") {
				IGSPRecord dyzdrecord = ((GSPModelProvider)FScrModel).TableByName("ZY_SXZD", "").Locate("MC", value);
				if (dyzdrecord == null) ret = string.Format("【{0}】[{1}]在属性字典里不存在", AFieldName, value);
			}
			return ret;
		}
        /// <summary>
        /// Adds a problem row copying BM, MC, YYZZH and LXR from the record, with CLFS null when -1
        /// is passed. It tags the record for removal and appends the reason to its error-table row.
        /// ExcelStation combines the 1-based row with the column list.
        /// </summary>
        virtual protected void DoSetErrInf(int HZDWID, int HZDWBZJGID, IGSPRecord iHZDWRecord, bool IsNeedSelect, int iCLFS, bool NeedSWBJG, bool NeedZJSY,
                int nExcelRow, string nExcelCol, string ErrorString) {
            IGSPRecord iHzdwErroRecordGSP = FHZDWErroInfo.NewRecord();
            iHzdwErroRecordGSP.SetAsString("BM", iHZDWRecord.GetAsString("BM"));
            iHzdwErroRecordGSP.SetAsString("MC", iHZDWRecord.GetAsString("MC"));
            iHzdwErroRecordGSP.SetAsString("YYZZH", iHZDWRecord.GetAsString("YYZZH"));
            iHzdwErroRecordGSP.SetAsString("LXR", iHZDWRecord.GetAsString("LXR"));
			iHzdwErroRecordGSP.SetAsBoolean("IsNeedSelect", IsNeedSelect);
			if (iCLFS == -1)
				iHzdwErroRecordGSP.SetIsNull("CLFS", true);
			else iHzdwErroRecordGSP.SetAsInteger("CLFS", iCLFS);
			iHzdwErroRecordGSP.SetAsBoolean("NeedSWBJG", NeedSWBJG);
			iHzdwErroRecordGSP.SetAsBoolean("NeedZJSY", NeedZJSY);
			iHzdwErroRecordGSP.SetAsString("ExcelStation", string.Format("第{0}行第{1}列", nExcelRow, nExcelCol));
			iHzdwErroRecordGSP.SetAsString("ErrorString", ErrorString);
			iHzdwErroRecordGSP.SetAsInteger("importRecordID", iHZDWRecord.ID);
            iHzdwErroRecordGSP.SetAsInteger("HZDWID", HZDWID);
            iHzdwErroRecordGSP.SetAsInteger("HZDWBZJGID", HZDWBZJGID);
            FHZDWErroInfo.Append(iHzdwErroRecordGSP);
			MarkRecordError(iHZDWRecord);
			IGSPRecord _CWReocre = FCWXXInfo.Locate("WJID", iHZDWRecord.ID);
			if (_CWReocre != null) {
				string CWYY = _CWReocre.GetAsString("CWYY");
				// The reason is appended with no separator, so an existing reason X and a new
				// reason Y give XY.
				_CWReocre.SetAsString("CWYY", CWYY + ErrorString);
			}

        }

		#region Component Designer generated code
		/// <summary>
		/// Disposes the designer container, then lets the base form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose( );
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Creates the designer container and sets font-based scaling for the form.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
