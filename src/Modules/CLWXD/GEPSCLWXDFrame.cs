using System;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Business.Utils;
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
using Braletor.GEPS.Business.Utils.ContractorProgress.FrameWork;
using Braletor.GEPS.Business.Common;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Fills;
using Braletor.GEPS.Business.Modules.OM;
using Braletor.GEPS.Business.Modules.GCZL;
using Braletor.GEPS.Business.Modules.JDCL;
using System.Windows.Forms;
using Braletor.GEPS.Data.Model.ModuleContext;
using Braletor.GEPS.Data.Model.DbModel;
using Braletor.GEPS.Data.Model;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Data.ResponseResult;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Braletor.GEPS.ClientFramework.Utils;
using Braletor.GEPS.Data.Model.BillSnapshot;
using Braletor.GEPS.Data.Result;
using Braletor.GEPS.ClientFramework.Helpers.ImportDB;
using Braletor.GEPS.ClientFramework.Helpers.ImportDB.Bean;
using Braletor.GEPS.Business.Utils.Load;
using Braletor.GEPS.ClientFramework.ProgressBarHelper;
using Braletor.GEP.Core;
using Braletor.GEPS.Business.Modules.YG;
using Braletor.GEPS.Business.Modules.JBYL;
using Braletor.GEPS.Business.Modules.QDYL;
using Braletor.GEPS.Business.Modules.XM;
using Braletor.GEPS.Business.Modules.DBZK;
using Braletor.GEPS.Business.Modules.XMGL.WorkFlow;
using Braletor.GEPS.Business.Modules.ZGGC;
using Braletor.GEPS.Business.Modules.GLGS;
using Braletor.GEPS.ClientFramework.Exceptions;
using Braletor.GEPS.Data.PagedSearch;
using Braletor.GEPS.Data.Model.ProjectContext;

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

        /// <summary>
        /// A new repair bill gets one empty detail line in CL_WXD_MX, so the user starts with a row
        /// to fill in.
        /// </summary>
        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);

            // Only in insert mode; opening an existing bill adds no line.
            if (ARecord.Table.Model.DoCommandMode == TGSPDoCommandMode.Insert)
            {
                IGSPTable speciesTable = this.BizDB.TableByName("CL_WXD_MX");
                IGSPRecord speciesRecord = speciesTable.NewRecord();
                // The ID is taken from the session before Append, so the line already has its key
                // when it joins the table.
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
