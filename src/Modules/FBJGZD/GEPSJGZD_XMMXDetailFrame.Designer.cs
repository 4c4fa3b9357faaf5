using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
namespace Braletor.GEPS.Business.Modules.FBJGZD
{
    [GEPSTypeRegister("TGEPSJGZD_XMMXDetailFrame", GEPSType.TypeId)]
    [ToolboxItem(false)]
    public class GEPSJGZD_XMMXDetailFrame : GEPSModuleGridDetailFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        public GEPSJGZD_XMMXDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (GEPSJGZD_XMMXDetailFrame));
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1btnAddChild = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddChild = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btnMoveUP = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMoveUP = new C1.Win.C1Command.C1Command();
            this.c1btnMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMoveDown = new C1.Win.C1Command.C1Command();
            this.acAddChild = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItem1 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acMoveUP = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            ((System.ComponentModel.ISupportInitialize) (this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // vwModuleDetail
            // 
            this.vwModuleDetail.Filter = "FBJGID = @dsJGZD.FBJGID";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image) (resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Text = "新建分包项目";
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image) (resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Text = "删除分包项目";
            // 
            // tbxDetailPopupMenu
            // 
            this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
                                                               {
                                                                   this.c1CommandLinkExportExcel,
                                                                   this.c1CommandLinkImportExcel
                                                               });
            // 
            // tbxDetailToolbar
            // 
            this.tbxDetailToolbar.Border.BottomEdge = false;
            this.tbxDetailToolbar.Border.LeftEdge = false;
            this.tbxDetailToolbar.Border.RightEdge = false;
            this.tbxDetailToolbar.Border.TopEdge = false;
            this.tbxDetailToolbar.Border.Width = 0;
            this.tbxDetailToolbar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
                                                             {
                                                                 this.c1btnAdd,
                                                                 this.c1btnAddChild,
                                                                 this.c1btnDelete,
                                                                 this.c1btnMoveUP,
                                                                 this.c1btnMoveDown
                                                             });
            // 
            // acAdd
            // 
            this.acAdd.Before = false;
            this.acAdd.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            this.acAdd.Text = "新建分包项目";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除分包项目";
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.TableName = "FB_JGZD_XMMX";
            // 
            // ggModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggModuleDetail, this.tbxDetailPopupMenu);
            this.ggModuleDetail.PersistentValue = "XMMX.GSF";
            this.alModuleDetail.Actions.Add(this.acAddChild);
            this.alModuleDetail.Actions.Add(this.acMoveUP);
            this.alModuleDetail.Actions.Add(this.acMoveDown);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddChild);

            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUP);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1btnAddChild
            // 
            this.c1btnAddChild.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAddChild.Command = this.c1CommandAddChild;
            this.c1btnAddChild.SortOrder = 1;
            // 
            // c1CommandAddChild
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddChild, this.acAddChild);
            this.c1CommandAddChild.Image = ((System.Drawing.Image) (resources.GetObject("tblAddChild.Image")));
            this.c1CommandAddChild.Name = "c1CommandAddChild";
            this.c1CommandAddChild.Text = "新建分包子项目";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 2;
            // 
            // c1btnMoveUP
            // 
            this.c1btnMoveUP.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnMoveUP.Command = this.c1CommandMoveUP;
            this.c1btnMoveUP.SortOrder = 3;
            // 
            // c1CommandMoveUP
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveUP, this.acMoveUP);
            this.c1CommandMoveUP.Image = ((System.Drawing.Image) (resources.GetObject("c1tblMoveUP.Image")));
            this.c1CommandMoveUP.Name = "c1CommandMoveUP";
            this.c1CommandMoveUP.Text = "上移";
            // 
            // c1btnMoveDown
            // 
            this.c1btnMoveDown.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnMoveDown.Command = this.c1CommandMoveDown;
            this.c1btnMoveDown.SortOrder = 4;
            // 
            // c1CommandMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image) (resources.GetObject("c1tblMoveDown.Image")));
            this.c1CommandMoveDown.Name = "c1CommandMoveDown";
            this.c1CommandMoveDown.Text = "下移";
            // 
            // acAddChild
            // 
            this.acAddChild.Before = false;
            this.acAddChild.DataSource = this.dsModuleDetail;
            this.acAddChild.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJGZD)";
            this.acAddChild.FieldValues.Add(this.gspFieldValueItem1);
            this.acAddChild.Image = ((System.Drawing.Image) (resources.GetObject("acAddChild.Image")));
            this.acAddChild.ImageIndex = 41;
            this.acAddChild.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Child;
            this.acAddChild.Name = "acAddChild";
            this.acAddChild.OrderFieldName = null;
            this.acAddChild.Owner = this;
            this.acAddChild.Text = "新建分包子项目";
            this.acAddChild.ViewProvider = this.vwModuleDetail;
            this.acAddChild.VisibleExpr = null;
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "FBJGID";
            this.gspFieldValueItem1.FieldVal = "@dsJGZD.FBJGID";
            // 
            // acMoveUP
            // 
            this.acMoveUP.DataSource = this.dsModuleDetail;
            this.acMoveUP.EnableExpr = null;
            this.acMoveUP.Image = ((System.Drawing.Image) (resources.GetObject("acMoveUP.Image")));
            this.acMoveUP.ImageIndex = 50;
            this.acMoveUP.Name = "acMoveUP";
            this.acMoveUP.OrderFieldName = null;
            this.acMoveUP.Owner = this;
            this.acMoveUP.Text = "上移";
            this.acMoveUP.VisibleExpr = "@dsModule.CanModify";
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsModuleDetail;
            this.acMoveDown.EnableExpr = null;
            this.acMoveDown.Image = ((System.Drawing.Image) (resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = null;
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "下移";
            this.acMoveDown.VisibleExpr = "@dsModule.CanModify";
            // 
            // GEPSJGZD_XMMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJGZD_XMMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize) (this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private C1.Win.C1Command.C1Command c1CommandAddChild;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1CommandLink c1btnAddChild;
        private C1.Win.C1Command.C1Command c1CommandMoveUP;
        private C1.Win.C1Command.C1Command c1CommandMoveDown;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1CommandLink c1btnMoveUP;
        private C1.Win.C1Command.C1CommandLink c1btnMoveDown;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acAddChild;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem1;
        private Braletor.GSP.WinForm.Actions.GSPMoveUpAction acMoveUP;
        private Braletor.GSP.WinForm.Actions.GSPMoveDownAction acMoveDown;

        public event Braletor.GSP.WinForm.RecordChangeEventHandler OnRecordChange
        {
            add { this.dsModuleDetail.RecordChanged += value; }
            remove { this.dsModuleDetail.RecordChanged -= value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Braletor.GSP.Core.IGSPRecord CurrentRecord
        {
            get { return this.dsModuleDetail.CurrentRecord; }
        }

        public Braletor.GSP.Core.IGSPView DataView
        {
            get { return this.vwModuleDetail.ViewIntf; }
        }
        #region 代码编辑器设计的内容
        protected override void OnBeforeInsertRecord(int AIndex, Braletor.GSP.Core.IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertRecord(AIndex, ARecord, ref ACanInsert);
            if (!ACanInsert)
            {
                return;
            }
            ARecord.SetAsInteger("FBJGID", ((GEPSFBJGZDFrame)this.ModuleFrame).FBJGID);
        }
        #endregion


        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ActiveOrder = 2;
        }
    }
}
