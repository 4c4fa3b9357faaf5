/*
 * Provides a popup frame for picking one record from the JD_RW table, with a toolbar that adds a
 * task-status filter combo box, a name text box and a locate action. Choosing a status builds a
 * filter expression that the detail frame's data view applies. The locate action scans the MC
 * column for the typed text and keeps the last hit in _prevLocatedRecord, so each press moves to
 * the next match and wraps back to the top. OnInitialize sets the table name and selects the
 * all-tasks status, and after data loads the grid is activated and expanded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using C1.Win.C1Command;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Editors
{	
    [GEPSTypeRegister(GEPSType.fetSingleSelect, Key = "TGEPSSGBWSingleSelectPopupFrame", DisplayName = "单选施工部位弹出窗体")]
    public class GEPSSGBWSingleSelectPopupFrame : GEPSSelectPopupFrame
    {
        /// <summary>
        /// These texts are both the combo box items and the keys FilterByTime compares against, so
        /// each status is defined by one constant.
        /// </summary>
        private const string resRW_All = "所有任务";
        private const string resRW_NotStarted = "未开始的任务";
        private const string resRW_Running = "进行中的任务";
        private const string resRW_Completed = "已完成的任务";
        private const string resRW_Ahead = "提前开始的任务";
        private const string resRW_Delayed = "推迟开始的任务";

        /// <summary>
        /// Last record found by locate; null means nothing has been found yet, and later searches
        /// start from and skip this record.
        /// </summary>
        private IGSPRecord _prevLocatedRecord = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        protected C1.Win.C1Command.C1CommandDock c1CommandDockFilter;
        protected GEPSToolBar c1ToolBarFilter;
        protected C1.Win.C1Command.C1CommandHolder c1CommandHolderFilter;
        protected C1.Win.C1Command.C1CommandControl c1CommandControlRWLX;
        protected ComboBox tbxcombiFilter;
        protected C1.Win.C1Command.C1CommandControl c1CommandControlRWMC;
        protected TextBox edtLocate;
        protected C1Command c1CommandLocate;
        protected C1.Win.C1Command.C1CommandLink c1CLRWLX;
        protected C1.Win.C1Command.C1CommandLink c1CLRWMC;
        protected C1.Win.C1Command.C1CommandLink c1CommandLinkLocate;
        /// <summary>
        /// The five parameters take their values from expressions that point at date fields of the
        /// FilterFrame's dsFilter.
        /// </summary>
        private Braletor.GSP.WinForm.GSPDBParam gspdbParam1;
        private Braletor.GSP.WinForm.GSPDBParam gspdbParam2;
        private Braletor.GSP.WinForm.GSPDBParam gspdbParam3;
        private Braletor.GSP.WinForm.GSPDBParam gspdbParam4;
        private Braletor.GSP.WinForm.GSPDBParam gspdbParam5;
        protected Braletor.GSP.WinForm.Actions.GSPAction acLocate;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gspdbParam1 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.gspdbParam2 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.gspdbParam3 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.gspdbParam4 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.gspdbParam5 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.acLocate = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandDockFilter = new C1.Win.C1Command.C1CommandDock();
            this.c1ToolBarFilter = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandHolderFilter = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandControlRWLX = new C1.Win.C1Command.C1CommandControl();
            this.tbxcombiFilter = new System.Windows.Forms.ComboBox();
            this.c1CommandControlRWMC = new C1.Win.C1Command.C1CommandControl();
            this.edtLocate = new System.Windows.Forms.TextBox();
            this.c1CommandLocate = new C1.Win.C1Command.C1Command();
            this.c1CLRWLX = new C1.Win.C1Command.C1CommandLink();
            this.c1CLRWMC = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkLocate = new C1.Win.C1Command.C1CommandLink();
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
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockFilter)).BeginInit();
            this.c1CommandDockFilter.SuspendLayout();
            this.c1ToolBarFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            // 
            // btnOk
            // 
            this.alModule.SetAction(this.btnOk, this.acOK);
            // 
            // gspdbParam1
            // 
            this.gspdbParam1.Code = "DateType";
            this.gspdbParam1.GEPDataType = Braletor.GSP.Core.GEPDataType.dtInteger;
            this.gspdbParam1.Name = "gspdbParam1";
            this.gspdbParam1.Owner = this;
            this.gspdbParam1.Value = "@FilterFrame.dsFilter.DateType";
            // 
            // gspdbParam2
            // 
            this.gspdbParam2.Code = "StartFromDate";
            this.gspdbParam2.GEPDataType = Braletor.GSP.Core.GEPDataType.dtDateTime;
            this.gspdbParam2.Name = "gspdbParam2";
            this.gspdbParam2.Owner = this;
            this.gspdbParam2.Value = "@FilterFrame.dsFilter.StartFromDate";
            // 
            // gspdbParam3
            // 
            this.gspdbParam3.Code = "StartToDate";
            this.gspdbParam3.GEPDataType = Braletor.GSP.Core.GEPDataType.dtDateTime;
            this.gspdbParam3.Name = "gspdbParam3";
            this.gspdbParam3.Owner = this;
            this.gspdbParam3.Value = "@FilterFrame.dsFilter.StartToDate";
            // 
            // gspdbParam4
            // 
            this.gspdbParam4.Code = "EndFromDate";
            this.gspdbParam4.GEPDataType = Braletor.GSP.Core.GEPDataType.dtDateTime;
            this.gspdbParam4.Name = "gspdbParam4";
            this.gspdbParam4.Owner = this;
            this.gspdbParam4.Value = "@FilterFrame.dsFilter.EndFromDate";
            // 
            // gspdbParam5
            // 
            this.gspdbParam5.Code = "EndToDate";
            this.gspdbParam5.GEPDataType = Braletor.GSP.Core.GEPDataType.dtDateTime;
            this.gspdbParam5.Name = "gspdbParam5";
            this.gspdbParam5.Owner = this;
            this.gspdbParam5.Value = "@FilterFrame.dsFilter.EndToDate";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(240, 474);
            // 
            // pcQuery
            // 
            this.pcQuery.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcQuery.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(209, 217, 221);
            this.pcQuery.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.Header.Options.UseForeColor = true;
            this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(236,233,216);
            this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(236,233,216);
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcQuery.SelectedTabPage = this.tsQuery;
            this.pcQuery.Size = new System.Drawing.Size(240, 474);
            // 
            // tsQuery
            // 
            this.tsQuery.Size = new System.Drawing.Size(236, 470);
            // 
            // pnlQuery
            // 
            this.pnlQuery.Size = new System.Drawing.Size(236, 432);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 432);
            // 
            // btnFilter
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            // 
            // pnlSelectDetailFrame
            // 
            this.pnlSelectDetailFrame.Size = new System.Drawing.Size(555, 474);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(0, 32);
            this.spStrech.Size = new System.Drawing.Size(800, 474);
            // 
            // FilterFrame
            // 
            this.FilterFrame.Size = new System.Drawing.Size(236, 432);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acLocate);
            // 
            // acLocate
            // 
            this.acLocate.EnableExpr = null;
            this.acLocate.ImageIndex = 16;
            this.acLocate.Name = "acLocate";
            this.acLocate.Owner = this;
            this.acLocate.Text = "定位";
            this.acLocate.VisibleExpr = null;
            this.acLocate.Executing += new System.EventHandler(this.acLocate_Executing);
            // 
            // c1CommandDockFilter
            // 
            this.c1CommandDockFilter.Controls.Add(this.c1ToolBarFilter);
            this.c1CommandDockFilter.Id = 1;
            this.c1CommandDockFilter.Location = new System.Drawing.Point(0, 0);
            this.c1CommandDockFilter.Name = "c1CommandDockFilter";
            this.c1CommandDockFilter.Size = new System.Drawing.Size(800, 32);
            // 
            // c1ToolBarFilter
            // 
            this.c1ToolBarFilter.AccessibleName = "Tool Bar";
            this.c1ToolBarFilter.AutoSize = false;
            this.c1ToolBarFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.c1ToolBarFilter.Border.BottomEdge = false;
            this.c1ToolBarFilter.Border.LeftEdge = false;
            this.c1ToolBarFilter.Border.RightEdge = false;
            this.c1ToolBarFilter.Border.TopEdge = false;
            this.c1ToolBarFilter.Border.Width = 0;
            this.c1ToolBarFilter.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.c1ToolBarFilter.CommandHolder = this.c1CommandHolderFilter;
            this.c1ToolBarFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CLRWLX,
            this.c1CLRWMC,
            this.c1CommandLinkLocate});
            this.c1ToolBarFilter.Controls.Add(this.edtLocate);
            this.c1ToolBarFilter.Controls.Add(this.tbxcombiFilter);
            this.c1ToolBarFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.c1ToolBarFilter.Location = new System.Drawing.Point(0, 0);
            this.c1ToolBarFilter.Margin = new System.Windows.Forms.Padding(0);
            this.c1ToolBarFilter.Movable = false;
            this.c1ToolBarFilter.Name = "c1ToolBarFilter";
            this.c1ToolBarFilter.Size = new System.Drawing.Size(800, 24);
            this.c1ToolBarFilter.Text = "c1ToolBarFilter";
            this.c1ToolBarFilter.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1ToolBarFilter.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandHolderFilter
            // 
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandControlRWLX);
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandControlRWMC);
            this.c1CommandHolderFilter.Commands.Add(this.c1CommandLocate);
            this.c1CommandHolderFilter.Owner = this;
            // 
            // c1CommandControlRWLX
            // 
            this.c1CommandControlRWLX.Control = this.tbxcombiFilter;
            this.c1CommandControlRWLX.Name = "c1CommandControlRWLX";
            // 
            // tbxcombiFilter
            // 
            this.tbxcombiFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbxcombiFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tbxcombiFilter.FormattingEnabled = true;
            this.tbxcombiFilter.Items.AddRange(new object[] {
            resRW_All,
            resRW_NotStarted,
            resRW_Running,
            resRW_Completed,
            resRW_Ahead,
            resRW_Delayed});
            this.tbxcombiFilter.Location = new System.Drawing.Point(70, 2);
            this.tbxcombiFilter.Name = "tbxcombiFilter";
            this.tbxcombiFilter.Size = new System.Drawing.Size(120, 20);
            this.tbxcombiFilter.TabIndex = 0;
            this.tbxcombiFilter.SelectedIndexChanged += tbxcombiFilter_SelectedIndexChanged;
            // 
            // c1CommandControlRWMC
            // 
            this.c1CommandControlRWMC.Control = this.edtLocate;
            this.c1CommandControlRWMC.Name = "c1CommandControlRWMC";
            // 
            // edtLocate
            // 
            this.edtLocate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtLocate.Location = new System.Drawing.Point(265, 5);
            this.edtLocate.Name = "edtLocate";
            this.edtLocate.Size = new System.Drawing.Size(100, 14);
            this.edtLocate.TabIndex = 1;
            // 
            // c1CommandLocate
            // 
            this.alModule.SetAction(this.c1CommandLocate, this.acLocate);
            this.c1CommandLocate.ImageIndex = 16;
            this.c1CommandLocate.Name = "c1CommandLocate";
            this.c1CommandLocate.Text = "定位";
            // 
            // c1CLRWLX
            // 
            this.c1CLRWLX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CLRWLX.Command = this.c1CommandControlRWLX;
            this.c1CLRWLX.OwnerDraw = true;
            this.c1CLRWLX.Text = "任务类型:";
            // 
            // c1CLRWMC
            // 
            this.c1CLRWMC.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CLRWMC.Command = this.c1CommandControlRWMC;
            this.c1CLRWMC.Delimiter = true;
            this.c1CLRWMC.OwnerDraw = true;
            this.c1CLRWMC.SortOrder = 1;
            this.c1CLRWMC.Text = "任务名称:";
            // 
            // c1CommandLinkLocate
            // 
            this.c1CommandLinkLocate.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkLocate.Command = this.c1CommandLocate;
            this.c1CommandLinkLocate.OwnerDraw = true;
            this.c1CommandLinkLocate.SortOrder = 2;
            // 
            // GEPSSGBWSingleSelectPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1CommandDockFilter);
            this.Name = "GEPSSGBWSingleSelectPopupFrame";
            this.Controls.SetChildIndex(this.c1CommandDockFilter, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.spStrech, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockFilter)).EndInit();
            this.c1CommandDockFilter.ResumeLayout(false);
            this.c1ToolBarFilter.ResumeLayout(false);
            this.c1ToolBarFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderFilter)).EndInit();
            this.ResumeLayout(false);

        }
        #region 构造函数
        public GEPSSGBWSingleSelectPopupFrame()
            : base()
        {
            InitializeComponent();
            // The command holder shares this image list, so ImageIndex 16 on acLocate and on
            // c1CommandLocate refers to the same icon.
            alModule.ImageList = Braletor.GEPS.ClientFramework.Templates.GEPSIconsFrame.Instance.ImageList;
            c1CommandHolderFilter.ImageList = alModule.ImageList;
            // Only the splitter's second panel is shown.
            spStrech.PanelVisibility = SplitPanelVisibility.Panel2;
        }

        #endregion
        #region 通用方法

        private void acLocate_Executing(object sender, EventArgs e)
        {
            // With matches at rows 2 and 5, presses go 2, 5, then a forward search from row 5
            // fails, so the restart from row 0 skipping row 5 lands on 2 again. If the previous
            // hit is the only match, both calls fail and it stays selected.
            if (_prevLocatedRecord == null || (_prevLocatedRecord != null && !LocateFromFirst(false, _prevLocatedRecord != null))) 
                LocateFromFirst(true, _prevLocatedRecord != null);
            // The current record moves only once a match has been found; with no match ever, the
            // view is left alone.
            if (_prevLocatedRecord != null) PopupSelectDetailFrame.DataDatasource.CurrentRecord = _prevLocatedRecord;
        }

        private void tbxcombiFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 while the items are cleared in OnInitialize, and this check skips
            // that case.
            if (tbxcombiFilter.SelectedIndex != -1)
            {
                FilterByTime(tbxcombiFilter.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// With flag true the scan starts at row 0. Otherwise it starts at the previous hit's row,
        /// or at row 0 if that record is no longer in the table.
        /// </summary>
        private bool LocateFromFirst(bool flag, bool bAlreadyLocated)
        {
            GSPTable mtb = PopupSelectDetailFrame.DataTable;
            int ifirstIndex = 0;
            if (!flag)
            {
                if (bAlreadyLocated)
                {
                    for (int i = 0; i < mtb.RecordCount; i++)
                    {
                        if (mtb[i].ID == _prevLocatedRecord.ID)
                        {
                            ifirstIndex = i;
                            break;
                        }
                    }
                }
            }
            for (int i = ifirstIndex; i < mtb.RecordCount; i++)
            {
                // An empty locate text matches every row, because string.Contains returns true for
                // an empty string.
                if (mtb[i].GetAsString("MC").Contains(edtLocate.Text))
                {
                    IGSPRecord getRec = mtb[i];
                    // The previous hit is skipped so that repeated presses advance.
                    if (!bAlreadyLocated || (bAlreadyLocated && getRec.ID != _prevLocatedRecord.ID)) 
                    {
                        _prevLocatedRecord = getRec;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool AnsiSameText(string str1, string str2)
        {
            return GrandStrUtils.SameText(str1, str2, true);
        }

        private string BuildFilter(string innerFilter)
        {
            // For example, "(SJKS is Null)" becomes "(SJKS is Null) or
            // JD_RW.RWID[IsChildRecord(RWPID, ?RWID) and (SJKS is Null)].Exist", which also keeps
            // a record when a JD_RW record matching IsChildRecord(RWPID, ?RWID) meets the same
            // condition.
            return string.Format("{0} or JD_RW.RWID[IsChildRecord(RWPID, ?RWID) and {0}].Exist", innerFilter);
        }

        private void SetViewFilter(string filter)
        {
            PopupSelectDetailFrame.DataView.Filter = filter;
        }

        private void FilterByTime(string filter)
        {
            // Text matching none of the constants leaves the current filter unchanged.
            if (AnsiSameText(filter, resRW_All))
            {
                // An always-true expression, so every row is shown.
                SetViewFilter("1 = 1");
            }
            else if (AnsiSameText(filter, resRW_NotStarted))
            {
                SetViewFilter(BuildFilter("(SJKS is Null)"));    
            }
            else if (AnsiSameText(filter, resRW_Running))
            {
                SetViewFilter(BuildFilter("(not (SJKS is Null)) and (SJJS is Null)"));    
            }
            else if (AnsiSameText(filter, resRW_Completed))
            {
                SetViewFilter(BuildFilter("not (SJJS is Null)"));
            }
            else if (AnsiSameText(filter, resRW_Ahead))
            {
                SetViewFilter(BuildFilter("(not (SJKS is Null)) and (SJKS < JHKS)"));
            }
            else if (AnsiSameText(filter, resRW_Delayed))
            {
                SetViewFilter(BuildFilter("(not (SJKS is Null)) and (SJKS > JHKS)"));
            }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// 初始化方法
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The filter expressions refer to JD_RW by name.
            PopupSelectDetailFrame.DataTable.TableName = "JD_RW";
            tbxcombiFilter.Items.Clear();
            tbxcombiFilter.Items.AddRange(
                new object[] {
                        resRW_All,
                        resRW_NotStarted,
                        resRW_Running,
                        resRW_Completed,
                        resRW_Ahead,
                        resRW_Delayed
                    });
            // Changing the index from -1 fires SelectedIndexChanged, which applies the "1 = 1"
            // filter.
            tbxcombiFilter.SelectedIndex = tbxcombiFilter.Items.IndexOf(resRW_All);
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            // OnAfterLoadData casts selectDetailFrame to this type, so a different frame type here
            // would make that cast yield null.
            return new GEPSSingleSelectDetailFrame();
        }

        protected override bool NeedPageNavFrame
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        protected override void OnDone()
        {
            // The command holder is disposed here before the base cleanup runs.
            c1CommandHolderFilter.Dispose();
            base.OnDone();
        }
        #endregion
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            (selectDetailFrame as GEPSSingleSelectDetailFrame).ggData.Active = true;
            (selectDetailFrame as GEPSSingleSelectDetailFrame).ggData.ExpandAll(1);
        }
    }
}
