using C1.Win.C1Command;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.JXZLJSDTB
{
    /// <summary>
    /// 租赁汇总明细单表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.gtDetailFrame, Key = "TGEPSJXSBZLJSDTB_ZLHZMXFrame", DisplayName = "租赁汇总明细")]
    public class GEPSJXSBZLJSDTB_ZLHZMXFrame : GEPSBillDetailFrame
    {
        /// <summary>
        /// 子表的查询SQL语句
        /// </summary>
        private string FHZSQL = "select GLBH, BM, MC, GGXH, JLDW, ZLF:[DataType=8;Precision=2;DigitType=JE], " +
            "PCF:[DataType=8;Precision=2;DigitType=JE], JCCF:[DataType=8;Precision=2;DigitType=JE], NULLFloat as QTF:[DataType=8;Precision=2;DigitType=JE], " +
            "(ZLF + PCF + JCCF) as HJJE:[DataType=8;Precision=2;DigitType=JE] " +
            "from ( select GLBH, BM, MC, GGXH, JLDW, Sum(ZLF) as ZLF, Sum(PCF) as PCF, Sum(JCCF) as JCCF from " +
            "( select GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF, NullFloat as JCCF from JX_ZLJSDTB_ZLMX where ZLJSDID = {0} " +
            "union all select GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, JE as ZLF, NullFloat as PCF, NullFloat as JCCF from JX_ZLJSDTB_JBMX where (ZLJSDID = {0}) and ~ZLJSDID.~ZLHTID.JSJB " +
            "union all select GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, NullFloat as ZLF, PCFY as PCF, NullFloat as JCCF from JX_ZLJSDTB_PCMX where ZLJSDID = {0} " +
            "union all select GLBH, ~JXID.BM, ~JXID.MC, ~JXID.GGXH, ~JXID.JLDW, NullFloat as ZLF, NullFloat as PCF, JSJE as JCCF from JX_ZLJSDTB_JCCFMX where ZLJSDID = {0} " +
            ") group by GLBH,BM ) union all select '其他费' as GLBH, '' as   BM, '' as  MC, '' as  GGXH, '' as  JLDW, NullFloat as ZLF, NULLFloat as PCF,  NULLFloat as JCCF, sum(JE) as QTF, sum(JE) as HJJE from JX_ZLJSD_QTFYMX where ZLJSDID = {0} Group by GLBH, BM";

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSJXSBZLJSDTB_ZLHZMXFrame()
        {
            InitializeComponent();
        }
        #endregion

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            reportDefine.DefineDetailGrid(this.ggBillDetail);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.ggBillDetail.Active = true;
        }

        internal void LoadTempData()
        {
            int id = -1;
            if (this.CurrentBill != null && (!this.CurrentBill.IsEmpty))
                id = this.CurrentBill.ID;
            this.tblHZMX.Clear();

            IGSPTable TmpgspTable = this.BizModel.ExecuteSQL(string.Format(FHZSQL, id));
            GEPSClientUtils.CopyRecords(TmpgspTable.CreateRecordList(), this.tblHZMX.TableIntf, "*");
        }

        #region 重写的事件方法

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.tblHZMX.Database = this.BizDB;
        }
        #endregion

        #region 设计器
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GEPSDataSource dsZLHZMX;
        protected internal GSPView vwZLHZMX;
        protected internal GSPTable tblHZMX;
        private C1ContextMenuPlus c1ContextMenuPlus;
        private C1CommandLink c1CommandLink1;
        private GEPSGrid ggBillDetail;
        private GSPViewProviderItem gspViewProviderItem1;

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
            this.dsZLHZMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vwZLHZMX = new Braletor.GSP.WinForm.GSPView();
            this.tblHZMX = new Braletor.GSP.WinForm.GSPTable();
            this.c1ContextMenuPlus = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.ggBillDetail = new Braletor.GEPS.Controls.GEPSGrid();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1ContextMenuPlus);
            //
            //  dsZLHZMX
            //
            this.dsZLHZMX.Name = "dsZLHZMX";
            this.dsZLHZMX.Owner = this;
            this.dsZLHZMX.ViewProviders.Insert(0, this.gspViewProviderItem1);
            //
            //  vwZLHZMX
            //
            this.vwZLHZMX.Filter = "";
            this.vwZLHZMX.Name = "vwZLHZMX";
            this.vwZLHZMX.Owner = this;
            this.vwZLHZMX.Table = this.tblHZMX;
            //
            //  tblHZMX
            //
            this.tblHZMX.Name = "tblHZSQL";
            this.tblHZMX.Owner = this;
            this.tblHZMX.TableName = "HZMX";
            
            //
            // c1ContextMenuPlus
            // 
            this.c1ContextMenuPlus.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1});
            this.c1ContextMenuPlus.Name = "c1ContextMenuPlus";
            this.c1ContextMenuPlus.VisualStyleBase = ((C1.Win.C1Command.VisualStyle)(12));
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Text = "New Command";
            this.ggBillDetail.AutoClipbrd = true;
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.c1ContextMenuPlus);
            this.ggBillDetail.ConfigPath = null;
            this.ggBillDetail.DataSource = this.dsZLHZMX;
            this.ggBillDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggBillDetail.EnableExpr = null;
            this.ggBillDetail.ExtendObject = null;
            this.ggBillDetail.GridName = null;
            this.ggBillDetail.imageList = null;
            this.ggBillDetail.InLoadRowState = false;
            this.ggBillDetail.Location = new System.Drawing.Point(0, 0);
            this.ggBillDetail.Name = "ggBillDetail";
            this.ggBillDetail.Owner = this;
            this.ggBillDetail.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggBillDetail.PersistentValue = "ZLHZ.GSF";
            this.ggBillDetail.ReadonlyExpr = null;
            this.ggBillDetail.Size = new System.Drawing.Size(378, 283);
            this.ggBillDetail.TabIndex = 1;
            this.ggBillDetail.Text = "ggBillDetail";
            this.ggBillDetail.VisibleExpr = null;
            //
            // gspViewProviderItem1
            //
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsZLHZMX.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.vwZLHZMX;
            // 
            // GEPSJXSBZLJSDTB_ZLHZMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ggBillDetail);
            this.Name = "GEPSJXSBZLJSDTB_ZLHZMXFrame";
            this.Size = new System.Drawing.Size(378, 283);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
