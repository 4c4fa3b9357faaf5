/*
 * Detail grid frame for the other-fees rows of a bill. It picks its backing table from the module
 * code during OnInit. It puts add and delete buttons on its toolbar, and Excel export and import
 * in its context menu, all wired to inherited actions.
 */
namespace Braletor.GEPS.Business.Modules.YS.JS.FB
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GSP.WinForm;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [GEPSTypeRegister("TGEPSFBJSQTFYDetailFrame", "分包结算其他费用明细  ", (GEPSType) 0x10000)]
    [ToolboxItem(false)]
    public class GEPSFBJSQTFYDetailFrame : GEPSBillGridDetailFrame
    {
        private IContainer components;
        private C1Command c1CommandAdd;
        private C1Command c1CommandDelete;
        private C1CommandLink c1btnAdd;
        private C1CommandLink c1btnDelete;

        public GEPSFBJSQTFYDetailFrame()
        {
            this.InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // IndexOf is a case-sensitive match anywhere in the code. A module code containing
            // "YJS" binds the grid to FB_YJS_QTFY, and every other code binds it to FB_JS_QTFY.
            if (base.Module.ModuleCode.IndexOf("YJS") >= 0)
            {
                this.tblBillDetail.TableName = "FB_YJS_QTFY";
            }
            else
            {
                this.tblBillDetail.TableName = "FB_JS_QTFY";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSFBJSQTFYDetailFrame));
            this.c1CommandAdd = new C1Command();
            this.c1CommandDelete = new C1Command();
            this.c1btnAdd = new C1CommandLink();
            this.c1btnDelete = new C1CommandLink();
            ((ISupportInitialize) this.alModuleDetail).BeginInit();
            ((ISupportInitialize) this.c1chModuleDetail).BeginInit();
            base.SuspendLayout();
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "QTFY.GSF";
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnAdd, this.c1btnDelete });
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel });
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = (Image) resources.GetObject("c1CommandAdd.Image");
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增";
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image) resources.GetObject("c1CommandDelete.Image");
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            this.c1btnAdd.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            this.c1btnAdd.Text = "新增费用项";
            this.c1btnDelete.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            this.c1btnDelete.Text = "删除费用项";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSFBJSQTFYDetailFrame";
            ((ISupportInitialize) this.alModuleDetail).EndInit();
            ((ISupportInitialize) this.c1chModuleDetail).EndInit();
            base.ResumeLayout(false);
        }
    }
}
