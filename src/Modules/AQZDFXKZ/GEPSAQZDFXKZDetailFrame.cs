/*
 * Attachment detail frame for the risk-control bill, registered with the GEPS type registry as a
 * file-type frame. It keeps the inherited attachment behaviour and changes only when the Edit and
 * Import actions are enabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Triggers;

using DevExpress.XtraTab;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;

using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.AQZDFXKZ
{
    [GEPSTypeRegister("TGEPSAQZDFXKZDetailFrame", "危险性较大工程风险控制-附件", GEPSType.gtFile), 
    ToolboxItem(false)]
    public class GEPSAQZDFXKZDetailFrame : GEPSDJFJDetailFrame
    {
        private System.ComponentModel.IContainer components = null;

        public GEPSAQZDFXKZDetailFrame()
        {
            InitializeComponent();
        }

        #region 按钮相关事件
        /// <summary>
        /// Edit stays disabled unless the inherited enable state allows it and an attachment record
        /// is selected. With no current file record the button is off.
        /// </summary>
        protected override void acEdit_Update(object sender, EventArgs e)
        {
            acEdit.Enabled = acEdit.EnableState && (CurrentFileRecord != null);
        }

        /// <summary>
        /// Importing needs a current detail row in dsBillDetail, so attachments cannot be imported
        /// until a detail record exists.
        /// </summary>
        protected override void acImportFJ_Update(object sender, EventArgs e)
        {
            acImportFJ.Enabled = acImportFJ.EnableState && (dsBillDetail.CurrentRecord != null);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The designer container is released only on explicit disposal, and then the base frame
        /// releases its own resources.
        /// </summary>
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
