/*
 * Shows a filtered list of ledger records and lets the user cancel their posting. OnInit fills in
 * the default filter values and registers filter parameters, among them a SYZT integer array built
 * from the checked items of the status combo box. OnRebuild re-registers that array before the
 * base rebuild. After data loads, two triggers are attached to the list table: deleting a record
 * clears SZBZ on matching JX_SZD rows, and changing XYBZ recomputes SYZT from the ZTHZ bit flags.
 * The cancel action deletes the selected records, but only when no JX_FQXX row references any of
 * them, then saves and rolls back if the save fails.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Except;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;


namespace Braletor.GEPS.Business.Modules.JSZCTZ
{
    /// <summary>
    /// 资产台账变动基类
    /// </summary>
    [GEPSTypeRegister(GEPSType.DefaultType, Key = "TGEPSJXZCTZFrame")]
    public partial class GEPSJXZCTZFrame : GEPSFilterListMasterFrame
    {
        #region 字段声明
        private const string rsCancelSZSuccess = "取消上帐成功！";
        /// <summary>
        /// Both handlers are created once in the constructor, so OnDetachTriggers can remove the
        /// same delegate instances that OnAfterLoadData attached.
        /// </summary>
        private IGSPAfterUpdateFieldEvent _onAfterUpdateFieldEvent;
        private TGSPAfterDeleteRecordHandler FAfterDeleteJXTZRecordHandler;
        /// <summary>
        /// Ensures the filter toolbar links are reordered only on the first OnLoadData.
        /// </summary>
        protected Boolean FExtFilterToolBarLoaded;
        #endregion

        #region 构造函数
        public GEPSJXZCTZFrame()
        {
            InitializeComponent();
            _onAfterUpdateFieldEvent = new TGSPAfterUpdateFieldHandler(DoAfterBFZYUpdate);
            FAfterDeleteJXTZRecordHandler = new TGSPAfterDeleteRecordHandler(DoSyncSZBZ);

            DBXXDetailFrame.Grid.PersistentValue = "DBInfo.LEF";
            BFXXDetailFrame.Grid.PersistentValue = "BFInfo.LEF";
        }
        #endregion

        #region 事件方法
        protected void acCancelTZ_Executing(object sender, EventArgs e)
        {
            if (MsgBox.ConfirmDlgYesNo("确定要取消上帐吗？") == System.Windows.Forms.DialogResult.Yes)
            {
                // The current record and every selected record are checked for a JX_FQXX row whose
                // TZID matches; any match stops the whole operation.
                if (CheckDetailRecord(ggList.GetCurRecord()))
                {
                    MsgBox.PromptDlg("记录被引用, 无法删除!");
                    return;
                }
                
                IGSPRecordList vSelectedRecords = ggList.GetSelectedRecords();
                for (int i = 0; i < vSelectedRecords.Count; i++)
                {
                    if (CheckDetailRecord(vSelectedRecords[i]))
                    {
                        MsgBox.PromptDlg("记录被引用, 无法删除!");
                        return;
                    }
                }
                // Deletion starts only after every check has passed, so one referenced record
                // means no record is deleted. Each Delete can fire the DoSyncSZBZ trigger attached
                // in OnAfterLoadData.
                DealDeleteTZJX(vSelectedRecords);
                LogCommand();
                try
                {
                    // On failure the catch cancels the pending changes, refreshes the UI and
                    // rethrows the original exception.
                    acSave.Execute();
                    MsgBox.PromptDlg(rsCancelSZSuccess);
                }
                catch
                {
                    //保存失败时要还原原始记录
                    try
                    {
                        GEPSControlUtils.BeginWait();
                        this.Cancel();//取消更新记录步骤
                        this.Refresh();//刷新记录是对UI执行刷新, 以完成 用户修改 到 原始数据 的过程.
                    }
                    finally
                    {
                        GEPSControlUtils.EndWait();
                    }
                    //将异常信息原样抛出, 这样GSP会进行统一的异常处理, 主要处理对应的业务信息
                    throw;
                }
            }
            else
            {
                OnCancel();
            }
        }

        private void DealDeleteTZJX(IGSPRecordList ATZJXRecords)
        {
            for (int i = 0; i < ATZJXRecords.Count; i++)
            {
                ATZJXRecords[i].Delete();
            }
        }

        /// <summary>
        /// After-delete trigger on tblList. It scans a new record list over JX_SZD and sets SZBZ to
        /// false on each row whose ZCBH equals the deleted record's ZCBH and whose CQJGID org is
        /// the current OrgID. For example, deleting ZCBH "A01" in org 5 clears only the "A01" rows
        /// of org 5. The string match is case-sensitive.
        /// </summary>
        private void DoSyncSZBZ(IGSPRecord ARecord)
        {
            IGSPRecordList vRecord = smModule.TableByName("JX_SZD").CreateRecordList();
            string vZCBH = ARecord.GetAsString("ZCBH");
            //修改上帐单的SZBZ为false
            for (int i = 0; i < vRecord.Count; i++)
            {
                if (vRecord[i].GetAsString("ZCBH").Equals(vZCBH) && (vRecord[i].EvalExpr("~CQJGID.OrgID").AsInteger == ModuleContext.OrgID))
                {
                    vRecord[i].SetAsBoolean("SZBZ", false);
                }
            }
            LogCommand();
        }


        /// <summary>
        /// Returns true when JX_FQXX has a row whose TZID equals the record's ID.
        /// </summary>
        private Boolean CheckDetailRecord(IGSPRecord ACurrentRecord)
        {
            object vID = ACurrentRecord.ID;
            IGSPRecord vRecord = this.BizModel.TableByName("JX_FQXX").Locate("TZID", vID);
            return !(vRecord == null);
        }
        #endregion
        #region 界面测试
        /// <summary>
        /// Both radio buttons call this on CheckedChanged. DQZCZK becomes true only while the
        /// current-status button is checked, so choosing the history button stores false.
        /// </summary>
        public void acZTQHExecute(object Sender, EventArgs e)
        {
            FilterFrame.FilterRecord.SetAsBoolean("DQZCZK", rbDQZCZK.Checked);         
        }
        #endregion

        /// <summary>
        /// Gives false when there is no current record or its DQZCZK is false, whatever the base
        /// allows.
        /// </summary>
        protected override bool HasModifyRight()
        {
            bool vOldValue = base.HasModifyRight() && (dsList.CurrentRecord != null) && (dsList.CurrentRecord.GetAsBoolean("DQZCZK"));
            return vOldValue;
        }
        /// <summary>
        /// After-update trigger for XYBZ. When XYBZ becomes false, SYZT is set straight to the BF
        /// code. When it becomes true, SYZT is derived from ZTHZ.
        /// </summary>
        private void DoAfterBFZYUpdate(IGSPField AField, bool AIsExprUpdate)
        {

            if (!AField.AsBoolean)
            {
                dsList.CurrentRecord.SetAsInteger("SYZT", GEPSModelTypes.JX_TZ_BF);
            }
            else
            {
                //ZTHZ:1:调入；2:报废;4:调出;8:封存;16:在用;32:闲置;64:抵账;128:已处置  
                int vZTHZ = dsList.CurrentRecord.GetAsInteger("ZTHZ");
                int vSYZT = GEPSModelTypes.JX_TZ_XZ;
                // Zero or negative ZTHZ keeps XZ. Otherwise the first match wins, in this order:
                // bit 1, bit 128, bit 2 without bit 4, bit 8, bits 16 or 32. For example, 10 (2+8)
                // gives BF, while 14 (2+4+8) skips BF because bit 4 is set and gives FC. Bit 64 is
                // never tested.
                if (vZTHZ > 0)
                {
                    Boolean vDR = (vZTHZ & 1) == 1;
                    Boolean vBF = (vZTHZ & 2) == 2;
                    Boolean vDC = (vZTHZ & 4) == 4;
                    Boolean vFC = (vZTHZ & 8) == 8;
                    Boolean vZY = (vZTHZ & 16) == 16;
                    Boolean vXZ = (vZTHZ & 32) == 32;
                    Boolean vYCZ = (vZTHZ & 128) == 128;
                    if (vDR)
                    {
                        vSYZT = GEPSModelTypes.JX_TZ_DZ;
                    }
                    else if (vYCZ)
                    {
                        vSYZT = GEPSModelTypes.JX_TZ_YCZ;
                    }
                    else if (vBF && !vDC)
                    {
                        vSYZT = GEPSModelTypes.JX_TZ_BF;
                    }
                    else if ((!vBF || vDC) && vFC)
                    {
                        vSYZT = GEPSModelTypes.JX_TZ_FC;
                    }
                    else if (vZY || vXZ)
                    {
                        vSYZT = GEPSModelTypes.JX_TZ_ZY;
                    }
                }
                dsList.CurrentRecord.SetAsInteger("SYZT", vSYZT);
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblList, FAfterDeleteJXTZRecordHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblList, "XYBZ", _onAfterUpdateFieldEvent, false, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblList, FAfterDeleteJXTZRecordHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblList, "XYBZ", _onAfterUpdateFieldEvent, true);
            base.OnDetachTriggers();
        }

        protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            base.OnBeforeSave(AArguments, ref ACanSave);
            // BZJGID is passed to the save only when the base still allows saving and a list
            // record is current.
            if (ACanSave && dsList.CurrentRecord != null)
            {
                AArguments.SetValue<int>("BZJGID", ModuleContext.OrgID);
            }
        }
        #region 重载方法
        protected override void OnInit()
        {
            base.OnInit();
            // Only the transfer and scrap frames are bound to dsList here.
            DBXXDetailFrame.DataSource = dsList;
            BFXXDetailFrame.DataSource = dsList;
            cboSYZT.Ready();
            // Combo item n-1 stands for status code n; GetSYZTs adds the 1 back. The ZY, XZ and FC
            // codes start out checked.
            cboSYZT.CheckedListBox.SetItemCheckState(GEPSModelTypes.JX_TZ_ZY - 1, System.Windows.Forms.CheckState.Checked);
            cboSYZT.CheckedListBox.SetItemCheckState(GEPSModelTypes.JX_TZ_XZ - 1, System.Windows.Forms.CheckState.Checked);
            cboSYZT.CheckedListBox.SetItemCheckState(GEPSModelTypes.JX_TZ_FC - 1, System.Windows.Forms.CheckState.Checked);
            GEPSDBUtils.AddFilterParameter(smModule, "DQZCZK", "@FilterFrame.dsFilter.DQZCZK", GEPDataType.TGEPSBoolean, true);
            GEPSDBUtils.AddFilterParameter(smModule, "CXKSRQ", "@FilterFrame.dsFilter.CXKSRQ", GEPDataType.TGEPSDate, true);
            GEPSDBUtils.AddFilterParameter(smModule, "CXJSRQ", "@FilterFrame.dsFilter.CXJSRQ", GEPDataType.TGEPSDate, true);            
            // The value is a string built from the checkbox state at this moment; OnRebuild
            // registers it again so later checkbox changes reach the query.
            GEPSDBUtils.AddFilterParameter(smModule, "SYZT", GetSYZTs(), GEPDataType.TGEPSIntegerArray, true);
            // The default range runs from one month ago plus one day to today, in OLE Automation
            // day numbers. For example, if today is 15 March, the start is 16 February.
            this.FilterFrame.FilterRecord.SetAsFloat("CXKSRQ", DateTime.Today.AddMonths(-1).ToOADate() + 1);
            this.FilterFrame.FilterRecord.SetAsFloat("CXJSRQ", DateTime.Today.ToOADate());
        }        

        protected override void OnLoadData()
        {
            base.OnLoadData();
            if (!FExtFilterToolBarLoaded)
            {
                // The two radio links go to the front, and the status label and combo are placed
                // relative to btnFilter's position.
                tbFilter.CommandLinks.MoveTo(tbnDQFBZK, 0);
                tbFilter.CommandLinks.MoveTo(tbnLSFBZK, 1);    
                tbFilter.CommandLinks.MoveTo(tbnSYZTLabel, tbFilter.CommandLinks.IndexOf(btnFilter) - 1);
                tbFilter.CommandLinks.MoveTo(btnSYZT, tbFilter.CommandLinks.IndexOf(tbnSYZTLabel));
                FExtFilterToolBarLoaded = true;
            }
            IGSPTable vTable = null;
            try
            {
                // Any exception is recorded by the handler and not rethrown, so loading still
                // completes.
                GEPSRelationHandler.CheckModuleRelation(this.Module, ref vTable, cboSYZT.CheckedListBox, String.Empty);
            }
            catch (Exception vEx)
            {
                GEPSExceptHandler.Instance.SaveException(vEx);
            }
        }

        protected override void OnRebuild()
        {
            GEPSDBUtils.AddFilterParameter(smModule, "SYZT", GetSYZTs(), GEPDataType.TGEPSIntegerArray, true);
            base.OnRebuild();
        }

        protected override string GetMainTableName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Turns the checked indices into 1-based codes. For example, checked indices 0, 1 and 2
        /// give "[1,2,3,]", and nothing checked gives "[]".
        /// </summary>
        private string GetSYZTs()
        {
            string vRetString = "[";
            foreach (int index in cboSYZT.CheckedListBox.CheckedIndices)
            {
                vRetString += (index + 1).ToString() + ',';
            }
            return vRetString + "]";
        }

        protected override Boolean ShowFilterToolbar()
        {
            return true;
        }

        #endregion
    }
}
