/*
 * Attachment detail frame for hazard rectification items. After each data load it attaches an
 * after-insert trigger on tblBillDetail. The trigger marks a new attachment row when the master
 * bill has XFRQ set and BZJGID belongs to a different organization than the current one.
 * OnDetachTriggers removes the same handler before the base class detaches its own triggers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;

using DevExpress.XtraTab;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;

using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business.Modules.HazardRectification
{
    [ToolboxItem(false), GEPSTypeRegisterAttribute("TGEPSAQYHJZGXDetailFrame", "安全隐患整改项", GEPSType.gtFile)]
    public class GEPSHazardRectificationDetailFrame : GEPSDJFJDetailFrame
    {
        /// <summary>
        /// Created once in OnAfterLoadData and kept, so the detach in OnDetachTriggers passes the
        /// same handler that was attached.
        /// </summary>
        TGSPAfterInsertRecordHandler FAfterInsertFJHandler;

        private System.ComponentModel.IContainer components = null;

        public GEPSHazardRectificationDetailFrame()
        {
            InitializeComponent();
        }

        #region 按钮相关事件
        protected override void acEdit_Update(object sender, EventArgs e)
        {
            acEdit.Enabled = acEdit.EnableState && (CurrentFileRecord != null);
        }

        protected override void acImportFJ_Update(object sender, EventArgs e)
        {
            acImportFJ.Enabled = acImportFJ.EnableState && (dsBillDetail.CurrentRecord != null);
        }

        #endregion

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Created lazily so that repeated loads reuse one handler instead of building a new
            // one each time.
            if (FAfterInsertFJHandler == null)
            {
                FAfterInsertFJHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertFJRecord);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, FAfterInsertFJHandler, true, true);
        }

        /// <summary>
        /// Finds the inserted row's master through "~DJID" and sets XJJSJGXZFJ only when XFRQ is
        /// not null and BZJGID differs from the current organization. For example, with XFRQ set,
        /// BZJGID 5 and OrgID 7 the flag becomes true. When BZJGID equals OrgID, or XFRQ is null,
        /// the row is left unchanged.
        /// </summary>
        private void DoAfterInsertFJRecord(IGSPRecord ARecord)
        {
            if (!ARecord.GetMasterRecord("~DJID").GetIsNull("XFRQ") && ARecord.GetMasterRecord("~DJID").GetAsInteger("BZJGID") != this.ModuleContext.OrgID)
            {
                ARecord.SetAsBoolean("XJJSJGXZFJ", true);
            }
        }

        protected override void OnDetachTriggers()
        {
            // Removes the handler attached in OnAfterLoadData, then lets the base frame detach its
            // own triggers.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, FAfterInsertFJHandler, true);
            base.OnDetachTriggers();
        }        

        #region Component Designer generated code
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
