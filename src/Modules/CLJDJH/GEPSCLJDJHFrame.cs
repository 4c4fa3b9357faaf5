/*
 * Client frames for a material plan bill. The bill frame keeps its summary detail tab current: it
 * refreshes after each load, after a save that carried edits or pending commands, and on every tab
 * switch, but only when the selected tab holds the summary frame. The material detail frame opens
 * a browse editor and, when the part-name column is drag-filled, copies the starting row's RWID to
 * the rows dragged over.
 */
using System;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.CLJDJH
{
	[GEPSTypeRegister(GEPSType.ClientFrame, Key = "TGEPSCLJDJHFrame", DisplayName = "材料部件计划 ")]
	public partial class GEPSCLJDJHFrame : GEPSBillFrame
	{
		/// <summary>
		/// Decides whether OnAfterSave refreshes the summary tab; OnBeforeSave recomputes it for
		/// each save.
		/// </summary>
		private bool FNeedRefreshHZData;

		public GEPSCLJDJHFrame()
		{
			InitializeComponent();
		}

		protected override void OnInit()
		{
			base.OnInit();
			this.FNeedRefreshHZData = true;
		}

		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			this.RefreshHZData();
		}

		protected override void OnAfterSave(IGEPSArguments responseArguments)
		{
			base.OnAfterSave(responseArguments);
			if (this.FNeedRefreshHZData)
			{
                this.RefreshHZData();
			}
		}

		protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
		{
			base.OnBeforeSave(AArguments, ref ACanSave);
			// A refresh is needed only when this save carries edited data or pending commands in
			// smModule.
			this.FNeedRefreshHZData = this.HasDataChanged() || this.smModule.HasCommand();
		}

		private void RefreshHZData()
		{
			// The detail frame is looked up by the selected tab's caption, so the summary
			// refreshes only while its own tab is shown, and any other tab's frame is left alone.
			Control billDetailFrame = base.DetailFrameOfPage(pcBillDetail.SelectedTabPage.Text);
			if (billDetailFrame is GEPSCLJDJH_HZDetailFrame)
			{
				((GEPSCLJDJH_HZDetailFrame)billDetailFrame).RefreshData();
			}
		}

        private void pcBillDetail_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			RefreshHZData();
		}
	}

	[GEPSTypeRegister(GEPSType.ClientFrameUI, Key = "TGEPSCLJDJH_CLDetailFrame", DisplayName = "材料部位计划 材料明细")]
	public partial class GEPSCLJDJH_CLDetailFrame : Braletor.GEPS.Business.Modules.CL.GEPSBillCLDetailFrame
	{
		public GEPSCLJDJH_CLDetailFrame()
		{
			InitializeComponent();
		}

		public void acBrowseJDGCLExecute(object Sender, EventArgs e)
		{
			// The using block disposes the editor and finally clears it, so a failing Activate
			// still releases it; a null editor means nothing opens.
			using (GEPSEditor gepsEdt = CreateEditor("edtrCKJDGCL"))
			{
				if (gepsEdt != null)
				{
					try
					{
						gepsEdt.Activate();
					}
					finally
					{
						gepsEdt.Clear();
					}
				}
			}
		}

		public void acBrowseJDGCLUpdate(object Sender, EventArgs e)
		{
			// Browsing needs at least one detail record, so the action is disabled while the view
			// is empty.
			this.acBrowseJDGCL.Enabled = vwBillDetail.RecordCount > 0;
		}
		/// <summary>
		/// 点击单元格自动刷新其他单元格的对应工程量
		/// </summary>
		private void ggBillDetailQueryFillChanged(object sender, Braletor.GSP.WinForm.Grids.GridQueryFillChangedArgs e)
		{
			// Drag-fills are ignored while the grid is not active.
			if (!ggBillDetail.Actived)
				return;
			// 保证只有在部位名称一列中拖动时才自动刷新
			if (string.Compare("BWMC", ggBillDetail.GetFieldSetting(e.SrcRect.Left, e.SrcRect.Top).EditFieldName, true) == 0)
			{
				// 取材料明细中拖动开始时点击的单格中，部位名称对应引用的计算工程量的rwid值
				IGSPField field = ggBillDetail.GridHandler.GetField(e.SrcRect.Left, e.SrcRect.Top);
				if (field != null)
				{
					IGSPRecord srcRecord = field.Record;
					// The source RWID is spread to each dragged row. For example, dragging down
					// from SrcRect.Top 2 to DstRect.Bottom 5 sets rows 3, 4 and 5, and dragging up
					// from SrcRect.Bottom 5 to DstRect.Top 2 sets rows 4, 3 and 2; the source row
					// itself is skipped.
					if (!srcRecord.GetIsNull("RWID"))
					{
						// 从拖动开始的单元格向下拖动时，向下循环更改后面的rwid值
						if (e.SrcRect.Top < e.DstRect.Bottom)
						{
							// 循环取到后面选中的单元格中，设置相同的rwid值
							for (int row = e.SrcRect.Top + 1; row <= e.DstRect.Bottom; row++)
							{
								// Rows are read in the drag's starting column, and rows with no
								// field there are skipped.
								field = ggBillDetail.GridHandler.GetField(e.SrcRect.Left, row);
								if (field != null)
								{
									IGSPRecord record = field.Record;
									record.SetAsInteger("RWID", srcRecord.GetAsInteger("RWID"));
								}
							}
						}
						else
						{// 从拖动开始的单元格向上拖动时，向上循环更改后面的rwid值
							for (int row = e.SrcRect.Bottom - 1; row >= e.DstRect.Top; row--)
							{
								field = ggBillDetail.GridHandler.GetField(e.SrcRect.Left, row);
								if (field != null)
								{
									IGSPRecord record = field.Record;
									record.SetAsInteger("RWID", srcRecord.GetAsInteger("RWID"));
								}
							}
						}
					}
					else
					{
						// A null source RWID clears RWID on the same rows instead, so filled rows
						// don't keep an older reference.
						if (e.SrcRect.Top < e.DstRect.Bottom)
						{
							for (int row = e.SrcRect.Top + 1; row <= e.DstRect.Bottom; row++)
							{
								field = ggBillDetail.GridHandler.GetField(e.SrcRect.Left, row);
								if (field != null)
								{
									IGSPRecord record = field.Record;
									record.SetIsNull("RWID", true);
								}
							}
						}
						else
						{
							for (int row = e.SrcRect.Bottom - 1; row >= e.DstRect.Top; row--)
							{
								field = ggBillDetail.GridHandler.GetField(e.SrcRect.Left, row);
								if (field != null)
								{
									IGSPRecord record = field.Record;
									record.SetIsNull("RWID", true);
								}
							}
						}
					}
				}
			}
		}
	}
}
