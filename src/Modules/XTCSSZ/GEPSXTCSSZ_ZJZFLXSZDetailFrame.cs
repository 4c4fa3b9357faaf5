/*
 * Edits the payment type table in a grid, where the designer wires a data source over the table
 * plus append and move actions ordered by _SeqNo. OnInit replaces the table's designer-null
 * Database with BizDB, and OnAfterLoadData activates the data source and then the grid. Delete
 * goes through acDelete_Executing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common; 
namespace Braletor.GEPS.Business.Modules.XTCSSZ
{
    /// <summary>
    /// 资金支付类型设置细表。
    /// </summary>
    [GEPSTypeRegister("TGEPSXTCSSZ_ZJZFLXSZDetailFrame", "资金支付类型设置细表", GEPSType.GEPSForm)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class GEPSXTCSSZ_ZJZFLXSZDetailFrame : GEPSModuleDetailFrame
    {
        const string rsDeleteConfirmMsg = "确实要删除选中的支付类型吗？";
        const string rsPartDeleteConfirmMsg = "所选支付类型中有支付类型属性不是[其他费用]，或被[资金计划]、[付款申请单]模块引用而无法删除，选择是(Y)将删除其中可以删除的支付类型！";
        const string rsDeleteNotAllowMsg_System = "只有支付类型属性为[其他费用]的支付类型才可以被删除！";
        const string rsDeleteNotAllowMsg_Relation = "该支付类型被[资金计划]或[付款申请单]模块引用，无法删除！";

        public GEPSXTCSSZ_ZJZFLXSZDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体初始化。
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves Database null, so the table has no database until this runs.
            this.tblZJZFLX.Database = this.BizDB;
        }

        /// <summary>
        /// 装载数据完成后处理。
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.dsZJZFLX.Active();
            this.ggZJZFLX.Active = true;
        }

        /// <summary>
        /// 删除支付类型。
        /// </summary>
        private void acDelete_Executing(object sender, EventArgs e)
        {
            string denyMsg = "";
            // Chosen from the current record only: NFSC false gives the system message, otherwise
            // the relation message, even if other selected rows differ.
            if (!this.dsZJZFLX.CurrentRecord.GetAsBoolean("NFSC"))
                denyMsg = rsDeleteNotAllowMsg_System;
            else
                denyMsg = rsDeleteNotAllowMsg_Relation;

            // Only selected rows where NFSC is true and ExistRelation is false pass the filter, so
            // a row referenced elsewhere stays.
            GEPSClientUtils.BatchDeleteRecords(this.ggZJZFLX.GetSelectedRecords(), "(NFSC) and (not ExistRelation)", rsDeleteConfirmMsg, rsPartDeleteConfirmMsg, denyMsg);
            this.LogCommand();
        }
    }
}
