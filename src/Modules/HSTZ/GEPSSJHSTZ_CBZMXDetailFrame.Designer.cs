using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.HSTZ
{
	partial class GEPSSJHSTZ_CBZMXDetailFrame
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

        private C1.Win.C1Command.C1CommandLink c1CommandLinkCKCurKMHSDJ;
        private C1.Win.C1Command.C1Command c1CommandCKCurKMHSDJ;
        private GSPAction acCKCurKMHSDJ;    

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSJHSTZ_CBZMXDetailFrame));
            this.acCKCurKMHSDJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkCKCurKMHSDJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCKCurKMHSDJ = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkCKCurKMHSDJ});
            this.tbxDetail.Location = new System.Drawing.Point(0, 286);
            // 
            // smData
            // 
            this.smData.ConfigPath = "Module.CBZ";
            this.smData.PersistentValue = "HZMirror.smi";
            // 
            // tblData
            // 
            this.tblData.TableName = "CB_CBKMZD";
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            // 
            // ggData
            // 
            this.ggData.PersistentValue = "HZDetail.GSF";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // acCKCurKMHSDJ
            // 
            this.acCKCurKMHSDJ.EnableExpr = "not IsNull(@dsData) and not @dsModule.DataChanged";
            this.acCKCurKMHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("acCKCurKMHSDJ.Image")));
            this.acCKCurKMHSDJ.ImageIndex = 36;
            this.acCKCurKMHSDJ.Name = "acCKCurKMHSDJ";
            this.acCKCurKMHSDJ.Owner = this;
            this.acCKCurKMHSDJ.Text = "查看当前科目核算单据";
            this.acCKCurKMHSDJ.VisibleExpr = null;
            this.acCKCurKMHSDJ.Executing += new System.EventHandler(this.acCKCurKMHSDJ_Executing);
            this.acCKCurKMHSDJ.Updating += new System.EventHandler(this.acCKCurKMHSDJ_Updating);
            this.alModuleDetail.Actions.Add(this.acCKCurKMHSDJ);
            // 
            // c1CommandLinkCKCurKMHSDJ
            // 
            this.c1CommandLinkCKCurKMHSDJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image ;
            this.c1CommandLinkCKCurKMHSDJ.Command = this.c1CommandCKCurKMHSDJ;
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKCurKMHSDJ);
            // 
            // c1CommandCKCurKMHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKCurKMHSDJ, this.acCKCurKMHSDJ);
            this.c1CommandCKCurKMHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCKCurKMHSDJ.Image")));
            this.c1CommandCKCurKMHSDJ.Name = "c1CommandCKCurKMHSDJ";
            this.c1CommandCKCurKMHSDJ.Text = "查看当前科目核算单据";
            
            // 
            // GEPSSJHSTZ_CBZMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSSJHSTZ_CBZMXDetailFrame";
            this.PersistentValue = "HZMirror.smi";
            this.TableName = "CB_CBKMZD";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
	    #endregion
	}
}
