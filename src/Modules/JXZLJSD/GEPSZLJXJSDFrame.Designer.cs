using C1.Win.C1Command;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Report;
using C1.C1Excel;
using DevExpress.XtraPivotGrid;

namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    /// <summary>
    /// 机械设备租赁结算单
    /// </summary>
    [GEPSTypeRegister("TGEPSZLJXJSDFrame", "机械设备租赁结算单", GEPSType.gtFrame)]
    public class GEPSZLJXJSDFrame : GEPSBillFrame
    {
        #region 重写方法
        public override void HandleDetailNotification(Braletor.GSP.WinForm.IGSPComponent detailFrame, Braletor.GEPS.ClientFramework.Templates.GEPSFrame.GEPSDetailFrameNotification ANotification)
        {
            base.HandleDetailNotification(detailFrame, ANotification);
            RefreshTabSheetVisible();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, new string[] { "ZLHTID", "JSRQ" }, this._sufEvent, true, true);
            RefreshTabSheetVisible();
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new string[] { "ZLHTID", "JSRQ" }, this._sufEvent, true);
            base.OnDetachTriggers();
        }

        protected override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            ActiveHZ();
            RefreshTabSheetVisible();
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            ActiveHZ();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.vwDJMX.Active();
        }

        protected override void OnDelete(IGSPRecordList selectedRecords)
        {
            base.OnDelete(selectedRecords);
            ActiveHZ();
        }

        protected override void DoRefresh()
        {
            base.DoRefresh();
            ActiveHZ();
        }

        #endregion

        #region 方法：查询汇总SQL语句激活数据
        private void ActiveHZ()
        {
            if (pcBillDetail.SelectedTabPage.Text == "租赁汇总明细")
            {
                GEPSZLJXJSD_ZLHZMXFrame _zlhzmxFrame = ((GEPSZLJXJSD_ZLHZMXFrame)(DetailFrameOfPage("租赁汇总明细")));
                _zlhzmxFrame.LoadTempData();
            }
        }

        /// <summary>
        /// 事件：数据字段发生变化
        /// </summary>
        /// <param name="AField"></param>
        private void DoActiveHZ(Braletor.GSP.Core.IGSPField AField, bool AIsExprUpdate)
        {
            ActiveHZ();
        }
        #endregion

        #region 重写的事件方法
        protected override void OnInitialize()
        {
            base.OnInitialize();

            if (_sufEvent == null)
            {
                _sufEvent = new TGSPAfterUpdateFieldHandler(DoActiveHZ);
            }

            //根据需要可以添加更多的Sheet
            pcBillDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(OnBillDetailTabPageChanged);

            tblDJMX = new GSPTable(this);
            tblDJMX.TableName = "JX_ZLJSD_DJMX";
            tblDJMX.Database = dbModule;

            vwDJMX = new GSPView(this);
            vwDJMX.Name = "vwDJMX";
            vwDJMX.Table = tblDJMX;
            vwDJMX.Filter = "BillID = @dsBillList.ID";
            
            //获取加班明细Page
            FJBMXSheet = null;
            for (int i = 0; i < pcBillDetail.TabPages.Count; i++)
            {
                if (string.Equals(pcBillDetail.TabPages[i].Text, "加班明细"))
                {
                    FJBMXSheet = pcBillDetail.TabPages[i];
                    FJBMXSheet.PageVisible = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 刷新TabSheet可见性，并根据结算方式进行显示
        /// </summary>
        private void RefreshTabSheetVisible()
        {
            DevExpress.XtraTab.XtraTabPage vSelectedTabPage;
            IGSPRecord ZLHTRecord;
            IGSPField JSJBField;

            if (!CurrentBill.IsEmpty)
            {
                //获取合同的结算方式看是否显示加班明细
                ZLHTRecord = CurrentBill.DataRecord.GetMasterRecord("~ZLHTID");
                if (ZLHTRecord != null && FJBMXSheet != null)
                {
                    JSJBField = ZLHTRecord.FindField("JSJB");
                    FJBMXSheet.PageVisible = JSJBField.AsBoolean;
                }
            }

            vSelectedTabPage = pcBillDetail.SelectedTabPage;
            pcBillDetail.BeginUpdate();
            try
            {
                System.Collections.ArrayList vTabPages = new ArrayList(pcBillDetail.TabPages);
                foreach (DevExpress.XtraTab.XtraTabPage vPage in vTabPages)
                {
                    int x = pcBillDetail.TabPages.IndexOf(vPage);
                    pcBillDetail.TabPages.Remove(vPage);
                    pcBillDetail.TabPages.Insert(x, vPage);
                }

                if (vSelectedTabPage != null)
                    pcBillDetail.SelectedTabPage = vSelectedTabPage;
            }
            finally
            {
                pcBillDetail.EndUpdate();
            }
        }

        #endregion

        private DevExpress.XtraTab.XtraTabPage FJBMXSheet;
        private GSPTable tblDJMX;
        private GSPView vwDJMX;
        private TGSPAfterUpdateFieldHandler _sufEvent;

        #region 事件方法
        /// <summary>
        /// 事件：选择的BillDetailSheet发生变化
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void OnBillDetailTabPageChanged(object Sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            ActiveHZ();
        }

        #endregion


        #region 设计器
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 组件设计器生成的代码
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container(); 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        public GEPSZLJXJSDFrame()
        {
        }

        #endregion
    }
}
