/*
 * Fills two child tables of a material adjustment bill whenever a detail row is added. The base
 * frame's after-insert trigger calls OnAfterInsertRecord, which filters the syncData sub-model by
 * the new row's source detail ID, material ID and bill type, then runs its query. It copies each
 * returned DYCLMX row into CL_JGTCD_DYTCMX and each FLCLMX row into CL_JGTCD_FLTCMX, linking every
 * copy to the new row's ID. A delete trigger is attached after the base triggers at load and
 * removed before them at detach.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Business.Modules.CL;

using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Plugin.Modules.CLJGDCD
{
    /// <summary>
    /// 调差单细表-材料明细
    /// </summary>
    [GEPSTypeRegister(GEPSType.BusinessProcess, Key = "TGEPSCLJGDCD_DYDMXDetailFrame", DisplayName = "调差单 - 单据明细")]
    [ToolboxItem(false)]
    public class GEPSCLJGDCD_DYDMXDetailFrame : Braletor.GEPS.Business.Modules.CL.GEPSBillCLDetailFrame
    {
        private IGSPAfterDeleteRecordEvent _afterDeleteRecordHandler;

        private GEPSSubModel syncData = new GEPSSubModel();

        public GEPSCLJGDCD_DYDMXDetailFrame()
        {
            InitializeComponent();

            // The sub-model is owned by this frame, and its PersistentValue is set in the
            // constructor, before any insert can activate it.
            syncData.Owner = this;
            syncData.PersistentValue = @"MODULE.CLJGDCD.SyncCLMX";
            _afterDeleteRecordHandler = new TGSPAfterDeleteRecordHandler(AfterDeleteRecordHandler);
        }

        #region DataHandler
        private void AfterDeleteRecordHandler(IGSPRecord ARecord)
        {

        }
        #endregion

        #region 属性事件

        #region OnAfterLoadData
        /// <summary>
        /// 加载数据
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Attached only after base.OnAfterLoadData, so the base frame's own detail triggers
            // are installed first.
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblBillDetail, this._afterDeleteRecordHandler, true, true);
        }
        #endregion

        #region OnDetachTriggers
        protected override void OnDetachTriggers()
        {
            // Removed before base.OnDetachTriggers, which undoes the steps in the reverse of the
            // load order.
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblBillDetail, this._afterDeleteRecordHandler, true);
            base.OnDetachTriggers();
        }
        #endregion

        #endregion

        #region Event

        #region OnDynamicInfo
        /// <summary>
        /// 发动材料统筹材料
        /// </summary>
        /// <param name="ARecord"></param>
        public override void OnAfterInsertRecord(IGSPRecord ARecord)
        {
            //如果不是正常操作，则直接返回。
            if (ARecord.Table.Model.DoCommandMode != TGSPDoCommandMode.dcmNormalQuery)
                return;

            #region 计算SQL
            string sqlFilter;

            string productName;

            // RKDMXID takes priority. For example, if RKDMXID is empty and ZRZCDMXID is "A1", then
            // MXID becomes "A1" and DJLX becomes "CLZRZCD".
            string MXID = ARecord.GetAsString("RKDMXID");

            productName = "CLRKD";

            //如果没有指定入库单
            if (string.IsNullOrEmpty(MXID))
            {
                MXID = ARecord.GetAsString("ZRZCDMXID");
                productName = "CLZRZCD";
            }



            // All three filter parameters are set before the query runs, so the results match the
            // row that was just inserted.
            GEPSDBUtils.AddFilterParameter(this.syncData, "MXID", MXID, GEPDataType.gedFieldString, true);
            GEPSDBUtils.AddFilterParameter(this.syncData, "CLID", ARecord.GetAsString("CLID"), GEPDataType.gedFieldString, true);

            GEPSDBUtils.AddStringFilterParameter(this.syncData, "DJLX", productName, false, true);
            #endregion


            // The first insert activates the sub-model. Later inserts rebuild it, so the query
            // runs again with the new parameters.
            if (!syncData.Actived)
                syncData.Active();
            else
                syncData.Rebuild();


            IGSPTable souceDyclTable = this.syncData.TableByName("DYCLMX");
            IGSPTable dyclTable = this.BizDB.TableByName("CL_JGTCD_DYTCMX");


            // One target row is appended for each source row. If the query returns no rows,
            // nothing is added.
            for (int index = 0; index < souceDyclTable.RecordCount; index++)
            {
                IGSPRecord dyRecord = dyclTable.NewRecord();

                // The field list copies the named columns. Its CLJGTCDMXID={0} entry carries the
                // inserted detail row's ID, which ties each child row to that row.
                GEPSClientUtils.UpdateRecord(souceDyclTable.GetRecords(index), dyRecord,
                    string.Format("CLID;ZRZCDMXID;RKDMXID;THDMXID;JCTZDCLMXID;BZSL;BZDJ;CLJGTCDMXID={0};", ARecord.ID)
                    );

                // SyncModuleModel is called with its own field list before Append, while the
                // record is still new.
                GEPSClientUtils.SyncModuleModel(this.BizModel, dyclTable, dyRecord, "RKDMXID;ZRZCDMXID;THDMXID;JCTZDCLMXID; CLID; CLJGTCDMXID", false);

                dyclTable.Append(dyRecord);
            }


            IGSPTable souceFlclTable = this.syncData.TableByName("FLCLMX");
            IGSPTable materTable = this.BizDB.TableByName("CL_JGTCD_FLTCMX");

            // This loop repeats the same pattern for FLCLMX, using a different copy list and a
            // different sync field list.
            for (int index = 0; index < souceFlclTable.RecordCount; index++)
            {
                IGSPRecord mterailRecord = materTable.NewRecord();

                GEPSClientUtils.UpdateRecord(souceFlclTable.GetRecords(index), mterailRecord,
                    string.Format("CLID;ZRZCDMXID;CKDMXID;BSDMXID;DBDMXID;JCTZDCLMXID;BZSL;BZDJ;CLJGTCDMXID={0};", ARecord.ID)
                    );

                // This field list differs from the copy list above; for example, BZSL and BZDJ
                // appear only in the copy list.
                GEPSClientUtils.SyncModuleModel(this.BizModel, materTable, mterailRecord, "CLID;CKDMXID;ZRZCDMXID;BSDMXID;DBDMXID;JCTZDCLMXID;CLJGTCDMXID", false);

                materTable.Append(mterailRecord);
            }
        }
        #endregion


        #endregion

        #region Designer

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class releases everything
            // else.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJGDCD_DYDMXDetailFrame));
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect.Image")));
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect});
            this.tbxDetail.Size = new System.Drawing.Size(470, 24);
            this.tbxDetail.Visible = false;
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
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(470, 163);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // GEPSCLJGDCD_DYDMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLJGDCD_DYDMXDetailFrame";
            this.Size = new System.Drawing.Size(470, 187);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 设计器变量
        /// </summary>
        private IContainer components = null;

        #endregion
    }
}
