/*
 * Shows a material summary of the current stocktake bill in the CLHZ grid. DoSumCL fills the SQL
 * text from GetCLHZSQL with the bill's ID, empties the CLHZ table and appends the query result, so
 * each call fully replaces the grid; ClearMX only empties it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.Data.Model.BillSnapshot;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Modules.CL;

namespace Braletor.GEPS.Business.Modules.CLKFPDD
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Component, Key = "TGEPSCLKFPDD_CLHZMXDetailFrame", DisplayName = "盘点单 - 材料汇总")]
    public class GEPSCLKFPDD_CLHZMXDetailFrame : GEPSBillGridDetailFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSCLKFPDD_CLHZMXDetailFrame()
        {
            InitializeComponent();
        }

        public void ClearMX()
        {
            tblBillDetail.Clear();
        }

        public void DoSumCL()
        {
            // String.Format puts CurrentBill.ID into {0}, so any override of GetCLHZSQL must keep
            // that placeholder and double any other literal braces.
            string sql = String.Format(GetCLHZSQL(), CurrentBill.ID);
            tblBillDetail.Clear();
            tblBillDetail.TableIntf.AppendFrom(BizModel.ExecuteSQL(sql));
        }

        protected virtual string GetCLHZSQL()
        {
            // The inner query groups the bill's cl_pdd_mx rows by CLID and sums quantities and
            // amounts; the outer query derives unit prices as amount over quantity, giving 0 when
            // the quantity is 0 (ZMJE 100, BZZMSL 4 gives BZZMDJ 25; BZZMSL 0 gives 0).
            return @" select *, IIF((BZZMSL = 0), 0, ZMJE/BZZMSL) as BZZMDJ,  
 IIF((BZSJSL = 0), 0, SJJE/BZSJSL) as BZSJDJ  
 from (  
 select CLID, ~CLID.CLLBID, ~CLID.BM AS CLBM, ~CLID.MC AS CLMC, ~CLID.GGXH, ~CLID.CZ, ~CLID.JLDW,  
   Sum(BZZMSL) as BZZMSL, Sum(ZMJE) as ZMJE,  
   Sum(BZSJSL) as BZSJSL, Sum(SJJE) as SJJE,  
   Sum(BZYKSL) as BZYKSL, Sum(YKJE) as YKJE  
 from cl_pdd_mx 
 Where (pddid = {0}) 
 Group by clid  
 )  
";
        }


        public override BillDetailInfo GetModuleDetailSnapshot()
        {
            return null;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLKFPDD_CLHZMXDetailFrame));
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.PersistentValue = "CLHZ.GSF";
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
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CLHZ";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // GEPSCLKFPDD_CLHZMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLKFPDD_CLHZMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
