/*
 * Shows a tree grid of contract category rows from table ZY_HTFL beside a picture panel that
 * displays the watermark image stored on the current row. The image lives in the Watermark text
 * field as a type-name prefix followed by Base64 file bytes. Loading a picture reads and encodes a
 * file, writes the field and redraws the picture; deleting one nulls the field. A field trigger
 * attached after data load redraws on Watermark edits and pushes WatermarkEnabled down to child
 * rows, and it is detached again in OnDetachTriggers. Two radio-button actions switch the picture
 * between zoomed and actual-size display.
 */
using C1.Win.C1Command;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Braletor.GEPS.Business.Modules.HTSY {
	[GEPSTypeRegister("TGEPSHTSYFrame", "合同水印", GEPSType.Order)]
	public class GEPSHTSYFrame : GEPSModuleFrame {

		#region 编写的变量成员
		/// <summary>
		/// Open-dialog filter: only .jpg, .jpeg and .bmp files are offered.
		/// </summary>
		public const string defPicFileFilter = "All(*.jpg;*.jpeg;*.bmp)|*.jpg;*.jpeg;*.bmp";
		/// <summary>
		/// Created once in OnInitialize and kept here so the same delegate instance is passed to
		/// both the attach and detach trigger calls.
		/// </summary>
		private TGSPAfterUpdateFieldHandler FAfterUpdateHTSYFieldHandler;
		#endregion

		#region 控件
		private System.ComponentModel.IContainer components;
		protected internal GEPSGrid ggHTFL;
		protected internal GSPAction acDeletePicture;
		protected internal GSPAction acAdaptiveSize;
		protected internal GSPAction acOriginalSize;
		protected internal GSPDBDataSource dsHTSY;
		protected internal GSPTable tblHTSY;
		protected internal GSPViewProviderItem gspViewProviderItem1;
		protected internal RadioButton rbAdaptiveSize;
		protected internal RadioButton rbOriginalSize;
		protected internal C1CommandControl c1CommandControlAdaptiveSize;
		protected internal C1CommandControl c1CommandControlOriginalSize;
		protected internal GSPAction acLoadPicture;
		protected internal C1Command c1CommandDeletePic;
		protected internal GEPSToolBar tbxPic;
		protected internal Panel pnlSY;
		protected internal PictureBox imgSY;
		protected internal C1CommandLink btnAdaptiveSize;
		protected internal C1CommandLink btnOriginalSize;
		protected internal C1Command c1CommandLoadPic;
		protected internal C1CommandLink btnLoadPic;
		protected internal C1CommandLink btnDeletePic;
		protected internal Panel pnlClient;
		protected internal Panel panelLeft;
		protected internal GEPSSearchControl gepsSearchControlHTFL;
		protected internal DevExpress.XtraEditors.SplitContainerControl sccHTSY;
		#endregion

		#region 编写的属性/方法
		public GEPSHTSYFrame() {
			this.InitializeComponent();
		}

		/// <summary>
		/// The handler must exist before OnAfterLoadData attaches it.
		/// </summary>
		protected override void OnInitialize() {
			base.OnInitialize();
			this.FAfterUpdateHTSYFieldHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateHTSYField);
		}

		/// 装入数据并通知界面刷新的内部虚方法，不能由用户直接调用
		protected override void OnLoadData() {
			base.OnLoadData();
			ggHTFL.Active = true;
		}

		protected void OnAfterUpdateHTSYField(IGSPField AField, bool AIsExprUpdate) {
			//水印启用修改 子合同跟主合同相同
			if (AField == null) {
				return;
			}
			IGSPRecord record = AField.Record;
			// A Watermark edit only redraws the picture and skips the child-row copy below.
			if (string.Equals(AField.FieldName, "Watermark")) {
				if (record != null) {
					this.LoadPic(record.GetAsString("Watermark"));
				} else {
					imgSY.Image = null;
				}
				return;
			}
			// Any other watched field is WatermarkEnabled. Its value on the changed row is copied
			// to every category under it.
			if (record != null) {
				// Rows are chosen by a filter expression built from the changed row's ID; for ID
				// 15 the filter is "IsChildRecord(PID, 15)".
				IGSPRecordList list = record.Table.CreateRecordList(string.Format("IsChildRecord(PID, {0})", record.ID), null);
				if (list == null) {
					return;
				}
				bool watermarkEnalbed = record.GetAsBoolean("WatermarkEnabled");
				for (int i = 0; i < list.Count; i++) {
					list[i].SetAsBoolean("WatermarkEnabled", watermarkEnalbed);
				}
			}

		}

		protected override void OnAfterLoadData() {
			base.OnAfterLoadData();
			// The picture for the first current row is drawn directly, before the trigger is
			// attached.
			if (this.dsHTSY.CurrentRecord != null) {
				LoadPic(dsHTSY.CurrentRecord.GetAsString("Watermark"));
			}
			TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblHTSY, new string[] { "Watermark", "WatermarkEnabled" }, this.FAfterUpdateHTSYFieldHandler, false, true);
			ggHTFL.ExpandAll(1);
		}

		protected override void OnCancel() {
			base.OnCancel();
			if (dsHTSY.CurrentRecord != null) {
				// Cancel restores field values, so the picture is redrawn from the restored
				// Watermark text.
				LoadPic(dsHTSY.GetAsString("Watermark"));
			} else {
				this.imgSY.Image = null;
			}
		}

		/// 释放不需要的触发器的虚方法，该方法将从父窗体注销，不能由用户直接调用
		protected override void OnDetachTriggers() {
			TriggerInstaller.DetachAfterUpdateFieldTrigger(tblHTSY, new string[] { "Watermark","WatermarkEnabled"}, FAfterUpdateHTSYFieldHandler, true);
			base.OnDetachTriggers();
		}

		private void acLoadPicture_Executing(object sender, EventArgs e) {
			string fileName = string.Empty;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = GEPSHTSYFrame.defPicFileFilter;

			if (openFileDialog.ShowDialog() == DialogResult.OK) {
				fileName = openFileDialog.FileName.ToString();
				// An empty result, such as when no row is current, clears the picture in LoadPic.
				string watermark = ConvertFileToBase64(dsHTSY.CurrentRecord, fileName);
				LoadPic(watermark);
			}
		}

		private void LoadPic(string watermark) {
			if (string.IsNullOrEmpty(watermark)) {
				this.imgSY.Image = null;
				return;
			}
			// Drops everything up to and including the first '=', i.e. the prefix written by
			// ConvertFileToBase64; "TJPEGImage;TJPEGImage=/9j/..." becomes "/9j/...". Text that is
			// not valid Base64 makes FromBase64String throw.
			int idx = watermark.IndexOf("=");
			if (idx != -1) {
				watermark = watermark.Substring(idx + 1);
			}
			byte[] bytes = Convert.FromBase64String(watermark);
			// The stream is not disposed here because an Image made by FromStream needs its stream
			// for as long as the image is used.
			MemoryStream ms = new MemoryStream();
			ms.Write(bytes, 0, bytes.Length);
			ms.Position = 0;
			this.imgSY.Image = Image.FromStream(ms, true);
			// Reapplies the chosen size mode to the new image.
			SetImgSize();
		}

		/// <summary>
		/// Maps the file's detected format to a type-name string; any format not listed, and Bmp
		/// itself, yields "TBitmap". Image.FromFile throws if the file is not a readable image.
		/// </summary>
		private string GetRawFormat(string fileName) {
			Image img = Image.FromFile(fileName);
			try {
				if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp)) { return "TBitmap"; }
				if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg)) { return "TJPEGImage"; }
				if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif)) { return "TGIFImage"; }
				if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Icon)) { return "TIcon"; }
				if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png)) { return "TdxPNGImage"; }
				return "TBitmap";
			} finally {
				// Disposing releases the file handle FromFile holds before the file is opened
				// again for reading.
				img.Dispose();
				img = null;
			}
		}

		/// <summary>
		/// Upper size limit for a loaded picture, in megabytes.
		/// </summary>
		private int defMaxImageSize = 2;

		private string ConvertFileToBase64(IGSPRecord record, string fileName) {
			if (record == null || string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName)) {
				return string.Empty;
			}
			string rawFormat = GetRawFormat(fileName);
			// Builds the stored prefix; for a JPEG it is "TJPEGImage;TJPEGImage=", which LoadPic
			// later cuts off at the '='.
			rawFormat = rawFormat + ";" + rawFormat + "=";
			using (FileStream fileStream = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
				// With 2 MB the limit is 2 * 1024 * 1024 = 2097152 bytes; a file of exactly that
				// length is still accepted.
				if (fileStream.Length > defMaxImageSize * 1024 * 1024) {
					throw new Exception(string.Format("图片大小不能大于{0}MB", defMaxImageSize));
				}
				byte[] bytes = new byte[fileStream.Length];
				fileStream.Read(bytes, 0, bytes.Length);
				rawFormat += Convert.ToBase64String(bytes);
				record.SetAsString("Watermark", rawFormat);
				this.LogCommand();
				return rawFormat;
			}
		}

		private void acDeletePicture_Executing(object sender, EventArgs e) {
			if (dsHTSY.CurrentRecord == null) {
				return;
			}
			if (MsgBox.ConfirmDlgYesNo("确实要删除水印图片吗?") == DialogResult.Yes) {
				// Only the field is nulled; the picture is cleared by hand because no reload
				// follows.
				dsHTSY.CurrentRecord.SetIsNull("Watermark", true);
				this.imgSY.Image = null;
				this.LogCommand();
			}
		}

		private void acAdaptiveSize_Executing(object sender, EventArgs e) {
			SetImgSize();
		}

		private void acOriginalSize_Executing(object sender, EventArgs e) {
			SetImgSize();
		}

		/// <summary>
		/// Both size actions call this and the checked radio button decides. Adaptive docks and
		/// zooms the picture to fill the panel, keeping its aspect ratio. Original places it
		/// unscaled at 0,0 at the image's own size, so the auto-scrolling pnlSY shows scroll bars
		/// when it is larger.
		/// </summary>
		private void SetImgSize() {
			if (this.imgSY.Image == null) {
				return;
			}
			if (this.rbAdaptiveSize.Checked) {
				this.imgSY.SizeMode = PictureBoxSizeMode.Zoom;
				this.imgSY.Width = this.imgSY.Image.Width;
				this.imgSY.Height = this.imgSY.Image.Height;
				this.imgSY.Dock = DockStyle.Fill;
			} else {
				this.imgSY.SizeMode = PictureBoxSizeMode.Normal;
				this.imgSY.Dock = DockStyle.None;
				this.imgSY.Top = 0;
				this.imgSY.Left = 0;
				this.imgSY.Width = this.imgSY.Image.Width;
				this.imgSY.Height = this.imgSY.Image.Height;
			}
		}

		/// <summary>
		/// Keeps the picture in step with the data source's current row.
		/// </summary>
		private void dsHTSY_RecordChanged(object sender, global::Braletor.GSP.WinForm.RecordChangeEventArgs e) {
			if (e.Record != null) {
				LoadPic(e.Record.GetAsString("Watermark"));
			} else {
				this.imgSY.Image = null;
			}
		}

		private void acDeletePicture_Updating(object sender, EventArgs e) {
			// Delete is offered only on a current row whose Watermark is not null and only with
			// delete rights.
			acDeletePicture.Enabled = acDeletePicture.EnableState && (dsHTSY.CurrentRecord != null) && (!dsHTSY.GetIsNull("Watermark")) && this.HasDeleteRight();
		}

		private void acLoadPicture_Updating(object sender, EventArgs e) {
			acLoadPicture.Enabled = acLoadPicture.EnableState && this.CanModify() && (this.dsHTSY.CurrentRecord != null);
		}

		/// <summary>
		/// 合同分类gep查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gepsSearchControlHTFL_SearchControlBtnClicked(object sender, Braletor.GEPS.Controls.SearchEventArgs e) {
			string filter = e.Filter;
			bool isValueExit = false;
			// Builds a name (MC) search over the category hierarchy and ORs in rows with a null
			// HTFLPID so top-level rows stay in the view; Rebuild then reloads through the new
			// filter.
			gspViewProviderItem1.Filter = GEPSSearchFunction.SearchWhere(filter, "MC", tblHTSY, "HTFLID", "HTFLPID", out isValueExit) + "or (HTFLPID is Null)";
			Rebuild();
		}
		#endregion

		#region 代码自动生成器编写的方法连接程序“监视器”部分的方法
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a split view: grid over search box on the left, picture panel over a picture
		/// toolbar on the right. The radio buttons sit in the toolbar through command controls,
		/// original size starts checked, and both size actions are enabled only while
		/// dsHTSY.Watermark is not null.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHTSYFrame));
			this.ggHTFL = new GEPSGrid();
			this.dsHTSY = new GSPDBDataSource();
			this.gspViewProviderItem1 = new GSPViewProviderItem();
			this.tblHTSY = new GSPTable();
			this.pnlSY = new Panel();
			this.imgSY = new PictureBox();
			this.tbxPic = new GEPSToolBar();
			this.btnLoadPic = new C1CommandLink();
			this.c1CommandLoadPic = new C1Command();
			this.btnDeletePic = new C1CommandLink();
			this.c1CommandDeletePic = new C1Command();
			this.btnAdaptiveSize = new C1CommandLink();
			this.c1CommandControlAdaptiveSize = new C1CommandControl();
			this.rbAdaptiveSize = new RadioButton();
			this.btnOriginalSize = new C1CommandLink();
			this.c1CommandControlOriginalSize = new C1CommandControl();
			this.rbOriginalSize = new RadioButton();
			this.acLoadPicture = new GSPAction();
			this.acDeletePicture = new GSPAction();
			this.acAdaptiveSize = new GSPAction();
			this.acOriginalSize = new GSPAction();
			this.pnlClient = new Panel();
			this.panelLeft = new Panel();
			this.gepsSearchControlHTFL = new GEPSSearchControl();
			this.sccHTSY = new DevExpress.XtraEditors.SplitContainerControl();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
			this.dkModule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
			this.pnlSY.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgSY)).BeginInit();
			this.tbxPic.SuspendLayout();
			this.pnlClient.SuspendLayout();
			this.panelLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sccHTSY)).BeginInit();
			this.sccHTSY.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbModule
			// 
			this.tbModule.Border.BottomEdge = false;
			this.tbModule.Border.LeftEdge = false;
			this.tbModule.Border.RightEdge = false;
			this.tbModule.Border.TopEdge = false;
			this.tbModule.Border.Width = 0;
			this.tbModule.CommandLinks.AddRange(new C1CommandLink[] {
				this.tbnUndo,
				this.tbnRedo,
				this.tbnSave,
				this.tbnCancel,
				this.tbnRefresh,
				this.tbnFlow,
				this.c1tbxsOrgFlow,
				this.c1tbxiDistribute,
				this.tbnReport,
				this.tbnClose});
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
			this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
			this.c1CommandHolder1.Commands.Add(this.c1commandSave);
			this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
			this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
			this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
			this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
			this.c1CommandHolder1.Commands.Add(this.c1commandReport);
			this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
			this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
			this.c1CommandHolder1.Commands.Add(this.c1commandReject);
			this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
			this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
			this.c1CommandHolder1.Commands.Add(this.c1commandClose);
			this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
			this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
			this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
			this.c1CommandHolder1.Commands.Add(this.c1Distribute);
			this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
			this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
			this.c1CommandHolder1.Commands.Add(this.c1CommandControlOriginalSize);
			this.c1CommandHolder1.Commands.Add(this.c1CommandControlAdaptiveSize);
			this.c1CommandHolder1.Commands.Add(this.c1CommandDeletePic);
			this.c1CommandHolder1.Commands.Add(this.c1CommandLoadPic);
			// 
			// dkModule
			// 
			this.dkModule.Size = new System.Drawing.Size(766, 48);
			// 
			// tbOrgFilter
			// 
			this.tbOrgFilter.Border.BottomEdge = false;
			this.tbOrgFilter.Border.LeftEdge = false;
			this.tbOrgFilter.Border.RightEdge = false;
			this.tbOrgFilter.Border.TopEdge = false;
			this.tbOrgFilter.Border.Width = 0;
			// 
			// c1commandFlowNext
			// 
			this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
			// 
			// c1commandFlowRollBack
			// 
			this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
			// 
			// alModule
			// 
			this.alModule.Actions.Add(this.acLoadPicture);
			this.alModule.Actions.Add(this.acDeletePicture);
			this.alModule.Actions.Add(this.acAdaptiveSize);
			this.alModule.Actions.Add(this.acOriginalSize);
			// 
			// c1commandReport
			// 
			this.alModule.SetAction(this.c1commandReport, this.acReport);
			this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] {
				this.tbnDesign});
			// 
			// c1commandFlowMenu
			// 
			this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
			this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
				this.tbnFlowStart,
				this.tbnFlowProcess,
				this.tbnFlowRollback,
				this.tbnFlowMonitor,
				this.tbnFlowHistory});
			// 
			// c1DistributeFlowMenu
			// 
			this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
			this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
				this.c1CommandLinkDistribute,
				this.c1lCancelDistribute,
				this.c1CommandLinkDistributeHistory});
			// 
			// c1commandReportFlowMenu
			// 
			this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
			this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
				this.c1tbxReportNext,
				this.c1tbxReject,
				this.c1CommandLinkBatchReportNext,
				this.c1CommandLinkBatchReject,
				this.c1tbxSetReportRelation,
				this.c1tbxReportHistory});
			// 
			// ggHTFL
			// 
			this.ggHTFL.AutoClipbrd = true;
			this.ggHTFL.ConfigPath = null;
			this.ggHTFL.DataSource = this.dsHTSY;
			this.ggHTFL.Dock = DockStyle.Fill;
			this.ggHTFL.EnableExpr = null;
			this.ggHTFL.ExtendObject = null;
			this.ggHTFL.GridName = null;
			this.ggHTFL.imageList = null;
			this.ggHTFL.InLoadRowState = false;
			this.ggHTFL.Location = new System.Drawing.Point(0, 0);
			this.ggHTFL.Name = "ggHTFL";
			this.ggHTFL.Owner = this;
			this.ggHTFL.PersistentStyle = PersistentStyle.File;
			this.ggHTFL.PersistentValue = "SYGL.gsf";
			this.ggHTFL.ReadonlyExpr = null;
			this.ggHTFL.Size = new System.Drawing.Size(296, 377);
			this.ggHTFL.TabIndex = 0;
			this.ggHTFL.Text = "gepsGrid1";
			this.ggHTFL.VisibleExpr = null;
			// 
			// dsHTSY
			// 
			this.dsHTSY.Name = "dsHTSY";
			this.dsHTSY.Owner = this;
			this.dsHTSY.ViewProviders.Insert(0, this.gspViewProviderItem1);
			this.dsHTSY.RecordChanged += new RecordChangeEventHandler(this.dsHTSY_RecordChanged);
			// 
			// gspViewProviderItem1
			// 
			this.gspViewProviderItem1.Filter = "";
			this.gspViewProviderItem1.ForeignKeyFieldName = "";
			this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
			this.gspViewProviderItem1.Name = "gspViewProviderItem1";
			this.gspViewProviderItem1.Owner = this.dsHTSY.ViewProviders;
			this.gspViewProviderItem1.ParentKeyFieldName = "";
			this.gspViewProviderItem1.PrimaryKeyFieldName = "";
			this.gspViewProviderItem1.ViewProvider = this.tblHTSY;
			// 
			// tblHTSY
			// 
			this.tblHTSY.Database = this.dbModule;
			this.tblHTSY.Name = "tblHTSY";
			this.tblHTSY.Owner = this;
			this.tblHTSY.TableName = "ZY_HTFL";
			// 
			// pnlSY
			// 
			this.pnlSY.AutoScroll = true;
			this.pnlSY.Controls.Add(this.imgSY);
			this.pnlSY.Dock = DockStyle.Fill;
			this.pnlSY.Location = new System.Drawing.Point(0, 0);
			this.pnlSY.Name = "pnlSY";
			this.pnlSY.Size = new System.Drawing.Size(465, 378);
			this.pnlSY.TabIndex = 2;
			// 
			// imgSY
			// 
			this.imgSY.Dock = DockStyle.Fill;
			this.imgSY.Location = new System.Drawing.Point(0, 0);
			this.imgSY.Name = "imgSY";
			this.imgSY.Size = new System.Drawing.Size(465, 378);
			this.imgSY.TabIndex = 0;
			this.imgSY.TabStop = false;
			// 
			// tbxPic
			// 
			this.tbxPic.AccessibleName = "Tool Bar";
			this.tbxPic.AutoSize = false;
			this.tbxPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxPic.BackgroundImage")));
			this.tbxPic.BackgroundImageLayout = ImageLayout.Stretch;
			this.tbxPic.Border.BottomEdge = false;
			this.tbxPic.Border.LeftEdge = false;
			this.tbxPic.Border.RightEdge = false;
			this.tbxPic.Border.TopEdge = false;
			this.tbxPic.Border.Width = 0;
			this.tbxPic.ButtonAlign = System.Drawing.StringAlignment.Near;
			this.tbxPic.CommandHolder = this.c1CommandHolder1;
			this.tbxPic.CommandLinks.AddRange(new C1CommandLink[] {
				this.btnLoadPic,
				this.btnDeletePic,
				this.btnAdaptiveSize,
				this.btnOriginalSize});
			this.tbxPic.Controls.Add(this.rbAdaptiveSize);
			this.tbxPic.Controls.Add(this.rbOriginalSize);
			this.tbxPic.Dock = DockStyle.Bottom;
			this.tbxPic.Location = new System.Drawing.Point(0, 378);
			this.tbxPic.Margin = new Padding(3, 0, 3, 0);
			this.tbxPic.Movable = false;
			this.tbxPic.Name = "tbxPic";
			this.tbxPic.Size = new System.Drawing.Size(465, 24);
			this.tbxPic.Text = "c1ToolBar1";
			this.tbxPic.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			this.tbxPic.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// btnLoadPic
			// 
			this.btnLoadPic.ButtonLook = ButtonLookFlags.TextAndImage;
			this.btnLoadPic.Command = this.c1CommandLoadPic;
			this.btnLoadPic.OwnerDraw = true;
			// 
			// c1CommandLoadPic
			// 
			this.alModule.SetAction(this.c1CommandLoadPic, this.acLoadPicture);
			this.c1CommandLoadPic.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLoadPic.Image")));
			this.c1CommandLoadPic.Name = "c1CommandLoadPic";
			this.c1CommandLoadPic.Text = "装载图片";
			// 
			// btnDeletePic
			// 
			this.btnDeletePic.ButtonLook = ButtonLookFlags.TextAndImage;
			this.btnDeletePic.Command = this.c1CommandDeletePic;
			this.btnDeletePic.OwnerDraw = true;
			this.btnDeletePic.SortOrder = 1;
			// 
			// c1CommandDeletePic
			// 
			this.alModule.SetAction(this.c1CommandDeletePic, this.acDeletePicture);
			this.c1CommandDeletePic.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeletePic.Image")));
			this.c1CommandDeletePic.Name = "c1CommandDeletePic";
			this.c1CommandDeletePic.Text = "删除图片";
			// 
			// btnAdaptiveSize
			// 
			this.btnAdaptiveSize.ButtonLook = ButtonLookFlags.TextAndImage;
			this.btnAdaptiveSize.Command = this.c1CommandControlAdaptiveSize;
			this.btnAdaptiveSize.OwnerDraw = true;
			this.btnAdaptiveSize.SortOrder = 2;
			// 
			// c1CommandControlAdaptiveSize
			// 
			this.c1CommandControlAdaptiveSize.Control = this.rbAdaptiveSize;
			this.c1CommandControlAdaptiveSize.Name = "c1CommandControlAdaptiveSize";
			// 
			// rbAdaptiveSize
			// 
			this.alModule.SetAction(this.rbAdaptiveSize, this.acAdaptiveSize);
			this.rbAdaptiveSize.AutoSize = true;
			this.rbAdaptiveSize.BackColor = System.Drawing.Color.Transparent;
			this.rbAdaptiveSize.Location = new System.Drawing.Point(167, 4);
			this.rbAdaptiveSize.Name = "rbAdaptiveSize";
			this.rbAdaptiveSize.Size = new System.Drawing.Size(83, 16);
			this.rbAdaptiveSize.TabIndex = 0;
			this.rbAdaptiveSize.Text = "自适应大小";
			this.rbAdaptiveSize.UseVisualStyleBackColor = false;
			// 
			// btnOriginalSize
			// 
			this.btnOriginalSize.ButtonLook = ButtonLookFlags.TextAndImage;
			this.btnOriginalSize.Command = this.c1CommandControlOriginalSize;
			this.btnOriginalSize.OwnerDraw = true;
			this.btnOriginalSize.SortOrder = 3;
			// 
			// c1CommandControlOriginalSize
			// 
			this.c1CommandControlOriginalSize.Control = this.rbOriginalSize;
			this.c1CommandControlOriginalSize.Name = "c1CommandControlOriginalSize";
			// 
			// rbOriginalSize
			// 
			this.alModule.SetAction(this.rbOriginalSize, this.acOriginalSize);
			this.rbOriginalSize.AutoSize = true;
			this.rbOriginalSize.BackColor = System.Drawing.Color.Transparent;
			this.rbOriginalSize.Checked = true;
			this.rbOriginalSize.Location = new System.Drawing.Point(252, 4);
			this.rbOriginalSize.Name = "rbOriginalSize";
			this.rbOriginalSize.Size = new System.Drawing.Size(71, 16);
			this.rbOriginalSize.TabIndex = 1;
			this.rbOriginalSize.TabStop = true;
			this.rbOriginalSize.Text = "原始大小";
			this.rbOriginalSize.UseVisualStyleBackColor = false;
			// 
			// acLoadPicture
			// 
			this.acLoadPicture.EnableExpr = null;
			this.acLoadPicture.Image = ((System.Drawing.Image)(resources.GetObject("acLoadPicture.Image")));
			this.acLoadPicture.ImageIndex = 6;
			this.acLoadPicture.Name = "acLoadPicture";
			this.acLoadPicture.Owner = this;
			this.acLoadPicture.Text = "装载图片";
			this.acLoadPicture.VisibleExpr = null;
			this.acLoadPicture.Executing += new System.EventHandler(this.acLoadPicture_Executing);
			this.acLoadPicture.Updating += new System.EventHandler(this.acLoadPicture_Updating);
			// 
			// acDeletePicture
			// 
			this.acDeletePicture.EnableExpr = null;
			this.acDeletePicture.Image = ((System.Drawing.Image)(resources.GetObject("acDeletePicture.Image")));
			this.acDeletePicture.ImageIndex = 7;
			this.acDeletePicture.Name = "acDeletePicture";
			this.acDeletePicture.Owner = this;
			this.acDeletePicture.Text = "删除图片";
			this.acDeletePicture.VisibleExpr = null;
			this.acDeletePicture.Executing += new System.EventHandler(this.acDeletePicture_Executing);
			this.acDeletePicture.Updating += new System.EventHandler(this.acDeletePicture_Updating);
			// 
			// acAdaptiveSize
			// 
			this.acAdaptiveSize.EnableExpr = "@dsHTSY.Watermark <> Null";
			this.acAdaptiveSize.Name = "acAdaptiveSize";
			this.acAdaptiveSize.Owner = this;
			this.acAdaptiveSize.Text = "自适应大小";
			this.acAdaptiveSize.VisibleExpr = null;
			this.acAdaptiveSize.Executing += new System.EventHandler(this.acAdaptiveSize_Executing);
			// 
			// acOriginalSize
			// 
			this.acOriginalSize.EnableExpr = "@dsHTSY.Watermark <> Null";
			this.acOriginalSize.Name = "acOriginalSize";
			this.acOriginalSize.Owner = this;
			this.acOriginalSize.Text = "原始大小";
			this.acOriginalSize.VisibleExpr = null;
			this.acOriginalSize.Executing += new System.EventHandler(this.acOriginalSize_Executing);
			// 
			// pnlClient
			// 
			this.pnlClient.Controls.Add(this.pnlSY);
			this.pnlClient.Controls.Add(this.tbxPic);
			this.pnlClient.Dock = DockStyle.Fill;
			this.pnlClient.Location = new System.Drawing.Point(0, 0);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(465, 402);
			this.pnlClient.TabIndex = 3;
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.ggHTFL);
			this.panelLeft.Controls.Add(this.gepsSearchControlHTFL);
			this.panelLeft.Dock = DockStyle.Fill;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(296, 402);
			this.panelLeft.TabIndex = 6;
			// 
			// gepsSearchControlHTFL
			// 
			this.gepsSearchControlHTFL.Dock = DockStyle.Bottom;
			this.gepsSearchControlHTFL.Location = new System.Drawing.Point(0, 377);
			this.gepsSearchControlHTFL.Name = "gepsSearchControlHTFL";
			this.gepsSearchControlHTFL.Owner = this;
			this.gepsSearchControlHTFL.Size = new System.Drawing.Size(296, 25);
			this.gepsSearchControlHTFL.TabIndex = 1;
			this.gepsSearchControlHTFL.SearchControlBtnClicked += new ControlSearchHandle(this.gepsSearchControlHTFL_SearchControlBtnClicked);
			// 
			// sccHTSY
			// 
			this.sccHTSY.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
			this.sccHTSY.Dock = DockStyle.Fill;
			this.sccHTSY.Location = new System.Drawing.Point(0, 48);
			this.sccHTSY.Name = "sccHTSY";
			this.sccHTSY.Panel1.Controls.Add(this.panelLeft);
			this.sccHTSY.Panel1.Text = "Panel1";
			this.sccHTSY.Panel2.Controls.Add(this.pnlClient);
			this.sccHTSY.Panel2.Text = "Panel2";
			this.sccHTSY.Size = new System.Drawing.Size(766, 402);
			this.sccHTSY.SplitterPosition = 296;
			this.sccHTSY.TabIndex = 7;
			this.sccHTSY.Text = "splitContainerControl1";
			// 
			// GEPSHTSYFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.sccHTSY);
			this.Name = "GEPSHTSYFrame";
			this.Controls.SetChildIndex(this.dkModule, 0);
			this.Controls.SetChildIndex(this.sccHTSY, 0);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
			this.dkModule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
			this.pnlSY.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgSY)).EndInit();
			this.tbxPic.ResumeLayout(false);
			this.tbxPic.PerformLayout();
			this.pnlClient.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sccHTSY)).EndInit();
			this.sccHTSY.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
