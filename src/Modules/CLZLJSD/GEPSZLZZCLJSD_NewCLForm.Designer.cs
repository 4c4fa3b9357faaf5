using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.ConstTemplateForm;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.CLZLJSD
{
    public class GEPSZLZZCLJSD_NewCLForm : GEPSSubForm
    {
        /// <summary>
        /// 容器
        /// </summary>
        private IContainer components;
        private GSPViewProxy vpoxyNewCL;
        private GEPSGrid ggData;
        private GEPSDataSource dsNewCL;
        private GSPViewProviderItem vpiNewCL;

        public GEPSZLZZCLJSD_NewCLForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示查看现场生成材料窗口
        /// </summary>
        public static DialogResult Execute(IGSPView AParentView, IGEPSModule AModule, int AJSDID)
        {
            DialogResult Result = DialogResult.None;

            using (GEPSZLZZCLJSD_NewCLForm form = new GEPSZLZZCLJSD_NewCLForm())
            {
                form.vpoxyNewCL.ViewIntf = AParentView;
                form.ggData.ConfigPath = AModule.ConfigPath;

                form.ggData.Active = true;
                // 显示并记录模式窗体的值.
                Result = form.ShowDialog();
            }

            return Result;
        }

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

        private void InitializeComponent()
        {
            this.vpoxyNewCL = new GSPViewProxy();
            this.dsNewCL = new GEPSDataSource();
            this.ggData = new GEPSGrid();
            this.vpiNewCL = new GSPViewProviderItem();
            this.SuspendLayout();
            // 
            // vpoxyNewCL
            // 
            this.vpoxyNewCL.Name = "vpoxyNewCL";
            this.vpoxyNewCL.Owner = this;
            // 
            // dsNewCL
            // 
            this.dsNewCL.Name = "dsNewCL";
            this.dsNewCL.Owner = this;
            this.dsNewCL.ViewProviders.Insert(0, this.vpiNewCL);
            // 
            // ggData
            // 
            this.ggData.AutoClipbrd = true;
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsNewCL;
            this.ggData.Dock = DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new Point(0, 0);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = PersistentStyle.psFile;
            this.ggData.PersistentValue = "NewCL.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new Size(534, 344);
            this.ggData.TabIndex = 0;
            this.ggData.Text = "ggData";
            this.ggData.VisibleExpr = null;
            // 
            // vpiNewCL
            // 
            this.vpiNewCL.Filter = "";
            this.vpiNewCL.ForeignKeyFieldName = "";
            this.vpiNewCL.MasterPrimaryKeyFieldName = "";
            this.vpiNewCL.Name = "vpiNewCL";
            this.vpiNewCL.Owner = this.dsNewCL.ViewProviders;
            this.vpiNewCL.ParentKeyFieldName = "";
            this.vpiNewCL.PrimaryKeyFieldName = "";
            this.vpiNewCL.ViewProvider = this.vpoxyNewCL;
            // 
            // GEPSZLZZCLJSD_NewCLForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 344);
            this.Controls.Add(this.ggData);
            this.Name = "GEPSZLZZCLJSD_NewCLForm";
            this.Text = "查看现场生成材料";
            this.ResumeLayout(false);
        }
    }
}
