/*
 * Detail grid over table JX_RTJB whose columns 1 to 31 hold the days of a period running from the
 * day after a cut-off day (system option JXRTJBZQ) in the month before the bill's NF/YF month, up
 * to the cut-off day of that month. UpdateDisplay hides the day 29 to 31 columns that the two
 * months lack, then rebinds the grid. The begin-bind handler moves the current column to today's
 * day. Both map a day number to a column with the same modulo 31 rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.JXRTJB
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.BillDetail, Key = "TGEPSJXRTJBDetailFrame")]
    public class GEPSJXRTJBDetailFrame : GEPSBillGridDetailFrame
    {
        #region 常量
        /// <summary>
        /// Number of day columns; their indices run from 1 to 31, so UpdateDisplay needs at least
        /// 32 column settings.
        /// </summary>
        public const int conRQColCount = 31;
        /// <summary>
        /// Only days 29 to 31 can be missing from a month, so UpdateDisplay checks just this range.
        /// </summary>
        public const int conStartDay = 29; 
        public const int conEndDay = 31;
#endregion

        public GEPSJXRTJBDetailFrame()
        {
            InitializeComponent();
        }

        #region 内部方法
        public void UpdateDisplay()
        {
            if (ggBillDetail.GridSetting.ColSettings.Count < conRQColCount + 1)
            {
                return;
            }
            int _curColIndex;
            int _rtjb_zq = GEPSClientRuntime.Session.SystemOption.GetAsInteger("JXRTJBZQ");
            for (int _i = conStartDay; _i <= conEndDay; _i++)
            {
                Boolean _visible;
                IGSPRecord _bill = CurrentBill.DataRecord;
                DateTime _startDate = new DateTime(_bill.GetAsInteger("NF"), _bill.GetAsInteger("YF"), 1);
                DateTime _preStartDate = _startDate.AddMonths(-1);
                // A day above the cut-off falls in the previous month and shows only if that month
                // has it; a day at or below the cut-off falls in the bill month and shows only if
                // that month has it. Example: cut-off 25, a 28-day previous month and a 31-day
                // bill month; day 29 exceeds 25 and 28, so it is tested against min(31, 25) = 25
                // and hidden.
                _visible = (_i < _rtjb_zq + 1 || _i > Math.Max(DateTime.DaysInMonth(_preStartDate.Year, _preStartDate.Month), _rtjb_zq))
                        ? (_i <= Math.Min(DateTime.DaysInMonth(_bill.GetAsInteger("NF"), _bill.GetAsInteger("YF")), _rtjb_zq))
                        : true;
                if (_i == _rtjb_zq)
                {
                    _curColIndex = conRQColCount;
                }
                else
                {
                    // Day cut-off+1 lands in column 1 and the cut-off day itself in column 31;
                    // with cut-off 25, day 29 goes to (31 + 29 - 25) % 31 = 4.
                    _curColIndex = (conRQColCount + _i - _rtjb_zq) % conRQColCount;
                }
                ggBillDetail.GridSetting.ColSettings[_curColIndex].Visible = _visible;
            }
            // Rebinding applies the changed Visible flags to the grid.
            ggBillDetail.ReBind(false, false);
        }

        /// <summary>
        /// Selects the column for today's day of the month, not a day taken from the bill.
        /// </summary>
        public void ggBillDetailBeginBind(Object Sender, EventArgs e)
        {
            if (CurrentBill.IsEmpty)
            {
                return;
            }
            int _curDay, _rtjb_ZQ, _rtjb_curColIndex, _rtjb_ValidateDays;
            IGSPRecord _bill;
            DateTime _now = DateTime.Now;
            _curDay = _now.Day;



            _rtjb_ZQ = GEPSClientRuntime.Session.SystemOption.GetAsInteger("JXRTJBZQ");
            _bill = CurrentBill.DataRecord;
            DateTime _startDate = new DateTime(_bill.GetAsInteger("NF"), _bill.GetAsInteger("YF"), 1);
            DateTime _preStartDate = _startDate.AddMonths(-1);
            // Sum of the previous month's days after the cut-off and the bill month's days up to
            // it; with cut-off 25, a 28-day previous month and a 31-day bill month it is 3 + 25 =
            // 28.
            _rtjb_ValidateDays = Math.Max(DateTime.DaysInMonth(_preStartDate.Year, new DateTime(_bill.GetAsInteger("NF"), _bill.GetAsInteger("YF"), 1).AddMonths(-1).Month), _rtjb_ZQ)
                                 - _rtjb_ZQ
                                 + Math.Min(DateTime.DaysInMonth(_bill.GetAsInteger("NF"), _bill.GetAsInteger("YF")), _rtjb_ZQ);
            // The cut-off day and any day number above that sum go to column 31. With the example
            // above, day 10 goes to (31 + 10 - 25) % 31 = 16 and day 30 to column 31.
            if (_curDay == _rtjb_ZQ || _curDay > _rtjb_ValidateDays)
            {
                _rtjb_curColIndex = conRQColCount;
            }
            else
            {
                _rtjb_curColIndex = (conRQColCount + _curDay - _rtjb_ZQ) % conRQColCount;
            }

            ggBillDetail.Col = _rtjb_curColIndex;
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        private System.ComponentModel.IContainer components;

        #region C#设计器生成的代码

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.vwWH = new Braletor.GSP.WinForm.GSPView();
            this.vwBZ = new Braletor.GSP.WinForm.GSPView();
            this.vpiBZ = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vipWH = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggBillDetailBeginBind);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "JX_RTJB";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "ID = @dsBillList.ID";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(1, this.vpiBZ);
            this.dsBillDetail.ViewProviders.Insert(2, this.vipWH);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // vwWH
            // 
            this.vwWH.Filter = "ID = @dsBillList.ID";
            this.vwWH.Name = "vwWH";
            this.vwWH.Owner = this;
            this.vwWH.Table = this.tblBillDetail;
            this.vwWH.Tag = null;
            // 
            // vwBZ
            // 
            this.vwBZ.Filter = "ID = @dsBillList.ID";
            this.vwBZ.Name = "vwBZ";
            this.vwBZ.Owner = this;
            this.vwBZ.Table = this.tblBillDetail;
            this.vwBZ.Tag = null;
            // 
            // vpiBZ
            // 
            this.vpiBZ.Filter = "";
            this.vpiBZ.ForeignKeyFieldName = "";
            this.vpiBZ.MasterPrimaryKeyFieldName = "";
            this.vpiBZ.Name = "vpiBZ";
            this.vpiBZ.Owner = this.dsBillDetail.ViewProviders;
            this.vpiBZ.ParentKeyFieldName = "";
            this.vpiBZ.PrimaryKeyFieldName = "";
            this.vpiBZ.Tag = null;
            this.vpiBZ.ViewProvider = this.vwBZ;
            // 
            // vipWH
            // 
            this.vipWH.Filter = "";
            this.vipWH.ForeignKeyFieldName = "";
            this.vipWH.MasterPrimaryKeyFieldName = "";
            this.vipWH.Name = "vipWH";
            this.vipWH.Owner = this.dsBillDetail.ViewProviders;
            this.vipWH.ParentKeyFieldName = "";
            this.vipWH.PrimaryKeyFieldName = "";
            this.vipWH.Tag = null;
            this.vipWH.ViewProvider = this.vwWH;
            // 
            // GEPSJXRTJBDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXRTJBDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Two more views over tblBillDetail filtered by the bill ID, offered through vpiBZ and
        /// vipWH, which InitializeComponent inserts at positions 1 and 2 of dsBillDetail's view
        /// providers.
        /// </summary>
        private Braletor.GSP.WinForm.GSPView vwWH;
        private Braletor.GSP.WinForm.GSPView vwBZ;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiBZ;
        private Braletor.GSP.WinForm.GSPViewProviderItem vipWH;
        #endregion
    }
}
