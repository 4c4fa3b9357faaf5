/*
 * Manages the detail rows of an adjustment bill, where each row points at one source bill through
 * exactly one of the THDID, DBDID or BSDID fields. Bills picked in the selection editor go through
 * DoHandleSelectBills, which appends a detail row for each record not already listed. It then runs
 * SyncCLMXOnSelectBills to load their material lines through smSynModel and copy them into the
 * local CL_JCTZD_CLMX table. Each copied line is linked back to its detail row by DJID. Browsing
 * opens the source bill named by whichever reference field the current row has set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.CLJCTZD
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSCLJCTZD_DJMXDetailFrame", DisplayName = "差调整单 - 单据明细")]
    public class GEPSCLJCTZD_DJMXDetailFrame : GEPSBillDJDetailFrame
    {
        #region 控件
        private GEPSSubModel smSynModel;
        private IContainer components;
        #endregion
        #region 构造方法
        public GEPSCLJCTZD_DJMXDetailFrame() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region 核心接口方法

        /// <summary>
        /// Checks the reference fields in a fixed order (THDID, then DBDID, then BSDID), so a row
        /// with more than one set opens the first found. The bill ID is read from the master record
        /// behind that field. If none is set, an empty table name and -1 are passed on.
        /// </summary>
        protected override void OnBrowseBill()
        {
            string sTableName = "";
            int nDJID = -1;
            if (!dsBillDetail.GetIsNull("THDID"))
            {
                sTableName = GEPSModelTypes.DJ_CLTHD;
                nDJID = (int)dsBillDetail.CurrentRecord.GetFieldByName("THDID").MasterRecord.GetValue("DJID");
            }
            else if (!dsBillDetail.GetIsNull("DBDID"))
            {
                sTableName = GEPSModelTypes.DJ_CLKFDBD;
                nDJID = (int)dsBillDetail.CurrentRecord.GetFieldByName("DBDID").MasterRecord.GetValue("DJID");
            }
            else if (!dsBillDetail.GetIsNull("BSDID"))
            {
                sTableName = GEPSModelTypes.DJ_CLKFBSD;
                nDJID = (int)dsBillDetail.CurrentRecord.GetFieldByName("BSDID").MasterRecord.GetValue("DJID");
            }
            GEPSModuleUtils.BrowseBill(sTableName, new int[] { nDJID }, Module.ModuleContext);
        }
        /// <summary>
        /// Treats a row as a duplicate only when all three reference IDs match an existing row.
        /// Only records that pass this check are copied into the grid and collected for the
        /// material-line sync.
        /// </summary>
        public virtual void DoHandleSelectBills(IGSPRecordList ARecords, object AParam)
        {
            IGSPRecordList NewRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < ARecords.Count; i++)
            {
                if(vwBillDetail.Locate("THDID;BSDID;DBDID",new object[] {ARecords[i].GetValue("THDID"),ARecords[i].GetValue("BSDID"),ARecords[i].GetValue("DBDID")}) == null)
                {
                    vwBillDetail.NewRecord();
                    GEPSClientUtils.CopyRecord(ARecords[i], tblBillDetail.TableIntf, "!THDID; !BSDID; !DBDID; DJBZ=BZ");
                    NewRecords.Add(ARecords[i]);
                }
               
            }
            // The sync runs after the new detail rows exist, because it looks each one up by DJID
            // to get its ID.
            if(NewRecords.Count>0)
                this.SyncCLMXOnSelectBills(NewRecords);
        }
        protected override void OnSelectBill()
        {
            // Clear is in the finally block so the editor is reset even when Activate throws,
            // before the using block disposes it.
            using (GEPSEditor Editor = this.CreateEditor("edtrSelectTCDJ", vwBillDetail.ViewIntf))
            {
                try
                {
                    Editor.Activate();
                }
                finally
                {
                    Editor.Clear();
                }
            }
        }
        #endregion

        #region 受保护的方法
        protected internal override string GetDJMXModuleCode()
        {
            // A semicolon-separated list of the three source-bill modules whose bills can become
            // detail rows.
            string sCode = "MODULE.CLKFBSD;MODULE.CLTHD;MODULE.CLKFDBD";
            return sCode;
        }
        #endregion
        #region 公有 SyncCLMXOnSelectBills_GetDJMXID 检索 DJMX，通过 DJID
        /// <summary>
        /// SyncCLMXOnSelectBills_GetDJMXID 检索 DJMX，通过 DJID
        /// </summary>
        ///<param name="ADJID">单据ID</param>
        /// <returns>djmx的id</returns>
        public int SyncCLMXOnSelectBills_GetDJMXID(int ADJID)
        {
            int _result;
            // Finds the first detail row whose DJID equals the given value and returns that row's
            // record ID.
            IGSPRecord _DJMX = tblBillDetail.Locate("DJID", ADJID);
            _result = _DJMX.ID;
            return _result;
        }
        #endregion
        #region 私有函数  SyncCLMXOnSelectBills 合并料场材料表相关字段
        /// <summary>
        /// SyncCLMXOnSelectBills 合并料场材料表相关字段
        /// </summary>
        /// <param name="ADJRecords">材料退回单、调拨单或报损单记录</param>
        private void SyncCLMXOnSelectBills(IGSPRecordList ADJRecords)
        {
            // The filter takes all selected DJID values as one text parameter. The first call
            // activates the sub-model and later calls rebuild it, so each selection reloads with
            // the new IDs.
            GEPSDBUtils.AddFilterParameter(smSynModel, "DJIDs", GEPSCLHelper.GetIDs(ADJRecords, "DJID"), GEPDataType.Text);
            if (!smSynModel.Actived)
            {
                smSynModel.Active();
            }
            else
            {
                smSynModel.Rebuild();
            }
            int i;
            IGSPTable CLMX = smSynModel.TableByName("CLMX");
            IGSPTable CLMXLocal = BizDB.TableByName("CL_JCTZD_CLMX");
            // For each loaded CLMX row, a new local record gets the listed fields plus
            // JCTZDDJMXID. For example, a line with DJID 7 gets the ID of the detail row whose
            // DJID is 7. The row is synced into BizModel for CLID, DWHSID and ZKMXID before it is
            // appended.
            for (i = 0; i < CLMX.RecordCount; i++)
            {
                IGSPRecord newRecord = CLMXLocal.NewRecord();
                GEPSClientUtils.UpdateRecord(CLMX.GetRecords(i), newRecord,
                    "ZKMXID;CLID;DWHSID;BZRKDJ;SL;DJ;JCTZDDJMXID=" + SyncCLMXOnSelectBills_GetDJMXID((int)CLMX.GetRecords(i).GetValue("DJID")));
                GEPSClientUtils.SyncModuleModel(BizModel, CLMXLocal, newRecord, "CLID;DWHSID;ZKMXID");
                CLMXLocal.Append(newRecord);
            }
        }
        #endregion
        #region 组件设计器生成的代码
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Binds the toolbar and menu commands to their actions, hides the import action, and
        /// points the detail table and sync model at their stored definitions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJCTZD_DJMXDetailFrame));
            this.smSynModel = new Braletor.GEPS.Data.GEPSSubModel();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "DJMX.GSF";
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectBill,
            this.c1btnDelete,
            this.c1btnBrowseBill});
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            this.acImportExcel.VisibleExpr = "false";
            this.acExportExcel.VisibleExpr = "";
            this.tblBillDetail.TableName = "CL_JCTZD_DJMX";
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.C1SelectBill);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            this.smSynModel.ModuleCode = null;
            this.smSynModel.Name = "smSynModel";
            this.smSynModel.Owner = this;
            this.smSynModel.PersistentValue = "SyncCLMX.sml";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLJCTZD_DJMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
