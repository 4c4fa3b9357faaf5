/*
 * Runs a bill form built on GEPSBillFrame: field triggers on the bill-list table keep LX,
 * ZJZFLXID, SKDWID and HTID consistent and refill amount fields from server submodels, and a save
 * hook blocks saving when those amounts exceed their limits. The trigger delegates are created
 * once in the constructor, attached in OnAfterLoadData and detached in OnDetachTriggers.
 * CalcCumulativeValues and DoBeforeSave share filter setup through AddHTFilterParams and
 * AddGYSFilterParams, which write into both smCalcJSJE and smCalcLJJE. Monthly figures come from a
 * new submodel that GetBYJESubModel builds on every call. Toolbar actions open detail, contract
 * and fund-plan views for the current record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1Command;

using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.FKSQD
{
	/// <summary>
	/// 付款申请单界面
	/// </summary>
	[GEPSTypeRegister(GEPSModuleTypes.MT_FKSQD, DisplayName = "付款申请单", Key = "TGEPSFKSQDFrame")]
	public partial class GEPSFKSQDFrame : GEPSBillFrame
	{
		#region 枚举类型
		/// <summary>
		/// These numbers are compared directly with the record's integer LX field and with the
		/// ZFLXSX column of the System_ZJZFLXOption table, so changing a value changes which
		/// records match.
		/// </summary>
		public enum GEPSZFLXSX
		{
			zflxsxCLF = 1, 		//材料费
			zflxsxJXSYF = 2, 	//机械使用费
			zflxsxRGF = 3, 	//人工费
			zflxsxZYFBF = 4,	//专业分包费
            zflxsxQTFY = 5,     //其他费用
            zflxsxQTDW = 6,      //其他单位
		}
		#endregion

		#region 触发器Handler
		/// <summary>
		/// Set by DoChangeHT just before it writes ZJZFLXID and LX itself. While it is set,
		/// BeforeChangeZJZFLXID shows no prompt and DoChangeLX leaves SKDWID and HTID alone.
		/// DoChangeLX clears it again every time it runs.
		/// </summary>
		private bool isChangeLXByChangeHT; //是否因合同修改了类型信息，标识变更类型的触发器不再执行
		/// <summary>
		/// All nine trigger delegates live in fields so that the same instances are passed to both
		/// the Attach and the Detach calls; a new delegate would not match the one already
		/// attached.
		/// </summary>
		private TGSPBeforeUpdateFieldHandler _beforeUpdateZJZFLXIDHandler;
		private TGSPAfterUpdateFieldHandler _changeLXHandler;
		private TGSPAfterUpdateFieldHandler _changeSKDWHandler;
		private TGSPAfterUpdateFieldHandler _changeHTHandler;
        private TGSPAfterUpdateFieldHandler _changeFKRQHandler;       //付款日期变化时的响应
        private TGSPBeforeUpdateFieldHandler _beforeUpdateSQJEHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateSQJEHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateYZFHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateZJZFLXIDHandler;
		#endregion

        /// <summary>
        /// Used only by DetailHandler, to read the caption of the tab it looks for on the opened
        /// contract form.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSFKSQDFrame));
        /// <summary>
        /// Holds the last submodel built by GetBYJESubModel so that the next call can dispose it
        /// before creating a replacement.
        /// </summary>
        private GEPSSubModel _byjeSubModel;

		public GEPSFKSQDFrame()
		{
			// The designer components, including smCalcJSJE, smCalcLJJE and the actions, must
			// exist before anything else uses them. The delegates are created here but only
			// attached once data has been loaded.
			InitializeComponent();

			_beforeUpdateZJZFLXIDHandler = new TGSPBeforeUpdateFieldHandler(BeforeChangeZJZFLXID);
			_changeLXHandler = new TGSPAfterUpdateFieldHandler(DoChangeLX);
			_changeSKDWHandler = new TGSPAfterUpdateFieldHandler(DoChangeSKDW);
            _changeHTHandler = new TGSPAfterUpdateFieldHandler(DoChangeHT);
            _changeFKRQHandler = new TGSPAfterUpdateFieldHandler(DoChangeSQRQ);
            _beforeUpdateSQJEHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateSQJE);
            _afterUpdateSQJEHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateSQJE);
            _afterUpdateYZFHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateYZF);
            _afterUpdateZJZFLXIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateZJZFLXID);
		}


        /// <summary>
        /// Maps LX to the query type used by the detail form and both calculation submodels. LX 6
        /// gives 4, and every other value gives LX minus 1: for example, LX 1 gives 0 and LX 5
        /// gives 4. LX 5 and LX 6 therefore both produce 4.
        /// </summary>
        private int GetCXLX()
        {
            return (CurrentBill.DataRecord.GetAsInteger("LX") == (int)GEPSZFLXSX.zflxsxQTDW ? 4 : CurrentBill.DataRecord.GetAsInteger("LX") - 1);
        }

        #region 主表操作按钮事件
		/// <summary>
		/// 点击查看结算支付明细工具条按钮
		/// </summary>
		private void acBrowseJSZFMX_Executing(object sender, EventArgs e)
		{
			// An empty bill has no record to read SQRQ, HTID or DJID from.
			if (CurrentBill.IsEmpty)
				return;

			// Zero OLE Automation days, passed as the start date. The end date is the bill's SQRQ,
			// which is stored as an OLE Automation float.
			DateTime JSKSRQ=DateTime.FromOADate(0);
            DateTime sqrqTime = DateTime.FromOADate(CurrentBill.DataRecord.GetAsFloat("SQRQ"));
			// A contract takes priority: when HTID is set, SKDWID is replaced by -1, and when HTID
			// is null, the contract argument is -1 and SKDWID is used. The action's EnableExpr
			// already requires SKDWID to be non-null.
			if (!CurrentBill.DataRecord.GetIsNull("HTID"))
			{
                GEPSJSZFMXForm.Execute(this, CurrentBill.DataRecord.GetAsInteger("HTID"), -1, ModuleContext.OrgID, JSKSRQ, sqrqTime,
                    CurrentBill.DataRecord.GetAsInteger("DJID"), GetCXLX());
			}
			else
			{
                GEPSJSZFMXForm.Execute(this, -1, CurrentBill.DataRecord.GetAsInteger("SKDWID"), ModuleContext.OrgID, JSKSRQ, sqrqTime,
                    CurrentBill.DataRecord.GetAsInteger("DJID"), GetCXLX());
			}
		}

		/// <summary>
		/// 点击查看合同支付条款工具条按钮
		/// </summary>
        void acViewHTZFTK_Executing(object sender, EventArgs e)
        {
		    // Follows the HTID link to the contract's own record. acViewHTZFTK_Updating keeps the
		    // action disabled while HTID is null, so this lookup has a target.
		    IGSPRecord htRecord = CurrentBill.DataRecord.GetMasterRecord("~HTID");
		    var djlx = htRecord.GetAsString("DJLX");

            // Opens the contract in a module context for the contract's BZJGID rather than this
            // form's org. DetailHandler runs on the opened module so that it can switch to a tab.
            GEPSModuleUtils.BrowseBill(djlx, new[] { htRecord.GetAsInteger("DJID") }, new GEPSModuleContext(htRecord.GetAsInteger("BZJGID")),
                new GEPSModuleUtils.GEPSBrowseBillHandler(DetailHandler), "*", false, true, "ZFFS", false, true, default(ViewMode), false, "", false, null);
		}

        void acViewHTZFTK_Updating(object sender, EventArgs e)
        {
            // Enabled only when the base enable state allows it, the bill is non-empty and a
            // contract is chosen.
            acViewHTZFTK.Enabled = acViewHTZFTK.EnableState && !CurrentBill.IsEmpty && !CurrentBill.DataRecord.GetIsNull("HTID");
        }

        private int GetFKLX()
        {
            //返回申请的付款类型
            return GetConfigEnumVal("FKLX");
        }

        /// <summary>
        /// Selects the first tab whose text equals the resHTZFFSCaption resource string. If no tab
        /// matches, the current selection stays as it is.
        /// </summary>
        private void DetailHandler(IGEPSBillModule iBillModule)
        {
            var frmHT = iBillModule as HT.GEPSHTFrame;
            GEPSTabControl frm = frmHT.PageControl;

            for (int i = 0; i < frm.TabPages.Count; i++)
            {
                if (frm.TabPages[i].Text.Equals(resources.GetString("resHTZFFSCaption")))
                {
                    frm.SelectedTabPageIndex = i;
                    break;
                }
            }
        }

        #endregion

        #region 触发器

        #region 资金支付类型更改之前触发器

		/// <summary>
        /// 资金支付类型更改之前事件处理函数
		/// </summary>
        private void BeforeChangeZJZFLXID(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
		{
			// A null field needs no check. When the change comes from DoChangeHT, nothing will be
			// cleared, so there is nothing to confirm.
			if (AField == null || isChangeLXByChangeHT)
				return;

                if ((AField.Record.GetIsNull("SKDWID") == true) && (AField.Record.GetIsNull("HTID") == true))
				{
					//收款单位和合同信息为空，不用提示。
					return;
				}
				else
				{
					int zflxsx = 0;

                    // Finds the option row for the proposed ID and reads its ZFLXSX. If the row is
                    // missing, zflxsx stays 0, which differs from any enum value, so the prompt
                    // still appears.
                    IGSPRecord record = BizModel.TableByName("System_ZJZFLXOption", "").FindByID(Convert.ToInt32(ANewValue));
					if (record != null)
                        zflxsx = record.GetAsInteger("ZFLXSX");

					// The prompt appears only when the new option's type differs from the current
					// LX. In that case DoAfterUpdateZJZFLXID will write a different LX, and
					// DoChangeLX will then clear SKDWID and HTID. Answering No sets ACanChange to
					// false, which vetoes the change.
					if (zflxsx != AField.Record.GetAsInteger("LX"))
					{
						ACanChange = MsgBox.ConfirmDlgYesNo("该操作将清空收款单位、合同编号、合同名称，是否继续?") == DialogResult.Yes;
					}

				}
		}

		/// <summary>
		/// 类型发生改变，根据业务规则作出响应
		/// </summary>
        protected void DoChangeLX(IGSPField AField, bool AIsExprUpdate)
		{
            // When the user changes the type, the chosen unit and contract no longer belong to it,
            // so both are cleared. Clearing them in turn fires DoChangeSKDW and DoChangeHT.
            if (AField != null && isChangeLXByChangeHT == false && AField.Record != null)
			{
                AField.Record.SetIsNull("SKDWID", true);
                AField.Record.SetIsNull("HTID", true);
			}

            // Reset on every run, so the flag covers only the single LX write that DoChangeHT
            // makes.
            isChangeLXByChangeHT = false;
		}

		#endregion

        #region DoChangeSKDW/DoChangeHT 合同或收款单位发生变更时的处理

		/// <summary>
        /// 收款单位发生变更时的处理
		/// </summary>
        private void DoChangeSKDW(IGSPField AField, bool AIsExprUpdate)
		{
			// With a unit selected, the totals are recalculated; CalcCumulativeValues(false) does
			// this only while HTID is null, so contract-based totals are never overwritten. The
			// ten totals are zeroed only when both the unit and the contract are empty.
			if (!AField.IsNull)
				CalcCumulativeValues(false);
			else if (AField.Record.GetFieldByName("HTID").IsNull)
			{
				AField.Record.SetAsFloat("HTJE", 0);
				AField.Record.SetAsFloat("LJJSJE", 0);
				AField.Record.SetAsFloat("LJFKJE", 0);
				AField.Record.SetAsFloat("BGHHTJE", 0);
				AField.Record.SetAsFloat("LJLYJE", 0);
				AField.Record.SetAsFloat("LJDKJE", 0);
				AField.Record.SetAsFloat("LJPFJE", 0);
				AField.Record.SetAsFloat("LJYFKJE", 0);
				AField.Record.SetAsFloat("LJHKYFKJE", 0);
				AField.Record.SetAsFloat("LJDKPF", 0);
			}

            // Monthly plan and approval figures need both a unit and a fund type. If either is
            // missing, they are set to 0.
            if ((!AField.IsNull) && (!AField.Record.GetIsNull("ZJZFLXID")))
			{
				CalcBYJHPFValues(false);
			}
			else
			{
				CurrentBill.DataRecord.SetAsFloat("BYJHJE", 0);
				CurrentBill.DataRecord.SetAsFloat("BYPFJE_BHBZ", 0);
			}
		}

		/// <summary>
        /// 合同发生变更时的处理
		/// </summary>
        private void DoChangeHT(IGSPField AField, bool AIsExprUpdate)
		{
			// A chosen contract recalculates from the contract. A cleared contract falls back to
			// the unit's totals when SKDWID is still set, and zeroes the ten totals when it is
			// not.
			if (!AField.IsNull)
				CalcCumulativeValues(true);
			else if (AField.Record.GetFieldByName("SKDWID").IsNull)
			{
				AField.Record.SetAsFloat("HTJE", 0);
				AField.Record.SetAsFloat("LJJSJE", 0);
				AField.Record.SetAsFloat("LJFKJE", 0);
				AField.Record.SetAsFloat("BGHHTJE", 0);
				AField.Record.SetAsFloat("LJLYJE", 0);
				AField.Record.SetAsFloat("LJDKJE", 0);
				AField.Record.SetAsFloat("LJPFJE", 0);
				AField.Record.SetAsFloat("LJYFKJE", 0);
				AField.Record.SetAsFloat("LJHKYFKJE", 0);
				AField.Record.SetAsFloat("LJDKPF", 0);
			}
			else
				CalcCumulativeValues(false);

			// 根据选择的合同类型带出默认的资金性质和类型
            if (!AField.IsNull)
            {
				//合同编号有变化，并且没有有效的类型， 也不用考虑到改变收款单位的情况了。	
                if ((AField.Record.GetIsNull("ZJZFLXID") == true) || (AField.Record.GetIsNull("LX") == true ))
				{
                    // Set before the writes below so that the ZJZFLXID and LX triggers they fire
                    // neither prompt nor clear SKDWID and HTID.
                    isChangeLXByChangeHT = true;   //标识现在正在因修改合同修改类型
                    string htlx = AField.Record.GetMasterRecord("~HTID").GetAsString("DJLX");
						
					//材料采购合同、材料租赁合同、设备购置合同
                    if (htlx == GEPSModelTypes.DJ_CLCGHT || htlx == GEPSModelTypes.DJ_CLZLHT ||
                        htlx == GEPSModelTypes.DJ_SHGYHT)
					{
						//默认为材料费
                        AField.Record.SetAsInteger("ZJZFLXID", 1);
                        // ZJZFLXID and LX get the same number here and in the branches below, so
                        // the option ID is taken to equal its ZFLXSX type value. Contract types
                        // not listed leave both fields unchanged.
                        AField.Record.SetAsInteger("LX", 1);
					}
						//机械租赁合同、机械安拆合同、机械购置合同
                    else if (htlx == GEPSModelTypes.DJ_JXZLHT || htlx == GEPSModelTypes.DJ_JXACHT ||
                        htlx == GEPSModelTypes.DJ_JXGZHT)
					{
						//默认为机械费
                        AField.Record.SetAsInteger("ZJZFLXID", 2);
                        AField.Record.SetAsInteger("LX", 2);
					}
						//劳务分包合同
                    else if (htlx == GEPSModelTypes.DJ_LWFBHT)
					{
						//默认为劳务费
                        AField.Record.SetAsInteger("ZJZFLXID", 3);
                        AField.Record.SetAsInteger("LX", 3);
					}
						//专业分包合同
                    else if(htlx == GEPSModelTypes.DJ_ZYFBHT)
					{
						//默认为专业分包费
                        AField.Record.SetAsInteger("ZJZFLXID", 4);
                        AField.Record.SetAsInteger("LX", 4);
					}
						//其它支出合同
                    else if(htlx == GEPSModelTypes.DJ_QTZCHT)
					{
                        // For this contract type the option ID is not assumed. The row with ZFLXSX
                        // 5 is looked up, and it is applied only if exactly one such row exists.
                        IGSPTable zjzfTable = smModule.TableByName("System_ZJZFLXOption", "");
                        IGSPRecordList recList = zjzfTable.CreateRecordList("ZFLXSX = 5", null);
						if(recList.Count==1)
						{
                            AField.Record.SetAsInteger("LX", recList[0].GetAsInteger("ZFLXSX"));
                            AField.Record.SetAsInteger("ZJZFLXID", recList[0].GetAsInteger("ZJZFLXID"));
						}
					}
				}
			}
		}

        /// <summary>
        /// Attached to SQRQ through _changeFKRQHandler. The date is a filter parameter in both
        /// calculation submodels, so changing it refreshes the totals. The contract is used when
        /// HTID is set, and otherwise the unit.
        /// </summary>
        private void DoChangeSQRQ(IGSPField AField, bool AIsExprUpdate)
        {
            if (CurrentBill.DataRecord.GetIsNull("HTID") && CurrentBill.DataRecord.GetIsNull("SKDWID"))
                return;

            if(CurrentBill.DataRecord.GetIsNull("HTID"))
                CalcCumulativeValues(false);
            else
                CalcCumulativeValues(true);

            // As in DoChangeSKDW, monthly figures need a unit and a fund type. Unlike that
            // handler, nothing is zeroed here when either is missing.
            if (!AField.Record.GetIsNull("SKDWID") &&  (!AField.Record.GetIsNull("ZJZFLXID")) )
            {
                CalcBYJHPFValues(false);
            }
        }

		#endregion

        #region 更改申请金额之前，保存旧的金额

		/// <summary>
		/// 更改申请金额之前，保存旧的金额
		/// </summary>
		private void DoBeforeUpdateSQJE(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
		{
			// Copies the current SQJE into the OldSQJE field while the old value is still in
			// place, for DoAfterUpdateSQJE to compare against.
			AField.Owner.SetAsFloat("OldSQJE", AField.Owner.GetAsFloat("SQJE"));
		}

		/// <summary>
		/// 更改申请金额之后，如果付款金额与申请金额相等，随之更改
		/// </summary>
		private void DoAfterUpdateSQJE(IGSPField AField, bool AIsExprUpdate)
		{
			// FKJE follows the new SQJE only if it still equalled the old one. For example, SQJE
			// 500 and FKJE 500, with SQJE changed to 600, makes FKJE 600; with FKJE at 450, it
			// stays 450. The comparison is exact floating-point equality.
			if (AField.Owner.GetAsFloat("OldSQJE") == AField.Owner.GetAsFloat("FKJE"))
				AField.Owner.SetAsFloat("FKJE", AField.AsFloat);
		}

        #endregion

        #region 已支付、资金支付类型更改之后

		/// <summary>
		/// 设为已支付时，付款日期取当天
		/// </summary>
		private void DoAfterUpdateYZF(IGSPField AField, bool AIsExprUpdate)
		{
			// Unchecking leaves FKRQ as it was. The date is written to the current record of
			// dsBillList, not to AField.Record.
			if (AField.AsBoolean)
				dsBillList.CurrentRecord.SetValue("FKRQ", DateTime.Today);
		}

		/// <summary>
		/// 资金支付类型更改之后，同步类型并重新计算本月计划付款、本月计划批复
		/// </summary>
		private void DoAfterUpdateZJZFLXID(IGSPField AField, bool AIsExprUpdate)
		{
			// LX is copied from ZFLXSX on the linked option record. This write fires DoChangeLX,
			// which clears SKDWID and HTID unless DoChangeHT is the source of the change.
			if (!AField.IsNull)
				AField.Record.SetValue("LX", AField.MasterRecord.GetValue("ZFLXSX"));
			else
				AField.Record.SetIsNull("LX", true);

			if (!AField.IsNull && !AField.Record.GetIsNull("SKDWID"))
			{
				CalcBYJHPFValues(false);
			}
			else
			{
				CurrentBill.DataRecord.SetAsFloat("BYJHJE", 0);
				CurrentBill.DataRecord.SetAsFloat("BYPFJE_BHBZ", 0);
			}
		}

        #endregion

        #region 本月计划付款、本月计划批复部分，根据收款单位，资金类型变化进行计算，

        /// <summary>
        /// 根据收款单位，资金类型变化，计算本月计划付款、本月计划批复
        /// </summary>
        private void CalcBYJHPFValues(bool isGK)
        {
            // The submodel returns a Result table. Values are copied only when it has exactly one
            // row; zero rows or several rows leave both fields at 0.
            IGSPModel sm = GetBYJESubModel(isGK);
            IGSPTable tbl = sm.TableByName("Result",""); 
            if (tbl.RecordCount == 1)
            {
                CurrentBill.DataRecord.SetValue("BYJHJE", tbl[0].GetValue("BYJHJE"));
                CurrentBill.DataRecord.SetValue("BYPFJE_BHBZ", tbl[0].GetValue("BYPFJE"));
            }
            else
            {
                CurrentBill.DataRecord.SetAsFloat("BYJHJE", 0);
                CurrentBill.DataRecord.SetAsFloat("BYPFJE_BHBZ", 0);
            }
        }

        /// <summary>
        /// 得到本月计划付款、本月计划批复的值
        /// </summary>
        private IGSPModel GetBYJESubModel(bool isGK)
        {
            // Every call creates a new submodel, so the previous one is disposed first to avoid
            // keeping one alive per call.
            if (_byjeSubModel != null)
                _byjeSubModel.Dispose();
            GEPSSubModel sub = _byjeSubModel = new GEPSSubModel();
            {
                sub.PersistentValue = "MODULE.FKSQD.BYJE";
                sub.Owner = this;
                // FKSQDID takes the bill ID at call time, while SKDWID, ZJZFLXID and SQRQ are
                // expressions bound to the current dsBillList record. IsGK is true only from the
                // save check.
                GEPSDBUtils.AddIntegerFilterParameter(sub, "FKSQDID", CurrentBill.ID, true);
                GEPSDBUtils.AddFilterParameter(sub, "SKDWID", "@dsBillList.SKDWID", GEPDataType.Integer, true);
                GEPSDBUtils.AddFilterParameter(sub, "ZJZFLXID", "@dsBillList.ZJZFLXID", GEPDataType.Integer, true);
                GEPSDBUtils.AddFilterParameter(sub, "SQRQ", "@dsBillList.SQRQ", GEPDataType.SmallDateTime, true);
                GEPSDBUtils.AddBooleanFilterParameter(sub, "IsGK", isGK, true);
                
                sub.Active();

                // The returned interface belongs to _byjeSubModel and becomes invalid on the next
                // call, so callers read it at once.
                return sub.ModelIntf;
            }
        }

        #endregion

        #region 计算合同/供应商收款应付款的相关内容CalcCumulativeValues

        /// <summary>
		/// 计算合同或供应商收款应付款的相关内容
		/// </summary>
		/// <param name="AIsHT">是否是合同收款</param>
		private void CalcCumulativeValues(bool AIsHT)
		{
			// False with a contract present returns without changing anything. Contract totals
			// take priority, and callers may pass false after a unit change.
			if (AIsHT)
			{
				AddHTFilterParams();
			}
			else if (dsBillList.CurrentRecord.GetFieldByName("HTID").IsNull)
			{
				AddGYSFilterParams();
			}
			else
				return;

            // These parameters plus the HT or GYS ones decide what smCalcJSJE returns. The first
            // call activates the submodel and later calls rebuild it with the new values.
            GEPSDBUtils.AddIntegerFilterParameter(smCalcJSJE, "CXLX", GetCXLX(), true);
            GEPSDBUtils.AddIntegerFilterParameter(smCalcJSJE, "FKSQDJID", dsBillList.ID,true);
            GEPSDBUtils.AddIntegerFilterParameter(smCalcJSJE, "OrgID", ModuleContext.OrgID,true);
            GEPSDBUtils.AddFilterParameter(smCalcJSJE, "SQRQ", "@dsBillList.SQRQ", GEPDataType.SmallDateTime, true);
            GEPSDBUtils.AddIntegerFilterParameter(smCalcJSJE, "DJID", CurrentBill.DJID, true);

            if (smCalcJSJE.Actived)
                smCalcJSJE.Rebuild();
            else
			    smCalcJSJE.Active();

            IGSPTable resultTbl = smCalcJSJE.FindTable("Business","CalcResult");
			// Copies the ten totals from the single CalcResult row. With any other row count, all
			// ten are set to 0, the same set of fields the triggers zero.
			if (resultTbl.RecordCount == 1)
			{
				dsBillList.CurrentRecord.SetAsFloat("HTJE", resultTbl.GetRecords(0).GetAsFloat("HTJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJJSJE", resultTbl.GetRecords(0).GetAsFloat("LJJSJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJFKJE", resultTbl.GetRecords(0).GetAsFloat("LJFKJE"));
				dsBillList.CurrentRecord.SetAsFloat("BGHHTJE", resultTbl.GetRecords(0).GetAsFloat("BGHHTJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJLYJE", resultTbl.GetRecords(0).GetAsFloat("LJLYJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJDKJE", resultTbl.GetRecords(0).GetAsFloat("LJDKJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJPFJE", resultTbl.GetRecords(0).GetAsFloat("LJPFJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJYFKJE", resultTbl.GetRecords(0).GetAsFloat("LJYFKJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJHKYFKJE", resultTbl.GetRecords(0).GetAsFloat("LJHKYFKJE"));
				dsBillList.CurrentRecord.SetAsFloat("LJDKPF", resultTbl.GetRecords(0).GetAsFloat("LJDKPF"));
			}
			else
			{
				dsBillList.CurrentRecord.SetAsFloat("HTJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJJSJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJFKJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("BGHHTJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJLYJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJDKJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJPFJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJYFKJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJHKYFKJE", 0);
				dsBillList.CurrentRecord.SetAsFloat("LJDKPF", 0);
			}
		}

		/// <summary>
		/// Runs only for enterprise projects with the BYXCJHFK org option on, and only for type and
		/// unit combinations accepted by IsInZJJHWD.
		/// </summary>
		private void DoCheckGK_BYXCJHFK(ref bool canSave)
		{
			if (!ModuleContext.EntProject)
				return;

            bool option = OrgOption.GetAsBoolean("BYXCJHFK");
			if (!option)
				return;
			
			if (!IsInZJJHWD())
				return;

			IGSPModel sm = GetBYJESubModel(true);
			IGSPTable result = sm.TableByName("Result", "");

			// Unlike CalcBYJHPFValues, this uses the first row whenever one exists. With no row,
			// every submodel amount counts as 0.
			IGSPRecord rec = result.RecordCount > 0 ? result.GetRecords(0) : null;

            // The check is BYPFJE + FKJE + BYDKJE + DKJE against BYJHJE. For example, 600 + 300 +
            // 50 + 0 = 950 against a plan of 900 fails with the warning. With no result row and
            // FKJE > 0, the limit is 0, so the check always fails.
            double user = (rec == null ? 0.0 : rec.GetAsFloat("BYPFJE")) + CurrentBill.DataRecord.GetAsFloat("FKJE") +
                (rec == null ? 0.0 : rec.GetAsFloat("BYDKJE")) + CurrentBill.DataRecord.GetAsFloat("DKJE");
			double gk = rec == null ? 0.0 : rec.GetAsFloat("BYJHJE");
			if (user > gk)
			{
				MsgBox.WarningDlg(string.Format("付款申请单本月批复金额加本月抵扣金额{0:#,##0.00}不能大于本月计划金额{1:#,##0.00}", user, gk));
				canSave = false;
			}
		}

		/// <summary>
		/// Decides from LX and the unit's type whether the monthly plan check applies. isJTX units
		/// get dwlx -1, so for them only the isJTX terms can match. Because &amp;&amp; binds
		/// tighter than ||, each line is one type's rule: LX 3, 2 and 4 accept only non-isJTX units
		/// of listed types. LX 1 accepts six types or any isJTX unit. LX 6 accepts five types or an
		/// isJTX unit that is not IsXM. LX 5 never qualifies.
		/// </summary>
		private bool IsInZJJHWD()
		{
			bool result = false;
            int lx = CurrentBill.DataRecord.GetAsInteger("LX");
            bool isJTX = CurrentBill.DataRecord.EvalExpr("~SKDWID.IsZZJG").AsBoolean;
            bool isXM = CurrentBill.DataRecord.EvalExpr("~SKDWID.IsXM").AsBoolean;
            int dwlx = isJTX ? -1 : CurrentBill.DataRecord.EvalExpr("~SKDWID.LX").AsInteger;
			if (lx == (int)GEPSZFLXSX.zflxsxRGF && !isJTX && dwlx == (int)GEPSModelTypes.HZDW_LWFBS
				|| lx == (int)GEPSZFLXSX.zflxsxCLF
					&& (
						new List<int> { (int)GEPSModelTypes.HZDW_WZGYS, (int)GEPSModelTypes.HZDW_SBGYS, (int)GEPSModelTypes.HZDW_LWFBS, 
							(int)GEPSModelTypes.HZDW_ZYFBS, (int)GEPSModelTypes.HZDW_KH, (int)GEPSModelTypes.HZDW_QTDW }.Contains(dwlx)
						|| isJTX
					)
				|| lx == (int)GEPSZFLXSX.zflxsxJXSYF
					&& !isJTX
					&& (dwlx == (int)GEPSModelTypes.HZDW_SBGYS || dwlx == (int)GEPSModelTypes.HZDW_QTDW)
				|| lx == (int)GEPSZFLXSX.zflxsxZYFBF && !isJTX && dwlx == (int)GEPSModelTypes.HZDW_ZYFBS
				|| lx == (int)GEPSZFLXSX.zflxsxQTDW
					&&
					(new List<int> { (int)GEPSModelTypes.HZDW_WZGYS, (int)GEPSModelTypes.HZDW_SBGYS, (int)GEPSModelTypes.HZDW_LWFBS, 
							(int)GEPSModelTypes.HZDW_ZYFBS, (int)GEPSModelTypes.HZDW_QTDW }.Contains(dwlx) 
					|| isJTX && !isXM
				))
			{
				result = true;
			}
			return result;
		}

        /// <summary>
        /// Decides whether the save limits run. Deletions and empty bills skip them, inserts always
        /// run them, and saves carrying AuditProcessID skip them. Otherwise, the command log is
        /// checked to see whether anything beyond workflow fields changed.
        /// </summary>
        private bool NeedCheckGK(GEPSArguments args)
        {
            if (dataStateModule == DataState.Deleted)
                return false;

            if (CurrentBill.IsEmpty)
                return false;

            if (dataStateModule == DataState.Inserted)
                return true;

            if (args.Exists("AuditProcessID"))
                return false;

            GEPSChangeLog logs = GEPSChangeLogBuilder.BuildFromGSPCommandLog(clModule.CommandLog);

            // Only two log shapes can skip the check: DJ alone, or exactly DJ plus the bill table.
            // Any other shape, including an empty log, returns true.
            if(logs.Count == 1 && logs[0].TableName == "DJ" || 
                logs.Count == 2 && logs.Find("DJ") != null && logs.Find(tblBillList.TableName) != null)
            {
                GEPSTableChangeLog tblLog1 = logs.Find(tblBillList.TableName);
                if (tblLog1 != null)
                {
                    foreach (GEPSRecordChangeLog item in tblLog1)
                    {
                        // In the bill table, any record with two or more changed fields, or a
                        // single changed field other than SXBZ, needs the check.
                        if (item.Count > 1 || (item.Count == 1 && item[0].FieldName != "SXBZ"))
                            return true;
                    }
                }

                GEPSTableChangeLog tblLog2 = logs.Find("DJ");
                if(tblLog2 != null)
                {
                    // In DJ, a change to any field outside these six needs the check. For example,
                    // a save that changed only SHBZ and SPRQ on DJ and only SXBZ on the bill
                    // returns false.
                    List<String> usedFields = new List<string>() { "SHBZ", "SHYJ","SPRQ","SPR","SXBZ","DJZT" };
                    foreach (GEPSRecordChangeLog item in tblLog2)
                    {
                        foreach (GEPSFieldChangeLog fLog in item)
                        {
                            if (!usedFields.Contains(fLog.FieldName))
                                return true;
                        }
                    }
                }

                return false;
            }
            else
                return true;
        }

        protected override void DoBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            // The base check runs first. The limits below can set canSave to false but never back
            // to true.
            base.DoBeforeSave(arguments, ref canSave);

            if (!NeedCheckGK(arguments))
                return;

			DoCheckGK_BYXCJHFK(ref canSave);
			if (!canSave)
				return;
			
			// The cumulative limit applies only with the LJPFJEBNCLJJSJE option on. It also
			// excludes LX 5 and 6 and bills flagged SYFK.
			if (!OrgOption.GetAsBoolean("LJPFJEBNCLJJSJE"))
				return;
				
            if (CurrentBill.DataRecord.GetAsInteger("LX") == (int)GEPSZFLXSX.zflxsxQTDW || CurrentBill.DataRecord.GetAsInteger("LX") == (int)GEPSZFLXSX.zflxsxQTFY)
                return;

            if (CurrentBill.DataRecord.GetAsBoolean("SYFK"))
                return;

            if(CurrentBill.DataRecord.GetIsNull("HTID"))
                AddGYSFilterParams();
            else
                AddHTFilterParams();

            // smCalcLJJE gets the same parameters as smCalcJSJE in CalcCumulativeValues. The HT or
            // GYS parameters were already written into both submodels just above.
            GEPSDBUtils.AddIntegerFilterParameter(smCalcLJJE, "CXLX", GetCXLX(), true);
            GEPSDBUtils.AddIntegerFilterParameter(smCalcLJJE, "FKSQDJID", dsBillList.ID, true);
            GEPSDBUtils.AddIntegerFilterParameter(smCalcLJJE, "OrgID", ModuleContext.OrgID, true);
            GEPSDBUtils.AddFilterParameter(smCalcLJJE, "SQRQ", "@dsBillList.SQRQ", GEPDataType.SmallDateTime, true);
            GEPSDBUtils.AddIntegerFilterParameter(smCalcLJJE, "DJID", CurrentBill.DJID, true);

            if (smCalcLJJE.Actived)
                smCalcLJJE.Rebuild();
            else
                smCalcLJJE.Active();

            IGSPTable result = smCalcLJJE.FindTable("Business","CalcResult");
            IGSPRecord rec = result.RecordCount > 0 ? result.GetRecords(0) : null;

            // The check is LJPFJE + FKJE + LJDKPF + DKJE against LJJSJE + LJYFKJE - LJHKYFKJE -
            // HKYFKJE. For example, 800 + 300 + 0 + 0 = 1100 against 1000 + 200 - 50 - 0 = 1150
            // passes, while FKJE 400 gives 1200 and fails.
            double user = (rec == null ? 0.0 : rec.GetAsFloat("LJPFJE")) + CurrentBill.DataRecord.GetAsFloat("FKJE") + (rec == null ? 0.0 : rec.GetAsFloat("LJDKPF")) + 
                CurrentBill.DataRecord.GetAsFloat("DKJE");//收款、付款都一样要加上抵扣金额
            double gk = (rec == null ? 0.0 : rec.GetAsFloat("LJJSJE")) + (rec == null ? 0.0 : rec.GetAsFloat("LJYFKJE")) - 
                (rec == null ? 0.0 : rec.GetAsFloat("LJHKYFKJE")) - CurrentBill.DataRecord.GetAsFloat("HKYFKJE");
            if (user > gk)
            {
                MsgBox.WarningDlg(string.Format("累计批复金额加累计抵扣金额{0:#,##0.00}不能超累计结算金额加未扣减预付款{1:#,##0.00}", user, gk));
                canSave = false;
            }
        }

        /// <summary>
        /// HT_GYSType 1 marks a contract query. The single HTID goes into a one-item list, and both
        /// submodels are set so that either can run next.
        /// </summary>
        private void AddHTFilterParams()
        {
            GEPSDBUtils.AddIntegerFilterParameter(smCalcJSJE, "HT_GYSType", 1, true);
            List<int> idList = new List<int>();
            idList.Add(dsBillList.CurrentRecord.GetAsInteger("HTID"));
            GEPSDBUtils.AddIntegerListFilterParameter(smCalcJSJE, "HTIDs", idList, true);

            GEPSDBUtils.AddIntegerFilterParameter(smCalcLJJE, "HT_GYSType", 1, true);
            GEPSDBUtils.AddIntegerListFilterParameter(smCalcLJJE, "HTIDs", idList, true);
        }

        /// <summary>
        /// HT_GYSType 0 marks a unit query, keyed by the current SKDWID in a one-item list, and is
        /// written into both submodels.
        /// </summary>
        private void AddGYSFilterParams()
        {
            GEPSDBUtils.AddIntegerFilterParameter(smCalcJSJE, "HT_GYSType", 0, true);
            List<int> idList = new List<int>();
            idList.Add(dsBillList.CurrentRecord.GetAsInteger("SKDWID"));
            GEPSDBUtils.AddIntegerListFilterParameter(smCalcJSJE, "GYSIDs", idList, true);

            GEPSDBUtils.AddIntegerFilterParameter(smCalcLJJE, "HT_GYSType", 0, true);
            GEPSDBUtils.AddIntegerListFilterParameter(smCalcLJJE, "GYSIDs", idList, true);
        }
        #endregion

        #region 附加控制
        /// <summary>
        /// The base load runs first, so the bill table exists before the triggers are attached to
        /// it. ZJZFLXID has both a before trigger, which can veto, and an after trigger, which
        /// syncs LX.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // 统一在OnAfterLoad挂载应该没问题且安全性更高
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillList.TableIntf, "ZJZFLXID", this._beforeUpdateZJZFLXIDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "LX", this._changeLXHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "SKDWID", this._changeSKDWHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "HTID", this._changeHTHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "SQRQ", this._changeFKRQHandler, false, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(this.tblBillList, "SQJE", this._beforeUpdateSQJEHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, "SQJE", this._afterUpdateSQJEHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, "YZF", this._afterUpdateYZFHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, "ZJZFLXID", this._afterUpdateZJZFLXIDHandler, true, true);
        }

        /// <summary>
        /// Detaches the same nine delegates on the same table objects used in OnAfterLoadData,
        /// before the base class detaches its own triggers.
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "SKDWID", this._changeSKDWHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "HTID", this._changeHTHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "SQRQ", this._changeFKRQHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(this.tblBillList, "SQJE", this._beforeUpdateSQJEHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, "SQJE", this._afterUpdateSQJEHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillList.TableIntf, "ZJZFLXID", this._beforeUpdateZJZFLXIDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "LX", this._changeLXHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, "YZF", this._afterUpdateYZFHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, "ZJZFLXID", this._afterUpdateZJZFLXIDHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Returning false turns off the base class's syncing of FSRQ with BZRQ for this form.
        /// </summary>
        protected override bool NeedSyncFSRQWithBZRQ()
        {
            return false;
        }

        /// <summary>
        /// 在ModuleState中增加一个名为IsBrowseBill的状态，用于在查询条件中的付款类型为期中付款、期末付款时
        /// 帮助判断是否重建SM
        /// </summary>
        protected override void BuildModuleState()
        {
            // The value depends on ShowType, which must already be set when the module state is
            // built.
            base.BuildModuleState();
            //新增标志，"IsBrowseBill"= "False"代表前端查询《付款申请》视为一张非浏览态的单子，"True"则代表是浏览态的查询
            base.AddModuleStateField("IsBrowseBill", (base.ShowType == GEPSBillShowType.Browse ? "True" : "False"), TGSPDataType.dtString);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The config path is set before the filter is added, because GetFKLX reads FKLX
            // through GetConfigEnumVal.
            ConfigPath = "MODULE.FKSQD";

            // smModule is filtered by the configured FKLX, so the form loads only bills of that
            // payment type.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "FKLX", GetFKLX(), true);
        }

        protected override void OnAfterInsertBill( IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            // Every new bill starts with LX and ZJZFLXID taken from the configured FKLX, after the
            // base class has set up the record.
            initLX(record);
        }
        private void initLX(IGSPRecord record)
        {
            // For FKLX 5, the option is looked up by ZFLXSX and applied only when exactly one row
            // matches. Any other FKLX value is written to both fields, on the assumption that the
            // option ID equals the type value.
            if (GetFKLX() == (int)GEPSZFLXSX.zflxsxQTFY)
            {
                IGSPTable zjzfTable = smModule.TableByName("System_ZJZFLXOption", "");
                IGSPRecordList recList = zjzfTable.CreateRecordList("ZFLXSX = 5", null);
                if (recList.Count == 1)
                {
                    record.SetAsInteger("LX", recList[0].GetAsInteger("ZFLXSX"));
                    record.SetAsInteger("ZJZFLXID", recList[0].GetAsInteger("ZJZFLXID"));
                }
            }
            else
            {
                record.SetAsInteger("LX", GetFKLX());
                record.SetAsInteger("ZJZFLXID", GetFKLX());
            }
        }
		#endregion
		#endregion		

		#region 资金计划菜单结点
		/// <summary>
		/// 查看资金计划
		/// </summary>
		private void acCKZJJH_Updating(object sender, EventArgs e)
		{
			// Needs a current record with both SQRQ and SKDWID, since DoCKZJJH reads them.
			// ZJZFLXID is passed without a null check.
			acCKZJJH.Enabled = acCKZJJH.EnableState && dsBillList.CurrentRecord != null && !dsBillList.CurrentRecord.GetIsNull("SQRQ") && !dsBillList.CurrentRecord.GetIsNull("SKDWID");
		}

		/// <summary>
		/// 执行核心操作
		/// </summary>
		protected virtual void DoCKZJJH()
		{
            // SQRQ is an OLE Automation float, so it is converted to a DateTime and only its year
            // and month are passed to the fund-plan form.
            DateTime dt = DateTime.FromOADate(CurrentBill.DataRecord.GetAsFloat("SQRQ"));
            GEPSCKZJJHForm.Execute(this, dt.Year, dt.Month, ModuleContext.OrgID, CurrentBill.DataRecord.GetAsInteger("SKDWID"), CurrentBill.DataRecord.GetAsInteger("ZJZFLXID"));
		}

		/// <summary>
		/// 响应事件
		/// </summary>
		private void acCKZJJH_Executing(object sender, EventArgs e)
		{
			// Delegates to the virtual DoCKZJJH so that a subclass can replace the operation
			// without touching the event wiring.
			DoCKZJJH();
		}

		#endregion
	}
}
