/*
 * Repair bill frame for own turnover materials: when a new bill is inserted while the model is in
 * insert mode, it appends one detail row to CL_WXD_MX with a record ID fetched from the session.
 */
using System;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Common;
using Braletor.GSP.WinForm.Actions;
using System.Windows.Forms;
using Braletor.GEPS.ServiceAgent;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Braletor.GEPS.Data.Model.BillSnapshot;

namespace Braletor.GEPS.Business.Modules.CLWXD
{
    /// <summary>
    /// 周转材料维修单-程序
    /// </summary>
    [GEPSTypeRegister(GEPSType.Object, Key = "TGEPSCLWXDFrame", DisplayName = "自有周转材料维修单")]
    public class GEPSCLWXDFrame : GEPSBillFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSCLWXDFrame()
        {
            InitializeComponent();
        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            // The base handling runs before the detail row is added.
            base.OnAfterInsertBill(ARecord);

            // Only a genuine insert adds the row; other command modes leave CL_WXD_MX unchanged.
            if (ARecord.Table.Model.DoCommandMode == TGSPDoCommandMode.Insert)
            {
                IGSPTable speciesTable = this.BizDB.TableByName("CL_WXD_MX");
                IGSPRecord speciesRecord = speciesTable.NewRecord();
                // The ID is assigned before Append, so the row already has its ID when it joins
                // the table.
                speciesRecord.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                speciesTable.Append(speciesRecord);
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
