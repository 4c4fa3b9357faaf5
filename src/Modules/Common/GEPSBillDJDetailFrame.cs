/*
 * Base detail frame for grids that list selected bills: the select-bill and browse-bill actions
 * forward to virtual OnSelectBill and OnBrowseBill, which subclasses fill in. When the owning
 * module frame is an IGEPSBillModule, OnInit subscribes to the grid setting's AfterActive event
 * and OnDone removes the subscription. On each activation, every table setting gets a read-only
 * rule built from GetReadonlyExpr. While grid events are bound, the 审批状态 column is hidden unless
 * one of the codes from GetDJMXModuleCode has a deploy record with CanAudit set.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Controls;

namespace Braletor.GEPS.Business.Modules.Common
{
	#region 选择单据明细窗体基类
	[GEPSTypeRegister(GEPSType.GEPSModuleFrame, Key = "TGEPSBillDJDetailFrame", DisplayName="选择单据明细窗体基类")]
	[System.ComponentModel.ToolboxItem(false)]
	public partial class GEPSBillDJDetailFrame : GEPSBillGridDetailFrame
	{
		#region 构造函数
		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public GEPSBillDJDetailFrame()
		{
			InitializeComponent();
		}
		#endregion

		#region 方法和事件处理

		/// <summary>
		/// 选择单据实现函数，由子类覆盖
		/// </summary>
		protected virtual void OnSelectBill()
		{
		}

		/// <summary>
		/// 查看单据实现函数，由子类覆盖
		/// </summary>
		protected virtual void OnBrowseBill()
		{
		}

		private void acSelectBillExecute(object Sender, EventArgs e)
		{
			this.OnSelectBill();
		}

		private void acBrowseBillExecute(object Sender, EventArgs e)
		{
			this.OnBrowseBill();
		}

		/// <summary>
		/// Adds one new rule per table setting each time AfterActive fires.
		/// </summary>
		private void DoAfterActiveGridSetting(object Sender, System.EventArgs e)
		{
			for (int i = 0; i < ggBillDetail.GridSetting.TableSettings.Count; i++)
			{
				GSPDBReadonlyRule LRule = ggBillDetail.GridSetting.TableSettings[i].Rules.Insert(-1, GSPGridRuleType.DBReadOnlyRule) as GSPDBReadonlyRule;
				(LRule as GSPDBGridRule).RuleName = "统一处理细表只读";
				(LRule as GSPDBGridRule).RecordCondition = GetReadonlyExpr();
				LRule.Readonly = true;
			}
		}

		protected internal string GetReadonlyExpr()
		{
            // Rows become read-only when the referenced bill's SHBZ is 2, or when SHBZ is 0 and
            // either JSBZ or JZBZ is true.
            return " (@dsBillList.~DJID.SHBZ=2) or  ( (@dsBillList.~DJID.SHBZ = 0) and ( @dsBillList.~DJID.JSBZ or @dsBillList.~DJID.JZBZ ) ) ";
		}


		/// <summary>
		/// 单据明细的对上模块编码，格式为：分号分割单据明细对上模块编码;准备用于活化支持判断
		/// </summary>
		/// <returns></returns>
		protected internal virtual string GetDJMXModuleCode()
		{
			// With this empty default, Split gives one empty code. The column stays visible only
			// if a deploy record found for that empty code has CanAudit set.
			return string.Empty;
		}
		#endregion

		#region 事件响应函数(重载)

		protected override void OnDone()
		{
			ggBillDetail.GridSetting.AfterActive -= DoAfterActiveGridSetting;
			base.OnDone();
		}

		protected override void OnInit()
		{
			base.OnInit();
			if (this.ModuleFrame is IGEPSBillModule)
			{
				ggBillDetail.GridSetting.AfterActive += DoAfterActiveGridSetting;
			}
		}

		protected virtual void ggBillDetail_BeginBindEvents(object sender, EventArgs e)
		{
			// 审批状态列的隐藏操作

			//根据对上模块来判断是否需要隐藏审批状态列
			string[] LDJMXModuleCOdeList = GetDJMXModuleCode().Split(';');

			bool LIsAudit = false;
			// The loop stops at the first code whose deploy record allows audit; a missing record
			// counts as false.
			foreach (string LDJMXModuleCode in LDJMXModuleCOdeList)
			{
				IGSPRecord LModuleDeployRecord = GEPSClientRuntime.Session._GetModuleDeployRecord(LDJMXModuleCode, this.ModuleContext.EntDeploy);
				LIsAudit = LModuleDeployRecord != null && LModuleDeployRecord.GetAsBoolean("CanAudit");
				if (LIsAudit)
				{
					break;
				}
			}

			if (!LIsAudit)
			{
				GSPDBColSetting LColSetting = ggBillDetail.GridSetting.ColSettings.FindColSetting("审批状态");

				if (LColSetting != null)
					LColSetting.Visible = false;
			}
		}
		#endregion
    }
	#endregion

}
