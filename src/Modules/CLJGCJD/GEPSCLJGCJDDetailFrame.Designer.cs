using System.Collections.Generic;
using System.ComponentModel;

using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Templates;
using C1.Win.C1Command;

using System.Windows.Forms;
using System.Drawing;
using Braletor.GEPS.Business.Modules.CL;

namespace Braletor.GEPS.Business.Modules.CLJGCJD
{
    partial class GEPSCLJGCJDDetailFrame
    {
        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            // 
            // acDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            ((C1.Win.C1Command.C1ToolBar)(this.tbxDetail)).CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd, this.c1btnDelete, this.c1btnSelect});
            // 
            // acExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // acImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_JGCJD_MX";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Visible = true;
            this.acImportExcel.VisibleExpr = "true";
            // 
            // commands
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            // 
            // contextMenu
            // 
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // commands
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // GEPSCLJGCJDDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSCLJGCJDDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
            
        }        
         
        #endregion
    }
}
