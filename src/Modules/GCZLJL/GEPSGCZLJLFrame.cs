/*
 * Connects a bill form's unit-project field (DWGCID) and form-category field (DBGFID), and ties
 * each bill to a completion-archive volume. After data loads, triggers confirm before either field
 * changes, and a DWGCID change fills in a default DBGFID from a server query. A flag set on a user
 * insert and cleared on cancel or save makes the first save create the volume. Deletion first
 * drops selected records whose unit project already has a volume, deletes the rest together with
 * their volumes, and then reports the ones that were kept.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Modules.JGZLZJ;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.GCZLJL
{
	/// <summary>
	/// 模板类，类名必须为GEPSXXXXXFrame格式的命名
	/// 功能模块开发者在该类中重载基类（GEPSBillFrame或GEPSListFrame）中虚方法
	/// 实现相应的操作处理
	/// </summary>
	[GEPSTypeRegister(GEPSType.BillFrame, Key = "TGEPSGCZLJLFrame")]
	public class GEPSGCZLJLFrame : GEPSBillFrame
	{
		/// <summary>
		/// Both handlers are cached in fields so that OnDetachTriggers can detach the same delegate
		/// instances that OnAfterLoadData attached, even across repeated loads.
		/// </summary>
		private TGSPAfterUpdateFieldHandler _afterUpdateFieldHandler;
		private TGSPBeforeUpdateFieldHandler _beforeUpdateFieldHandler;
		/// <summary>
		/// True only between a user-initiated insert and the next save or cancel; OnAfterSave reads
		/// it to create the volume exactly once.
		/// </summary>
		private bool _isNewBill;
		private System.ComponentModel.IContainer components;

		public GEPSGCZLJLFrame()
			: base()
		{
			InitializeComponent();
		}

		#region 工程资料的单位工程和表格分类的联动处理
		/// <summary>
		/// 加载数据之后动作
		/// </summary>
		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();

			if (_beforeUpdateFieldHandler == null)
			{
				_beforeUpdateFieldHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateField);
			}
			TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillList,
				new string[] { "DWGCID", "DBGFID" }, _beforeUpdateFieldHandler, true, true);
			if (_afterUpdateFieldHandler == null)
			{
				_afterUpdateFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateField);
			}
			TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList,
				 "DWGCID", _afterUpdateFieldHandler, true, true);
		}

		/// <summary>
		/// 工程资料在值更新前事件
		/// </summary>
		/// <param name="field"></param>
		/// <param name="newValue"></param>
		/// <param name="isExprUpdate"></param>
		/// <param name="canChange"></param>
		private void DoBeforeUpdateField(Braletor.GSP.Core.IGSPField field, ref object newValue, bool isExprUpdate, ref bool canChange)
		{
			// Loads the current bill's detail rows; if there are none, the change goes through
			// without a prompt.
			IGSPTable detailTable = BizModel.TableByName("JG_ZLDJ_MX","");
			IGSPRecordList records = detailTable.CreateRecordList(string.Format("BillID={0}", CurrentBill.ID), null);
			if (records.Count > 0)
			{
				// Yes removes every detail row and leaves canChange as passed, so the new value is
				// accepted; No sets canChange false and keeps the old value.
				if (MsgBox.ConfirmDlgYesNo("该操作会清空所有的细表记录，是否继续？") == System.Windows.Forms.DialogResult.Yes)
				{
					BizModel.ModelIntf.BatchRemoveRecord(records);
					return;
				}
				canChange = false;
			}
		}

		/// <summary>
		/// 工程资料在值更新后事件
		/// </summary>
		/// <param name="field"></param>
		/// <param name="isExprUpdate"></param>
		private void DoAfterUpdateField(Braletor.GSP.Core.IGSPField field, bool isExprUpdate)
		{
			// Events stay paused during the lookup and the DBGFID write, and the finally block
			// resumes them even if the query throws.
			BizModel.ModelIntf.BeginPauseEvents();

			try
			{
				SetDefaultDWGC(field);
			}
			finally
			{
				BizModel.ModelIntf.EndPauseEvents();
			}
		}

		private void SetDefaultDWGC(Braletor.GSP.Core.IGSPField field)
		{
			using (GEPSSubModel tempModel = new GEPSSubModel { PersistentValue = "Module.GetDefaultDWGC" })
			{
				// The server query takes the bill's BZJGID and the DWGCID value that was just set.
				GEPSDBUtils.AddIntegerFilterParameter(tempModel, "BZJGID", CurrentBill.DataRecord.GetAsInteger("BZJGID"), true);
				GEPSDBUtils.AddIntegerFilterParameter(tempModel, "DWGCID", CurrentBill.DataRecord.GetAsInteger("DWGCID"), true);
				tempModel.Active();
				IGSPTable resultTable = tempModel.TableByName("Result", "");
				// A default is applied only when the query returns exactly one row; zero or
				// several rows leave DBGFID unchanged.
				if (resultTable.RecordCount == 1)
				{
					GEPSClientUtils.SyncModuleModel(BizModel, tblBillList.TableIntf, resultTable[0], "DBGFID",false);
					field.Record.SetAsInteger("DBGFID",resultTable[0].GetAsInteger("DBGFID"));
				}
			}
		}

		/// <summary>
		/// 卸载触发器词条表达式
		/// </summary>
		protected override void OnDetachTriggers()
		{
			base.OnDetachTriggers();
			TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new string[] { "DWGCID", "DBGFID" }, _afterUpdateFieldHandler, true);
			TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillList, new string[] { "DWGCID", "DBGFID" }, _beforeUpdateFieldHandler, true);
		}
		#endregion

		#region 创建或维护政资料组卷的处理
		/// <summary>
		/// 新增成功后操作
		/// </summary>
		/// <param name="record"></param>
		protected override void OnAfterInsertBill(Braletor.GSP.Core.IGSPRecord record)
		{
			base.OnAfterInsertBill(record);
            // Inserts made while the model is running a command (mode other than dcmNone) are not
            // marked as new, so no volume is created for them.
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcmNone)
            {
                return;
            }
			_isNewBill = true;
		}

		/// <summary>
		/// 取消编辑数据前动作(内部操作不响应)
		/// </summary>
		protected override void OnCancel()
		{
			base.OnCancel();
			_isNewBill = false;
		}

		/// <summary>
		/// 保存成功后执行自定义操作
		/// </summary>
		/// <param name="responseArguments"></param>
		protected override void OnAfterSave(Data.IGEPSArguments responseArguments)
		{
			base.OnAfterSave(responseArguments);
			if (_isNewBill)
			{
				GEPSJGZLZJFrame.CreateJGZLZJ(CurrentBill.DataRecord, ModuleContext);
				// Cleared so that later saves of the same bill do not create a second volume.
				_isNewBill = false;
			}
		}

		#endregion
		
		#region 删除工程资料管理
		/// <summary>
		/// 删除工程资料的时候，不能对已经生成竣工资料组卷的项目进行删除
		/// </summary>
		/// <param name="selectedRecords"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool CanDeleteGCZL(IGSPRecordList selectedRecords, out string message)
		{
			using (GEPSSubModel tempModel = new GEPSSubModel { PersistentValue = "Module.CanDeleteGCZL" })
			{
				// The IDs of all selected records go into one query, whose Result rows are matched
				// against those IDs below.
				List<int> zldjIDs = new List<int>();
				foreach (var record in selectedRecords)
				{
					zldjIDs.Add(record.ID);
				}
				GEPSDBUtils.AddIntegerListFilterParameter(tempModel, "ZLDJIDs", zldjIDs, true);
				tempModel.Active();
				IGSPTable resultTable = tempModel.TableByName("Result", "");
				if (resultTable.RecordCount == 0)
				{
					message = "删除成功！";
					return true;
				}
				//说明查到了竣工资料组卷，则不能删除
				List<string> errManes = new List<string>();
				// Iterates backward because matching records are removed during the loop. For
				// example, with selected IDs 5, 7 and 9 and a Result row for 7, record 7 is
				// removed and its unit-project name is added once, the method returns false, and 5
				// and 9 remain.
				for (int i = selectedRecords.Count - 1; i >= 0; i--)
				{
					if (resultTable.FindByID(selectedRecords[i].ID) != null)
					{
						var errName = selectedRecords[i].GetMasterRecord("~DWGCID").GetAsString("MC");
						if (!errManes.Contains(errName))
						{
							errManes.Add(errName);
						}
						// Removing a record changes the caller's list, which is how the later
						// steps in OnDelete skip the blocked records.
						selectedRecords.Remove(selectedRecords[i]);
					}
				}
				if (errManes.Count > 0)
				{
					message = string.Format("单位工程[{0}]对应的竣工资料组卷已存在，不能删除相对应的过程资料管理！", string.Join(",", errManes.ToArray()));
					return false;
				}
				message = "删除成功！";
				return true;
			}
		}

		/// <summary>
		/// 删除之前执行相应的操作
		/// </summary>
		/// <param name="selectedRecords"></param>
		protected override void OnDelete(IGSPRecordList selectedRecords)
		{
			string message;
			// Must run before base.OnDelete and DeleteJGZLZJ, because it removes blocked records
			// from selectedRecords; the message is shown only when some records were kept.
			var canDelete = CanDeleteGCZL(selectedRecords, out message);
			//删除竣工资料组卷
			base.OnDelete(selectedRecords);
			GEPSJGZLZJFrame.DeleteJGZLZJ(selectedRecords, ModuleContext);
			if (!canDelete)
			{
				MsgBox.PromptDlg(message);
			}
		}

		#endregion
		
		/// <summary>
		/// 清理类用的资源
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
