/*
 * Detail grid frame for the bill's detail table. Once data has loaded, it attaches a before-insert
 * trigger to that table and detaches it again in OnDetachTriggers, reusing one cached delegate for
 * both calls. The trigger blocks inserts while the current bill has no WXRQ value. When the
 * current detail record belongs to tblWXX's table, it also clears CBKMID and zeroes _JE. OnInit
 * binds tblWXX to BizDB, and OnLoadData then activates the filtered view over it. The delete
 * action refuses to delete anything if a selected row is a default item.
 */
using System;
using System.ComponentModel;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using System.Windows.Forms;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.CLWXD
{
	[ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Form, Key = "TGEPSCLWXDMXDetailFrame", DisplayName = "材料维修单-材料明细")]
	public partial class GEPSCLWXDMXDetailFrame : GEPSBillGridDetailFrame
	{
        //维修项批量新增的时候进行编辑
        private TGSPBeforeInsertRecordHandler _beforeInsertWXXHanlder;
        /// <summary>
        /// 窗体构造函数。
        /// </summary>
		public GEPSCLWXDMXDetailFrame()
		{
			InitializeComponent();
		}

        //在这里绑定触发器
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The delegate is created only once, so attach and detach get the same instance and
            // repeated loads do not build new ones.
            if (_beforeInsertWXXHanlder == null)
            {
                _beforeInsertWXXHanlder = new TGSPBeforeInsertRecordHandler(OnBeforeWXXInsertRecord);
            }
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.tblBillDetail.TableIntf, _beforeInsertWXXHanlder, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.tblBillDetail.TableIntf,
       _beforeInsertWXXHanlder, true);
            base.OnDetachTriggers();
        }

        protected void OnBeforeWXXInsertRecord(int index, IGSPRecord record, ref bool canInsert)
        {
            // Any command mode other than dcmNormal returns at once, so neither the date check nor
            // the field reset runs for batch inserts.
            if (record.Table.Model.DoCommandMode != TGSPDoCommandMode.dcmNormal)
            {//如果是批量插入，这个时候取到的工作记录的是null
                return;
            }
            if (CurrentBill.DataRecord.GetIsNull("WXRQ")) 
            {
                MsgBox.PromptDlg("增加维修项前请先为单据填写维修日期!");
                // Setting canInsert to false rejects the insert, and the user is prompted to fill
                // in the date first.
                canInsert = false;
                return;
            }
            // This compares the table of dsBillDetail's current record, not the incoming record
            // parameter, with tblWXX's table name. The values below are written through
            // dsBillDetail.
            if (string.Equals( dsBillDetail.CurrentRecord.Table.Name , tblWXX.TableName))
            {//如果是批量新增维修项，要将科目清空。
                dsBillDetail.SetDataIsNull("CBKMID", true);
                dsBillDetail.SetValue("_JE", 0);
            }
        }

        

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The view reads tblWXX, so it can only open after OnInit has given that table its
            // database.
            vwFilteredWXX.Active();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves tblWXX.Database null, so it is bound here before any view over
            // it is activated.
            this.tblWXX.Database = BizDB;
        }

        private void acDetailDel_Executing(object sender, EventArgs e)
        {
            IGSPRecordList records = null;
            records = this.ggBillDetail.GetSelectedRecords();
            if (records == null)
                return;

            // All selected rows are checked before any deletion. One row whose CLMX is "其他"
            // cancels the whole delete, and tables without a CLMX field skip the test.
            for (int i = 0; i < records.Count; i++)
            {
                if (records[i].Table.TableSchema.FieldSchemas.Find("CLMX") != null && "其他" == records[i].GetAsString("CLMX"))
                {
                    MsgBox.PromptDlg("系统默认的维修项不能删除!");
                    return;
                }
            }

            // A single confirmation covers all selected rows.
            if (MsgBox.ConfirmDlgYesNo("确定要删除选中记录？") == System.Windows.Forms.DialogResult.No)
                return;
            for (int i = 0; i < records.Count; i++)
            {
                records[i].Delete();
            }
            // The command is logged only after every selected record has been deleted.
            LogCommand();

        }
	}
}
