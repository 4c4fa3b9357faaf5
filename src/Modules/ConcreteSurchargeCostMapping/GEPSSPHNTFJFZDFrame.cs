/*
 * Keeps each grid row's cost item (CBKMID) copied into a per-organization row of table
 * SHFJFZDCBKMGJ, keyed by the row's SHFJFID and ModuleContext.OrgID. OnAfterLoadData caches
 * CB_CBKMZD and attaches two triggers on tblData that both route to HandlKMGJ: one after a CBKMID
 * edit, one after a record insert. During Excel import, DoExecuteUpdateField turns the imported
 * cost item name into its id through the cached table. That lookup needs data to have loaded
 * first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.ConcreteSurchargeCostMapping
{
    [GEPSTypeRegisterAttribute("TGEPSSPHNTFJFZDFrame", "商品混凝土附加费字典", GEPSType.GridFrame)]
    public class GEPSSPHNTFJFZDFrame : GEPSModuleGridFrame
    {
        private IContainer components = null;
        /// <summary>
        /// Built once and kept, so OnDetachTriggers can pass the same handler instance to the
        /// detach call.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateCBKMHandler;
        /// <summary>
        /// Set in OnAfterLoadData and null until then, so the import lookup in GetImportCBKMID only
        /// works after data has loaded.
        /// </summary>
        private IGSPTable FCBKMZDTable;
        private TGSPAfterInsertRecordHandler _InsertCBKMHandler;

        public GEPSSPHNTFJFZDFrame()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 插入记录后，对成本科目字段做特殊处理。
        /// </summary>
        private void DoHandleImportRecord(IGSPRecord ARecord)
        {
            IGSPField field = ARecord.FindField("CBKMID");
            // A missing column or a null value skips the copy, so a row inserted without a cost
            // item creates no mapping row.
            if (field != null && !field.IsNull)
            {
                HandlKMGJ(field);
            }
        }

        /// <summary>
        /// 获取导入所使用的成本科目,只能存在1个符合条件的成本科目存在
        /// </summary>
        /// <param name="AMC">成本科目名称</param>
        /// <returns>成本科目 id</returns>
        private object GetImportCBKMID(string AMC)
        {
            // The name must match exactly one cost item. If it matches none, or two items share
            // the name, the result is null and the imported cell is cleared.
            if (FCBKMZDTable.CreateRecordList(String.Format("MC = '{0}'", AMC)).Count == 1)
            {
                return FCBKMZDTable.Lookup("MC", AMC, "CBKMID");
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 执行单个单元格的导入
        /// </summary>
        private void DoExecuteUpdateField(Object sender, GSPExecuteUpdateExcelFieldEventArgs e)
        {
            // Only the CBKMID column is taken over here; for other columns Handled stays false and
            // the default import applies.
            if (e.Field.FieldName == "CBKMID")
            {
                // The cell holds a cost item name, which is replaced by its id, or by null if the
                // lookup fails.
                e.Field.SetAsVariant(GetImportCBKMID(e.FieldValue));
                e.Handled = true;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            acImportExcel.ExecuteUpdateField += new GSPExecuteUpdateExcelFieldEventHandler(this.DoExecuteUpdateField);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 处理成本科目
        /// </summary>        
        private void HandlKMGJ(IGSPField AField)
        {
            IGSPTable table = BizModel.TableByName("SHFJFZDCBKMGJ");
            // Finds the mapping row for this grid row's SHFJFID under the current organization; at
            // most one such row is expected per pair.
            IGSPRecord record = table.LocateEx(String.Format("(SHFJFID = {0}) and (BZJGID = {1})",
                                    AField.Record.GetAsInteger("SHFJFID"),
                                    ModuleContext.OrgID));
            if (record != null)
            {
                //如果记录存在则做以下处理
                if (AField.IsNull)
                {
                    record.SetIsNull("CBKMID", true);
                }
                else
                {
                    record.SetAsInteger("CBKMID", AField.AsInteger);
                    // IsSelf is set only when a value is written. Clearing the cost item leaves
                    // the flag as it was.
                    AField.Record.SetAsBoolean("IsSelf", true);
                }
            }
            else//如果记录不存在则插入 （正常流程是不会出现这种情况的，只会出现在子工程新增记录的时候）
            {
                // The new row gets the organization, the cost item (or null) and the grid row's
                // SHFJFID, so a later edit will locate it.
                record = table.NewRecord();
                record.SetAsInteger("BZJGID", ModuleContext.OrgID);
                if (AField.IsNull)
                {
                    record.SetIsNull("CBKMID", true);
                }
                else
                {
                    record.SetAsInteger("CBKMID", AField.AsInteger);
                }
                record.SetAsInteger("SHFJFID", AField.Record.GetAsInteger("SHFJFID"));

                table.Append(record);
                AField.Record.SetAsBoolean("IsSelf", true);
                // Only this insert branch calls LogCommand; the update branch above does not.
                BizModel.LogCommand();
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The organization filter toolbar is hidden only when both project flags are set.
            if (ModuleContext.EntProject && ModuleContext.EntParentProject)
            {
                //* 如果是子工程单位的界面，不能选择机构。
               this.OrgFilterToolbar.Visible = false;
            }
        }

        /// <summary>
        /// AIsExprUpdate is ignored, so updates made by expressions are copied the same way as user
        /// edits.
        /// </summary>
        public void DoAfterUpdateCBKM(IGSPField AField, Boolean AIsExprUpdate)
        {
            HandlKMGJ(AField);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            FCBKMZDTable = BizModel.TableByName("CB_CBKMZD");
            if (_afterUpdateCBKMHandler == null)
            {
                _afterUpdateCBKMHandler =
                    new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(this.DoAfterUpdateCBKM));
            }
            // Binds the handler to the CBKMID field of tblData, so every change to that column
            // calls HandlKMGJ.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "CBKMID", _afterUpdateCBKMHandler, true, true);
            if (_InsertCBKMHandler == null)
                {
                    _InsertCBKMHandler =
                        new TGSPAfterInsertRecordHandler(new GSPAfterInsertRecordEvent(this.DoHandleImportRecord));
                }
                // The insert trigger lets imported or added rows that already carry a CBKMID be
                // copied without a separate field edit.
                TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, _InsertCBKMHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "CBKMID", _afterUpdateCBKMHandler, true);
            base.OnDetachTriggers();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        } 
        #endregion
    }
}
