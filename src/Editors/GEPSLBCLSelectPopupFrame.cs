/*
 * Provides a popup for picking materials, offering a tree of material kinds from the CL_CLLBZD
 * table beside a free-text query page. Config loading fills the stored code, kind id, kind type
 * and update-field list, which may override the values given to the constructor. OnInit then picks
 * the starting tab and seeds the basic filter record. OnMergeRemoteData filters the remote data
 * and refills the kind table, and OnAfterLoadData moves to the stored kind and expands the tree.
 * Kind row changes and tab switches push the CLLBLX, CLLBID and IsQueryPage filter parameters into
 * smModule.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using DevExpress.XtraEditors;
using Braletor.Common.Xml;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Editors
{
	#region Factory

	/// <summary>
	/// 材料选择二级框
	/// </summary>
	[GEPSTypeRegister(GEPSType.Module, Key = "TGEPSLBCLSelectPopupFrame", DisplayName = "带类别的材料选择二级窗体")]
	public class GEPSLBCLSelectPopupFrame : GEPSSelectWithKindPopupFrame
	{
		protected const string resEditCLZD = "编辑材料字典";
		protected const string resConfirmQuery = "查询条件为空，是否继续？";

		private System.ComponentModel.IContainer components;
		protected C1.Win.C1Command.C1CommandDock c1CommandDockDetail;
		protected GEPSToolBar c1ToolBarDetail;
		protected C1.Win.C1Command.C1Command c1CommandExpandAll2;
		protected C1.Win.C1Command.C1Command c1CommandSpare;
		protected C1.Win.C1Command.C1CommandLink c1CommandLinkExpandAll;
		protected C1.Win.C1Command.C1CommandLink c1CommandLinkCollapseAll;
		protected GSPGridExpandAction acExpandAll;
		protected C1.Win.C1Command.C1Command c1CommandCollapse;
		protected GSPGridCollapseAction acCollapseAll;
		private GSPDBParam gspdbParam5;
		private GSPDBParam gspdbParam6;
		private GSPDBParam gspdbParam7;
		private GSPDBParam gspdbParam8;
		/// <summary>
		/// Kind id used as a filter value; it is applied only when greater than zero, and the
		/// remote merge also skips -1.
		/// </summary>
		private int _cllbid;
		/// <summary>
		/// Kind type used as a filter value; the remote merge and OnInit apply it only when it is
		/// non-zero.
		/// </summary>
		private int _cllblx;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Binds the four query parameters to the CLBM, CLMC, GGXH and GLJB fields of
		/// FilterFrame.dsFilter, ties both expand/collapse actions to ggKind, and hooks the
		/// tab-change handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSLBJXSelectPopupFrame));
			this.gspdbParam5 = new GSP.WinForm.GSPDBParam(this.components);
			this.gspdbParam6 = new GSP.WinForm.GSPDBParam(this.components);
			this.gspdbParam7 = new GSP.WinForm.GSPDBParam(this.components);
			this.gspdbParam8 = new GSP.WinForm.GSPDBParam(this.components);
			this.acExpandAll = new GSP.WinForm.Actions.GSPGridExpandAction();
			this.acCollapseAll = new GSP.WinForm.Actions.GSPGridCollapseAction();
			this.c1CommandDockDetail = new C1.Win.C1Command.C1CommandDock();
			this.c1ToolBarDetail = new Braletor.GEPS.Controls.GEPSToolBar();
			this.c1CommandExpandAll2 = new C1.Win.C1Command.C1Command();
			this.c1CommandCollapse = new C1.Win.C1Command.C1Command();
			this.c1CommandLinkExpandAll = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkCollapseAll = new C1.Win.C1Command.C1CommandLink();
			this.tsKind.SuspendLayout();
			this.pnlKind.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcQuery)).BeginInit();
			this.pcQuery.SuspendLayout();
			this.tsQuery.SuspendLayout();
			this.pnlQuery.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
			this.spStrech.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDockDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// tblKind
			// 
			this.tblKind.TableName = "CL_CLLBZD";
			// 
			// gtbKind
			// 
			this.gtbKind.Border.BottomEdge = false;
			this.gtbKind.Border.LeftEdge = false;
			this.gtbKind.Border.RightEdge = false;
			this.gtbKind.Border.TopEdge = false;
			this.gtbKind.Border.Width = 0;
			// 
			// c1CommandHolder1
			// 
			this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll2);
			this.c1CommandHolder1.Commands.Add(this.c1CommandCollapse);
			// 
			// alModule
			// 
			this.alModule.SetAction(this.btnCancel, this.acCancel);
			this.alModule.SetAction(this.btnOk, this.acOK);
			// 
			// pcQuery
			// 
			this.pcQuery.AppearancePage.Header.BackColor = System.Drawing.Color.White;
			this.pcQuery.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(209, 217, 221);
			this.pcQuery.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
			this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
			this.pcQuery.AppearancePage.Header.Options.UseForeColor = true;
			this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
			this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(236, 233, 216);
			this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
			this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
			this.pcQuery.SelectedTabPage = this.tsKind;
			// 
			// tsQuery
			// 
			this.tsQuery.Size = new System.Drawing.Size(236, 479);
			// 
			// pnlQuery
			// 
			this.pnlQuery.Size = new System.Drawing.Size(236, 441);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(0, 441);
			// 
			// btnFilter
			// 
			this.alModule.SetAction(this.btnFilter, this.acFilter);
			// 
			// FilterFrame
			// 
			this.FilterFrame.Size = new System.Drawing.Size(236, 441);
			// 
			// gspdbParam5
			// 
			this.gspdbParam5.Code = "CLBM";
			this.gspdbParam5.GEPDataType = Braletor.GSP.Core.GEPDataType.DotNet_String;
			this.gspdbParam5.Name = "gspdbParam5";
			this.gspdbParam5.Owner = this;
			this.gspdbParam5.Value = "@FilterFrame.dsFilter.CLBM";
			// 
			// gspdbParam6
			// 
			this.gspdbParam6.Code = "CLMC";
			this.gspdbParam6.GEPDataType = Braletor.GSP.Core.GEPDataType.DotNet_String;
			this.gspdbParam6.Name = "gspdbParam6";
			this.gspdbParam6.Owner = this;
			this.gspdbParam6.Value = "@FilterFrame.dsFilter.CLMC";
			// 
			// gspdbParam7
			// 
			this.gspdbParam7.Code = "GGXH";
			this.gspdbParam7.GEPDataType = Braletor.GSP.Core.GEPDataType.DotNet_String;
			this.gspdbParam7.Name = "gspdbParam7";
			this.gspdbParam7.Owner = this;
			this.gspdbParam7.Value = "@FilterFrame.dsFilter.GGXH";
			// 
			// gspdbParam8
			// 
			this.gspdbParam8.Code = "GLJB";
			this.gspdbParam8.GEPDataType = Braletor.GSP.Core.GEPDataType.DotNet_String;
			this.gspdbParam8.Name = "gspdbParam8";
			this.gspdbParam8.Owner = this;
			this.gspdbParam8.Value = "@FilterFrame.dsFilter.GLJB";
			// 
			// acExpandAll
			// 
			this.acExpandAll.EnableExpr = null;
			this.acExpandAll.ExpandType = Braletor.GSP.WinForm.Actions.GSPExpandType.All;
			this.acExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("acExpandAll.Image")));
			this.acExpandAll.Grid = this.ggKind;
			this.acExpandAll.ImageIndex = 31;
			this.acExpandAll.Name = "acExpandAll";
			this.acExpandAll.Owner = this;
			this.acExpandAll.Text = "全部展开";
			this.acExpandAll.ToolTipText = "全部展开";
			this.acExpandAll.VisibleExpr = null;
			// 
			// acCollapseAll
			// 
			this.acCollapseAll.CollapseType = Braletor.GSP.WinForm.Actions.GSPCollapseType.All;
			this.acCollapseAll.EnableExpr = null;
			this.acCollapseAll.Grid = this.ggKind;
			this.acCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("acCollapseAll.Image")));
			this.acCollapseAll.ImageIndex = 30;
			this.acCollapseAll.Name = "acCollapseAll";
			this.acCollapseAll.Owner = this;
			this.acCollapseAll.Text = "全部折叠";
			this.acCollapseAll.ToolTipText = "全部折叠";
			this.acCollapseAll.VisibleExpr = null;
			// 
			// alModule
			// 
			this.alModule.Actions.Add(this.acExpandAll);
			this.alModule.Actions.Add(this.acCollapseAll);
			// 
			// c1CommandDockDetail
			// 
			this.c1CommandDockDetail.Controls.Add(this.c1ToolBarDetail);
			this.c1CommandDockDetail.Id = 1;
			this.c1CommandDockDetail.Location = new System.Drawing.Point(0, 0);
			this.c1CommandDockDetail.Name = "c1CommandDockDetail";
			this.c1CommandDockDetail.Size = new System.Drawing.Size(200, 0);
			// 
			// c1ToolBarDetail
			// 
			this.c1ToolBarDetail.AccessibleName = "Tool Bar";
			this.c1ToolBarDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExpandAll,
            this.c1CommandLinkCollapseAll});
			this.c1ToolBarDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.c1ToolBarDetail.ButtonAlign = System.Drawing.StringAlignment.Near;
			this.c1ToolBarDetail.CommandHolder = this.c1CommandHolder1;
			this.c1ToolBarDetail.Location = new System.Drawing.Point(0, 0);
			this.c1ToolBarDetail.Margin = new System.Windows.Forms.Padding(0);
			this.c1ToolBarDetail.Movable = false;
			this.c1ToolBarDetail.Name = "c1ToolBarDetail";
			this.c1ToolBarDetail.Size = new System.Drawing.Size(0, 0);
			this.c1ToolBarDetail.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			this.c1ToolBarDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			// 
			// c1CommandExpandAll2
			// 
			this.c1CommandExpandAll2.Name = "c1CommandExpandAll";
			this.alModule.SetAction(this.c1CommandExpandAll2, this.acExpandAll);
			this.c1CommandExpandAll2.Text = "全部展开";
			// 
			// c1CommandCollapse
			// 
			this.c1CommandCollapse.Name = "c1CommandCollapse";
			this.alModule.SetAction(this.c1CommandCollapse, this.acCollapseAll);
			this.c1CommandCollapse.Text = "全部折叠";
			// 
			// c1CommandLinkExpandAll
			// 
			this.c1CommandLinkExpandAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLinkExpandAll.Command = this.c1CommandExpandAll2;
			// 
			// c1CommandLinkCollapseAll
			// 
			this.c1CommandLinkCollapseAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
			this.c1CommandLinkCollapseAll.Command = this.c1CommandCollapse;
			this.c1CommandLinkCollapseAll.SortOrder = 1;
			// 
			// tsKind
			// 
			this.tsKind.TabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControl_SelectedPageChanged);
			// 
			// GEPSLBCLSelectPopupFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSLBCLSelectPopupFrame";
			this.tsKind.ResumeLayout(false);
			this.pnlKind.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.pnlFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcQuery)).EndInit();
			this.pcQuery.ResumeLayout(false);
			this.tsQuery.ResumeLayout(false);
			this.pnlQuery.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
			this.spStrech.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDockDetail)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A non-empty value makes OnInit open the query page instead of the kind tree.
		/// </summary>
		private string _clbm = string.Empty;
		/// <summary>
		/// Comma-free meaning unknown here; it is passed as-is to GEPSClientUtils.UpdateRecord
		/// together with the bill record and BasicFilterRecord.
		/// </summary>
		private string _updateFields = string.Empty;

		public GEPSLBCLSelectPopupFrame()
			: base()
		{
			_clbm = string.Empty;
			_updateFields = string.Empty;

			InitializeComponent();
			this.alModule.ImageList = GEPSIconsFrame.Instance.ImageList;
			// The four query parameters are registered only when this collection exists; otherwise
			// the filter fields never reach the query.
			if (this.smModule.Parameters != null)
			{
				this.smModule.Parameters.Add(this.gspdbParam5);
				this.smModule.Parameters.Add(this.gspdbParam6);
				this.smModule.Parameters.Add(this.gspdbParam7);
				this.smModule.Parameters.Add(this.gspdbParam8);
			}
		}

		/// <summary>
		/// owner and editor are accepted but not stored; only the code, kind id and kind type are
		/// kept.
		/// </summary>
		public GEPSLBCLSelectPopupFrame(IGSPComponent owner, GEPSEditor editor, string clbm, int cllbid, int cllblx)
			: this()
		{
			_clbm = clbm;
			_cllbid = cllbid;
			_cllblx = cllblx;
		}

		#endregion

		#region Event Handle
		private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Returning to the kind tab replays the record-changed handler so the filters follow
			// the current kind row; any other tab re-applies the stored ids instead.
			if (this.pcQuery.SelectedTabPage == this.tsKind)
			{
				dsKind_RecordChanged(null, null);
				return;
			}
			GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBLX", _cllblx.ToString(),
											GSP.Core.GEPDataType.DotNet_Int32, true);
			GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBID", _cllbid.ToString(),
											GSP.Core.GEPDataType.DotNet_Int32, true);
		}

		#endregion

		#region 公共属性

		public string CLBM
		{
			get 
			{ 
				return _clbm; 
			}
			set 
			{
				_clbm = value;
			}
		}

		public int CLLBID
		{
			get
			{
				return _cllbid;
			}
			set
			{
				_cllbid = value;
			}
		}

		public int CLLBLX
		{
			get
			{
				return _cllblx;
			}
			set
			{
				_cllblx = value;
			}
		}

		#endregion

		#region 业务属性
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		protected IGSPRecord BillRecord
		{
			get
			{
				// Yields null when the module is not a bill module, which makes OnInit skip the
				// field update.
				IGEPSBillModule billModule = this.Module as IGEPSBillModule;
				if (billModule != null)
					return billModule.CurrentBill.DataRecord;
				else
					return null;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		protected override string KindFilter
		{
			get
			{
				// Matches materials in the selected kind or in any CL_CLLBZD kind whose parent is
				// the selected one.
				return "(CLLBID = @dsKind.CLLBID) or (CLLBID in CL_CLLBZD.CLLBID[IsChildRecord(CLLBPID, @dsKind.CLLBID)])";
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		protected override bool NeedPageNavFrame
		{
			get
			{
				return true;
			}
		}

		protected override void acFilter_Executing(object sender, EventArgs e)
		{
			// Commits any pending edit in the filter grid before the base filter reads its values.
			this.FilterFrame.EndEdit();
			if (this.pcQuery.SelectedTabPage == this.tsQuery)
			{
				GEPSDBUtils.AddBooleanFilterParameter(this.smModule, "IsQueryPage", true, true);
			}
			base.acFilter_Executing(sender, e);
			
			
		}

		protected override void dsKind_RecordChanged(object sender, RecordChangeEventArgs e)
		{
			if (this.dsKind.CurrentRecord == null)
				return;

			// Values are read before the base call, which may move or change the current record
			// state.
			int cllbId = this.dsKind.CurrentRecord.ID;
			int cllblx = 0;
			IGSPField field = this.dsKind.CurrentRecord.FindField("LX");
			if (field != null)
				cllblx = field.AsInteger;

			base.dsKind_RecordChanged(sender, e);

			GEPSDBUtils.AddBooleanFilterParameter(this.smModule, "IsQueryPage", false, true);
			// A type or id of zero or less adds no parameter here, so whatever value was set
			// earlier is left as it was.
			if (cllblx > 0)
				GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBLX", cllblx.ToString(),
										GSP.Core.GEPDataType.DotNet_Int32, true);
			if (cllbId > 0)
				GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBID", cllbId.ToString(),
										GSP.Core.GEPDataType.DotNet_Int32, true);
			// Rebuilds the query only after every parameter has been set, so it runs once with all
			// of them.
			this.smModule.Rebuild();
		}

		// 多个条件字段是否都为空
		private bool QueryConditionIsNull()
		{
			for (int rowIndex = 0; rowIndex < this.FilterFrame.FilterRecordGrid.RowCount; rowIndex ++)
			{
				// Column 1 of each filter row holds the bound field name.
				string editFieldName = this.FilterFrame.FilterRecordGrid.GetFieldSetting(1, rowIndex).EditFieldName;
				if (!string.IsNullOrEmpty(editFieldName))
				{
					// Strips one leading marker, e.g. "@CLBM" becomes "CLBM". The method returns
					// false at the first non-null field and true when every field is null or there
					// are no rows.
					if (editFieldName[0] == '@' || editFieldName[0] == '&' || editFieldName[0] == '#')
						editFieldName = editFieldName.Substring(1).Trim();
					if (!this.FilterFrame.FilterDataSource.GetIsNull(editFieldName))
						return false;
				}
			}
			return true;
		}

		#endregion 

		#region 创建实现
		/// <summary>
		/// 重载此方法根据编辑类型的不同选择不同的详细框实现
		/// </summary>
		protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
		{
			// A configured ClassName picks the detail frame; without that node the multi-select
			// frame is used.
			IXMLNode selectDetailFrameNode = GetConfigNode("SelectDetailFrame", false);
			if (selectDetailFrameNode != null)
			{
				string className = XMLUtils.GetNodeAttrValue(selectDetailFrameNode, "ClassName", false, "", true, "");
				return GetSelectDetailFrame(className);
			}
			return new GEPSMultiSelectDetailFrame();
		}

		/// <summary>
		/// 数据加载完成后定位类别并展开类别树
		/// </summary>
		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			// Runs after the base load so tblKind is filled before the search by CLLBID.
			if (CLLBID > 0)//有类别Id时定位到此类别
			{
				this.dsKind.CurrentRecord = this.tblKind.Locate("CLLBID", CLLBID);
			}
			this.ggKind.ExpandAll(1);
		}

		#endregion

		/// <summary>
		/// 初始化编辑框数据
		/// </summary>
		protected override void OnInit()
		{
			if (!string.IsNullOrEmpty(CLBM))//材料编码不为空时切换到查询页
			{
				this.pcQuery.SelectedTabPage = tsQuery;
			}
			else
			{
				this.pcQuery.SelectedTabPage = tsKind;
			}
			// Copies the listed fields from the current bill into the basic filter before
			// base.OnInit uses it.
			if (!string.IsNullOrEmpty(_updateFields) && BillRecord != null)
			{
				GEPSClientUtils.UpdateRecord(BillRecord, this.BasicFilterRecord, _updateFields);
			}
			base.OnInit();
			// CLBM is always written, even when empty. The id and type are written only when the
			// filter record has those fields.
			this.BasicFilterRecord.SetAsString("CLBM", _clbm);
			if (_cllbid > 0 && this.BasicFilterRecord.FindField("CLLBID") != null)
				this.BasicFilterRecord.SetAsInteger("CLLBID", _cllbid);
			if (_cllblx != 0 && this.BasicFilterRecord.FindField("CLLBLX") != null)
				this.BasicFilterRecord.SetAsInteger("CLLBLX", _cllblx);
		}

		// 初始化创建完成
		/// <summary>
		/// 初始化创建完成
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			this.Caption = "选择字典材料";
			this.tsKind.Text = "材料类别";
			this.ggKind.ConfigPath = "Editor.LBCL";
			this.ggKind.PersistentValue = "CLLB.GSF";
			this.smRemoteData.PersistentValue = "EDITOR.LBCL.REMOTEDATA";
		}

		// 配置加载完成
		/// <summary>
		/// 配置加载完成
		/// </summary>
		protected override void OnLoadConfig()
		{
			base.OnLoadConfig();
			// The current value is passed as the fallback, so a missing key keeps the
			// constructor's value.
			_clbm = GetConfigStrVal("CLBM", _clbm);
			_cllbid = GetConfigIntVal("CLLBID", _cllbid);
			_cllblx = GetConfigIntVal("CLLBLX", _cllblx);
			_updateFields = GetConfigStrVal("UpdateFields", "");
		}

		protected override void OnMergeRemoteData()
		{
			base.OnMergeRemoteData();
			if (_cllblx != 0)
				GEPSDBUtils.AddFilterParameter(this.smRemoteData, "CLLBLX", _cllblx.ToString(), GSP.Core.GEPDataType.DotNet_Int32, true);
			// Both -1 and 0 mean no kind is selected, so no CLLBID filter is added.
			if (_cllbid != -1 && _cllbid != 0)
				GEPSDBUtils.AddFilterParameter(this.smRemoteData, "CLLBID", _cllbid.ToString(), GSP.Core.GEPDataType.DotNet_Int32, true);
			// The remote data must be active before its CL_CLLBZD table is copied. Clearing first
			// stops a repeat merge from appending duplicate kinds.
			this.smRemoteData.Active();
			this.tblKind.Active();
			this.tblKind.Clear();
			this.tblKind.TableIntf.AppendFrom(this.smRemoteData.TableByName("CL_CLLBZD", ""));
		}
	}
}
