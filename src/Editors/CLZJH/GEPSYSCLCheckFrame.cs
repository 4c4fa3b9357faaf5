/*
 * Shows the records of the "QueryResult" table in the grid ggData, which is bound to dsData, and
 * lets the user pick a single row. OnInit points the table at the owning popup's business
 * database, OnLoadConfig applies grid settings from the "DataGridSetting" config node, and
 * OnLoadData activates the grid once the base has loaded the data. The selection is only ever the
 * current record, and only when CanSelectRecord accepts it. Double-clicking confirms through the
 * popup's editor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.Common.Xml;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Editors.CLZJH
{
    /// 
    /// 选择类Gep(带Grid的单选)窗口明细表
    /// 
    [GEPSTypeRegister(GEPSType.SubFrame, Key = "TGEPSYSCLCheckFrame", DisplayName = "选择类(带Grid单选)弹出窗口明细表")]
    [ToolboxItem(false)]
    public class GEPSYSCLCheckFrame : GEPSSelectDetailFrame
    {

        #region 窗体属性

        /// 
        /// 列表
        /// 
        public GEPSGrid ggData;

        #endregion

        #region Public Methods

        public GEPSYSCLCheckFrame()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// 双击事件触发确认按钮
        protected virtual void OnDoubleClick(object sender, EventArgs e)
        {
            GEPSSelectPopupFrame popup;
            popup = SelectPopupFrame as GEPSSelectPopupFrame;
            // Confirmation goes ahead only when the popup reports CanOK; otherwise the
            // double-click does nothing.
            if (popup.CanOK)
            {
                popup.Editor.Ok();
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Set after base.OnInit so that the table reads from the popup's BizDB rather than any
            // other database.
            tblData.Database = (SelectPopupFrame as GEPSSelectPopupFrame).BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The grid is activated only after the base has loaded the data.
            ggData.Active = true;
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            GEPSClientUtils.LoadGridSettingFromConfig(this.GetConfigNode("DataGridSetting", false), this.ggData);
        }

        #endregion

        #region 实现GEPSSelectDetailFrame中的抽象方法

        public override bool HasSelectedRecords()
        {
            // A current record that CanSelectRecord refuses counts as no selection.
            return (dsData.CurrentRecord != null && CanSelectRecord(dsData.CurrentRecord));
        }

        public override IGSPRecordList GetSelectedRecords()
        {
            // The returned list holds at most one record, and it is empty when there is no
            // eligible current record.
            IGSPRecordList result = GSPEngine.Instance().CreateRecordList();
            if (dsData.CurrentRecord != null && CanSelectRecord(dsData.CurrentRecord))
            {
                result.Add(this.dsData.CurrentRecord);
            }
            return result;
        }

        public override IGSPRecordList GetSourceRecords()
        {
            // Passes neither a filter string nor a filter callback.
            return (this.tblData.CreateRecordList((string)null, (GSPFilterRecordEvent)null));
        }
        #endregion

        /// <summary>
        /// The grid saves its layout to the file "Data.GSF".
        /// </summary>
        private void InitializeComponent()
        {
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.ggData);
            // 
            // tblData
            // 
            this.tblData.TableName = "QueryResult";
            // 
            // ggData
            // 
            this.ggData.AutoClipbrd = true;
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsData;
            this.ggData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new System.Drawing.Point(0, 0);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggData.PersistentValue = "Data.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(320, 240);
            this.ggData.TabIndex = 0;
            this.ggData.Text = "ggData";
            this.ggData.VisibleExpr = null;
            // 
            // GEPSYSCLCheckFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSYSCLCheckFrame";
            this.pnlData.ResumeLayout(false);
            this.ResumeLayout(false);

        }    
    }    
}
