/*
 * A module frame that shows a tree grid of records filtered by a configured integer type, writes
 * that type onto each new record, and blocks deleting a record that HZDW_LB rows still point to.
 * OnLoadConfig reads the type first; OnBeforeLoadData adds it as a filter on the LX column;
 * OnAfterLoadData builds the two trigger handlers once and attaches them to tblData;
 * OnDetachTriggers removes the same handler instances.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;


namespace Braletor.GEPS.Business.Modules.GYSLBZD
{
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSGYSLBZDFrame", DisplayName = "供应商类别字典")]
    public class GEPSGYSLBZDFrame : GEPSModuleTreeGridFrame
    {
        /// <summary>
        /// Set in OnLoadConfig and used both as the load filter and as the LX value of inserted
        /// records, so both use the same number.
        /// </summary>
        private int FGYSLX;
        /// <summary>
        /// Kept in a field so the detach call gets the same delegate instance that was attached.
        /// </summary>
        private TGSPBeforeDeleteRecordHandler _checkGYSDeleteHandler;
        private TGSPAfterInsertRecordHandler _afterInsertGYS;
        private System.ComponentModel.IContainer components;
        public GEPSGYSLBZDFrame()
        {
            InitializeComponent();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            FGYSLX = GetConfigEnumVal("GYSLX");
           
        }

        private void OnAfterInsertGYS(IGSPRecord ARecord)
        {
            ARecord.SetAsInteger("LX", FGYSLX);
        }


        private void OnBeforeDeleteGYS(IGSPRecord ARecord, ref bool ACanDelete)
        {
            GEPSSubModel myModel = new GEPSSubModel();
            myModel.PersistentValue = "Module.GetHZDW_LB";
            myModel.Active();
            // Finds HZDW_LB rows whose HZDWLBID equals this record's ID; for ID 7 the filter text
            // is "HZDWLBID = 7".
            IGSPRecordList list = myModel.TableByName("HZDW_LB").CreateRecordList(string.Format("HZDWLBID = {0}", ARecord.ID));
            if (list != null && list.Count > 0)
            {
                MsgBox.PromptDlg("记录被表[供应商]引用，无法删除!");
                // Only ever set to false; when no referencing row is found the caller's value is
                // left as it was.
                ACanDelete = false;
            }
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            GEPSDBUtils.AddFilterParameter(smModule,"LX", FGYSLX.ToString(), GEPDataType.Int,true);
         
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Handlers are created only on the first load, so later loads attach the same
            // instances.
            if (_afterInsertGYS == null)
            {
                _afterInsertGYS = new TGSPAfterInsertRecordHandler(OnAfterInsertGYS);
            }

            if (_checkGYSDeleteHandler == null)
            {
                _checkGYSDeleteHandler = new TGSPBeforeDeleteRecordHandler(OnBeforeDeleteGYS);
            }
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblData, _checkGYSDeleteHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, _afterInsertGYS,true, true);
            ggData.ExpandAll(1);
        }

        protected override void OnDetachTriggers()
        {
            // Uses the stored handler fields, which are still null if OnAfterLoadData never ran.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblData, _afterInsertGYS, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblData, _checkGYSDeleteHandler, true);
            base.OnDetachTriggers();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
