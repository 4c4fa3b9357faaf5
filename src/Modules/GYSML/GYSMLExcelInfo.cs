/*
 * Shows import errors from the HZDWErro table of a caller-supplied submodel in a modal dialog and
 * returns the user's choice as a string. Execute builds the form, binds the grid's database to the
 * model, stores the supplier type, and shows it. The three buttons each carry a DialogResult:
 * continue is OK, cancel is Cancel, and write back errors is Ignore. When the type is not labour,
 * the team-leader column is hidden while the grid binds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;


namespace Braletor.GEPS.Business.Modules.GYSML
{
    public class GYSMLExcelInfo : Form
    {
        /// <summary>
        /// Supplier type code set by Execute. The grid binding handler compares it with the labour
        /// type.
        /// </summary>
        private int FGYSLX;
        /// <summary>
        /// Holds the form from the latest Execute call and is replaced on each call; the bind
        /// handler reads columns through it rather than through this.
        /// </summary>
        public static GYSMLExcelInfo frm;

        public GYSMLExcelInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The model and type are assigned before the grid is made active, so the grid binds to
        /// HZDWErro of the given model.
        /// </summary>
        public static string Execute(string title, int AGYSLX, GEPSSubModel AModule)
        {
            frm = new GYSMLExcelInfo();

            frm.PromptTitle.Text = title;
            frm.dbGYS.Model = AModule;
            frm.FGYSLX = AGYSLX;
            frm.ggGYSMLErro.Active = true;

            // Closing the window from its title bar also yields Cancel. Results that none of the
            // buttons set map to an empty string.
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                return "OK";
            }
            if (result == DialogResult.Cancel)
            {
                return "Cancel";
            }
            if (result == DialogResult.Ignore)
            {
                return "Ignore";
            }
            return "";
        }

        private void btnReWrite_MouseEnter(object sender, EventArgs e)
        {
            // Creates a new ToolTip on every hover to show what the button does.
            ToolTip tt = new ToolTip();//新建一 ToolTip对象
            tt.ShowAlways = true;
            tt.SetToolTip(btnReWrite, "反写错误信息到原始excel文件的副本");
        }

        private void btnOK_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();//新建一 ToolTip对象
            tt.ShowAlways = true;
            tt.SetToolTip(btnOK, "成功的记录导入系统，错误的数据不导入系统");
        }

        private void btnCancel_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tt = new ToolTip();//新建一 ToolTip对象
            tt.ShowAlways = true;
            tt.SetToolTip(btnCancel, "不管成功或错误，全部都不导入系统");
        }

        private void ggGYSMLErro_BeginBindEvents(object sender, EventArgs e)
        {
            //劳务和材料的数据来源不一样，其他的情况都只针对劳务，所以这里要处理材料的
            if (FGYSLX != GEPSModelTypes.ZY_HZDWLBZD_LX_LW)
            {
                // Finds the column whose first title-row caption is 队长姓名, hides it and disables
                // it. This relies on title cell indexes matching ColSettings indexes.
                for (int i = 0; i < frm.ggGYSMLErro.GridSetting.TitleRows[0].Cells.Count; i++)
                {
                    if (frm.ggGYSMLErro.GridSetting.TitleRows[0].Cells[i].Caption == "队长姓名")
                    {
                        frm.ggGYSMLErro.GridSetting.ColSettings[i].Visible = false;
                        frm.ggGYSMLErro.GridSetting.ColSettings[i].Enabled = false;
                    }
                }
            }
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBottom;
        public System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Panel PnlTop;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Control BevellTop;
        public System.Windows.Forms.Label PromptTitle;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnReWrite;
        private Braletor.GEPS.Controls.GEPSGrid ggGYSMLErro;
        private Braletor.GEPS.Data.GEPSSubModel smModule;
        private Braletor.GSP.WinForm.GSPTable tblGYS;
        private Braletor.GSP.WinForm.GSPDatabase dbGYS;
        private Braletor.GSP.WinForm.GSPDBDataSource dsGYS;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiGYS;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Data chain: the grid reads dsGYS, which reads tblGYS through vpiGYS; tblGYS is HZDWErro
        /// in dbGYS, whose Model is set later by Execute. AcceptButton makes Enter return OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnReWrite = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.PromptTitle = new System.Windows.Forms.Label();
            this.BevellTop = new System.Windows.Forms.Control();
            this.label2 = new System.Windows.Forms.Label();
            this.PnlTop = new System.Windows.Forms.Panel();
            this.ggGYSMLErro = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsGYS = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.vpiGYS = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblGYS = new Braletor.GSP.WinForm.GSPTable();
            this.dbGYS = new Braletor.GSP.WinForm.GSPDatabase();
            this.smModule = new Braletor.GEPS.Data.GEPSSubModel();
            this.pnlBottom.SuspendLayout();
            this.PnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnReWrite);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.label1);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 330);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1023, 48);
            this.pnlBottom.TabIndex = 14;
            // 
            // btnReWrite
            // 
            this.btnReWrite.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnReWrite.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnReWrite.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnReWrite.Location = new System.Drawing.Point(762, 11);
            this.btnReWrite.Name = "btnReWrite";
            this.btnReWrite.Size = new System.Drawing.Size(92, 25);
            this.btnReWrite.TabIndex = 14;
            this.btnReWrite.Text = "反写错误信息";
            this.btnReWrite.UseVisualStyleBackColor = false;
            this.btnReWrite.MouseEnter += new System.EventHandler(this.btnReWrite_MouseEnter);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(938, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消导入";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnCancel_MouseEnter);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1023, 2);
            this.label1.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(866, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 25);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "继续导入";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.MouseEnter += new System.EventHandler(this.btnOK_MouseEnter);
            // 
            // PromptTitle
            // 
            this.PromptTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PromptTitle.Location = new System.Drawing.Point(10, 12);
            this.PromptTitle.Name = "PromptTitle";
            this.PromptTitle.Size = new System.Drawing.Size(363, 23);
            this.PromptTitle.TabIndex = 0;
            this.PromptTitle.Text = "标题";
            // 
            // BevellTop
            // 
            this.BevellTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.BevellTop.Location = new System.Drawing.Point(0, 0);
            this.BevellTop.Name = "BevellTop";
            this.BevellTop.Size = new System.Drawing.Size(1023, 2);
            this.BevellTop.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.Location = new System.Drawing.Point(0, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1023, 2);
            this.label2.TabIndex = 2;
            // 
            // PnlTop
            // 
            this.PnlTop.BackColor = System.Drawing.Color.White;
            this.PnlTop.Controls.Add(this.label2);
            this.PnlTop.Controls.Add(this.BevellTop);
            this.PnlTop.Controls.Add(this.PromptTitle);
            this.PnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlTop.Location = new System.Drawing.Point(0, 0);
            this.PnlTop.Name = "PnlTop";
            this.PnlTop.Size = new System.Drawing.Size(1023, 38);
            this.PnlTop.TabIndex = 2;
            // 
            // ggGYSMLErro
            // 
            this.ggGYSMLErro.ConfigPath = "Module.GYSMLExcel";
            this.ggGYSMLErro.DataSource = this.dsGYS;
            this.ggGYSMLErro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggGYSMLErro.EnableExpr = null;
            this.ggGYSMLErro.ExtendObject = null;
            this.ggGYSMLErro.GridName = null;
            this.ggGYSMLErro.imageList = null;
            this.ggGYSMLErro.InLoadRowState = false;
            this.ggGYSMLErro.Location = new System.Drawing.Point(0, 38);
            this.ggGYSMLErro.Name = "ggGYSMLErro";
            this.ggGYSMLErro.Owner = null;
            this.ggGYSMLErro.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggGYSMLErro.PersistentValue = "HZDWErro.GSF";
            this.ggGYSMLErro.ReadonlyExpr = null;
            this.ggGYSMLErro.Size = new System.Drawing.Size(1023, 292);
            this.ggGYSMLErro.TabIndex = 15;
            this.ggGYSMLErro.Text = "gepsGrid1";
            this.ggGYSMLErro.VisibleExpr = null;
            this.ggGYSMLErro.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggGYSMLErro_BeginBindEvents);
            // 
            // dsGYS
            // 
            this.dsGYS.Name = "dsGYS";
            this.dsGYS.Owner = null;
            this.dsGYS.ViewProviders.Insert(0, this.vpiGYS);
            // 
            // vpiGYS
            // 
            this.vpiGYS.Filter = "";
            this.vpiGYS.ForeignKeyFieldName = "";
            this.vpiGYS.MasterPrimaryKeyFieldName = "";
            this.vpiGYS.Name = "vpiGYS";
            this.vpiGYS.Owner = this.dsGYS.ViewProviders;
            this.vpiGYS.ParentKeyFieldName = "";
            this.vpiGYS.PrimaryKeyFieldName = "";
            this.vpiGYS.ViewProvider = this.tblGYS;
            // 
            // tblGYS
            // 
            this.tblGYS.Database = this.dbGYS;
            this.tblGYS.Name = "tblGYS";
            this.tblGYS.Owner = null;
            this.tblGYS.TableName = "HZDWErro";
            // 
            // dbGYS
            // 
            this.dbGYS.DatabaseName = "Business";
            this.dbGYS.Model = null;
            this.dbGYS.Name = "dbGYS";
            this.dbGYS.Owner = null;
            // 
            // smModule
            // 
            this.smModule.ModuleCode = null;
            this.smModule.Name = "209fa3e0-109c-4bae-808f-138c9b25a2f1";
            this.smModule.Owner = null;
            this.smModule.PersistentValue = null;
            // 
            // GYSMLExcelInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(1023, 378);
            this.Controls.Add(this.ggGYSMLErro);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.PnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(215, 196);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GYSMLExcelInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel导入统计";
            this.pnlBottom.ResumeLayout(false);
            this.PnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
