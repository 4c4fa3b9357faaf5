/*
 * Shows the image attached to the current bill in a picture box, with a bottom toolbar for loading
 * it and switching between fit-to-panel and actual-size display. The load action is enabled only
 * when the bill has a DJ_FJ attachment row with a non-null FileID; loading fetches the file
 * through FileService and then runs both size actions. Each size action sets the picture box's
 * SizeMode and calls AdjustImageSize, which also runs on every picture box resize. The displayed
 * image is cleared when the bill changes or when the load action turns disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Templates;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace Braletor.GEPS.Business.Modules.XMYXGL
{
    [GEPSTypeRegister(GEPSType.View, Key = "TGEPSXMYXGLDetailFrame", DisplayName = "项目影像管理，明细")]
    [ToolboxItem(false)]
    public class GEPSXMYXGLDetailFrame : GEPSBillDetailFrame
    {
        private System.ComponentModel.IContainer components;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acLoad;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acAdaptiveSize;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acOriginalSize;
        protected internal Braletor.GEPS.Controls.GEPSToolbarDock gepsToolbarDock1;
        protected internal Braletor.GEPS.Controls.GEPSToolBar gepsToolBar1;
        protected internal C1.Win.C1Command.C1Command tbnLoad;
        protected internal C1.Win.C1Command.C1Command c1CommandOpen;
        protected internal C1.Win.C1Command.C1CommandLink c1btnLoad;
        protected internal System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The picture box's SizeMode is the only record of the chosen display mode;
        /// AdjustImageSize reads it to decide between fill and centred layout.
        /// </summary>
        protected internal System.Windows.Forms.PictureBox imMasterRec;
        protected internal System.Windows.Forms.ScrollableControl scrollableControl2;
        protected internal System.Windows.Forms.ScrollableControl scrollableControl1;
        protected internal C1.Win.C1Command.C1CommandControl c1CommandControlAdaptiveSize;
        protected internal System.Windows.Forms.RadioButton rbAdaptiveSize;
        protected internal C1.Win.C1Command.C1CommandControl c1CommandControlOriginalSize;
        protected internal System.Windows.Forms.RadioButton rbOriginalSize;
        protected internal C1.Win.C1Command.C1CommandLink c1rbAdaptiveSize;
        protected internal C1.Win.C1Command.C1CommandLink c1rbOriginalSize;

        public GEPSXMYXGLDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        //图片适应或原始大小展现
        private void AdjustImageSize()
        {
            if (imMasterRec.Image == null) return;
            // Zoom means fit-to-panel: dock to fill the parent and let the control scale the
            // image.
            if (imMasterRec.SizeMode == PictureBoxSizeMode.Zoom)
            {
                imMasterRec.Dock = DockStyle.Fill;
                imMasterRec.SizeMode = PictureBoxSizeMode.Zoom;
                return;
            }
            imMasterRec.Dock = DockStyle.None;
            // AutoSize makes the control take the image's own pixel size, which is read back next
            // as the target bounds.
            imMasterRec.SizeMode = PictureBoxSizeMode.AutoSize;            

            int newWidth = imMasterRec.Width;
            int newHeight = imMasterRec.Height;
            
            imMasterRec.SizeMode = PictureBoxSizeMode.CenterImage;
            // Centres the image in its parent, clamping at 0 so a larger image sits at the
            // top-left and the auto-scrolling parent can scroll it. Example: parent 628x428, image
            // 300x200 gives left 164, top 114; image 1000x600 gives 0,0.
            imMasterRec.SetBounds(Math.Max((imMasterRec.Parent.Width - newWidth) / 2, 0),
                Math.Max((imMasterRec.Parent.Height - newHeight) / 2, 0),
                newWidth, newHeight);
        }

        private void acLoad_Updating(object sender, EventArgs e)
        {
            // Re-evaluated on each action update; when no attachment exists, any image still shown
            // is removed so it cannot belong to another bill.
            acLoad.Enabled = IsExistFJ();
            if(!acLoad.Enabled && imMasterRec.Image != null)
            imMasterRec.Image = null;
        }

        private void acLoad_Executing(object sender, EventArgs e)
        {
            IGSPRecord record = null;
            if (!CurrentBill.IsEmpty)
            {
                object DJID = CurrentBill.DJID;
                // Takes the DJ_FJ row for this bill and follows its FileID reference to the file
                // record that FileService loads.
                IGSPRecord locateRecord = this.BizModel.TableByName("DJ_FJ").Locate("DJID", DJID);
                record = locateRecord.GetMasterRecord("~FileID");
                if (record != null)
                {
                    string str = FileService.LoadFile(record, false);
                    imMasterRec.Load(str);
                    // Checks the fit radio, runs actual-size and then fit, so the image ends up
                    // zoomed and docked to fill, matching the checked radio.
                    rbAdaptiveSize.Checked = true;
                    acOriginalSize.Execute();
                    acAdaptiveSize.Execute();
                }
                else
                    imMasterRec.Image = null;
                
            }
        }

        private void acOriginalSize_Updating(object sender, EventArgs e)
        {
            acOriginalSize.Enabled = imMasterRec.Image != null;
            // EnableExpr is kept as the string form of Enabled, "True" or "False".
            acOriginalSize.EnableExpr = acOriginalSize.Enabled.ToString();
        }

        private void acAdaptiveSize_Updating(object sender, EventArgs e)
        {
            acAdaptiveSize.Enabled = imMasterRec.Image != null;
            acAdaptiveSize.EnableExpr = acAdaptiveSize.Enabled.ToString();
        }

        private void acAdaptiveSize_Executing(object sender, EventArgs e)
        {
            imMasterRec.SizeMode = PictureBoxSizeMode.Zoom;
            AdjustImageSize();
        }

        private void acOriginalSize_Executing(object sender, EventArgs e)
        {
            imMasterRec.SizeMode = PictureBoxSizeMode.AutoSize;
            AdjustImageSize();
        }
        /// <summary>
        /// True only when a bill is open, a DJ_FJ row matches its DJID, and that row's FileID is
        /// not null.
        /// </summary>
        private bool IsExistFJ()
        {
            IGSPRecord record = null;
            if (!CurrentBill.IsEmpty)
            {
                object DJID = CurrentBill.DJID;
                IGSPRecord locateRecord = this.BizModel.TableByName("DJ_FJ").Locate("DJID", DJID);
                record = locateRecord;
            }
            return record != null && (!CurrentBill.IsEmpty && !record.GetIsNull("FileID"));
        }
        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            // The previous bill's image is dropped; the new bill's image appears only after the
            // load action runs again.
            imMasterRec.Image = null;
        }
        /// <summary>
        /// Keeps the fill or centred layout in step whenever the picture box changes size.
        /// </summary>
        private void imMasterRec_Resize(object sender, EventArgs e)
        {
            AdjustImageSize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three actions are bound to the toolbar command and radio buttons through
        /// alModuleDetail.SetAction, so their Updating handlers drive those controls' enabled
        /// state.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMYXGLDetailFrame));
            this.acLoad = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acAdaptiveSize = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acOriginalSize = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.gepsToolbarDock1 = new Braletor.GEPS.Controls.GEPSToolbarDock();
            this.gepsToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnLoad = new C1.Win.C1Command.C1CommandLink();
            this.tbnLoad = new C1.Win.C1Command.C1Command();
            this.c1rbAdaptiveSize = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandControlAdaptiveSize = new C1.Win.C1Command.C1CommandControl();
            this.rbAdaptiveSize = new System.Windows.Forms.RadioButton();
            this.c1rbOriginalSize = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandControlOriginalSize = new C1.Win.C1Command.C1CommandControl();
            this.rbOriginalSize = new System.Windows.Forms.RadioButton();
            this.c1CommandOpen = new C1.Win.C1Command.C1Command();
            this.panel1 = new System.Windows.Forms.Panel();
            this.scrollableControl2 = new System.Windows.Forms.ScrollableControl();
            this.imMasterRec = new System.Windows.Forms.PictureBox();
            this.scrollableControl1 = new System.Windows.Forms.ScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gepsToolbarDock1)).BeginInit();
            this.gepsToolbarDock1.SuspendLayout();
            this.gepsToolBar1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.scrollableControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imMasterRec)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acLoad);
            this.alModuleDetail.Actions.Add(this.acAdaptiveSize);
            this.alModuleDetail.Actions.Add(this.acOriginalSize);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.tbnLoad);
            this.c1chModuleDetail.Commands.Add(this.c1CommandControlAdaptiveSize);
            this.c1chModuleDetail.Commands.Add(this.c1CommandControlOriginalSize);
            this.c1chModuleDetail.Commands.Add(this.c1CommandOpen);
            // 
            // acLoad
            // 
            this.acLoad.EnableExpr = null;
            this.acLoad.Image = ((System.Drawing.Image)(resources.GetObject("acLoad.Image")));
            this.acLoad.ImageIndex = 43;
            this.acLoad.Name = "acLoad";
            this.acLoad.Owner = this;
            this.acLoad.Text = "预览图像";
            this.acLoad.VisibleExpr = null;
            this.acLoad.Executing += new System.EventHandler(this.acLoad_Executing);
            this.acLoad.Updating += new System.EventHandler(this.acLoad_Updating);
            // 
            // acAdaptiveSize
            // 
            this.acAdaptiveSize.Enabled = false;
            this.acAdaptiveSize.EnableExpr = null;
            this.acAdaptiveSize.Name = "acAdaptiveSize";
            this.acAdaptiveSize.Owner = this;
            this.acAdaptiveSize.Text = "自适应大小";
            this.acAdaptiveSize.VisibleExpr = null;
            this.acAdaptiveSize.Executing += new System.EventHandler(this.acAdaptiveSize_Executing);
            this.acAdaptiveSize.Updating += new System.EventHandler(this.acAdaptiveSize_Updating);
            // 
            // acOriginalSize
            // 
            this.acOriginalSize.Enabled = false;
            this.acOriginalSize.EnableExpr = null;
            this.acOriginalSize.Name = "acOriginalSize";
            this.acOriginalSize.Owner = this;
            this.acOriginalSize.Text = "原始大小";
            this.acOriginalSize.VisibleExpr = null;
            this.acOriginalSize.Executing += new System.EventHandler(this.acOriginalSize_Executing);
            this.acOriginalSize.Updating += new System.EventHandler(this.acOriginalSize_Updating);
            // 
            // gepsToolbarDock1
            // 
            this.gepsToolbarDock1.AllowFloat = false;
            this.gepsToolbarDock1.AutoDockBottom = false;
            this.gepsToolbarDock1.AutoDockRight = false;
            this.gepsToolbarDock1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gepsToolbarDock1.BackgroundImage")));
            this.gepsToolbarDock1.Controls.Add(this.gepsToolBar1);
            this.gepsToolbarDock1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gepsToolbarDock1.Id = 1;
            this.gepsToolbarDock1.Location = new System.Drawing.Point(0, 428);
            this.gepsToolbarDock1.Name = "gepsToolbarDock1";
            this.gepsToolbarDock1.Size = new System.Drawing.Size(628, 25);
            // 
            // gepsToolBar1
            // 
            this.gepsToolBar1.AccessibleName = "Tool Bar";
            this.gepsToolBar1.AutoSize = false;
            this.gepsToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gepsToolBar1.BackgroundImage")));
            this.gepsToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gepsToolBar1.Border.BottomEdge = false;
            this.gepsToolBar1.Border.LeftEdge = false;
            this.gepsToolBar1.Border.RightEdge = false;
            this.gepsToolBar1.Border.TopEdge = false;
            this.gepsToolBar1.Border.Width = 0;
            this.gepsToolBar1.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.gepsToolBar1.CommandHolder = this.c1chModuleDetail;
            this.gepsToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnLoad,
            this.c1rbAdaptiveSize,
            this.c1rbOriginalSize});
            this.gepsToolBar1.Controls.Add(this.rbOriginalSize);
            this.gepsToolBar1.Controls.Add(this.rbAdaptiveSize);
            this.gepsToolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gepsToolBar1.Location = new System.Drawing.Point(0, 0);
            this.gepsToolBar1.Margin = new System.Windows.Forms.Padding(0);
            this.gepsToolBar1.Movable = false;
            this.gepsToolBar1.Name = "gepsToolBar1";
            this.gepsToolBar1.Size = new System.Drawing.Size(628, 25);
            this.gepsToolBar1.Text = "clToolBar";
            this.gepsToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.gepsToolBar1.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1btnLoad
            // 
            this.c1btnLoad.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnLoad.Command = this.tbnLoad;
            this.c1btnLoad.OwnerDraw = true;
            // 
            // tbnLoad
            // 
            this.alModuleDetail.SetAction(this.tbnLoad, this.acLoad);
            this.tbnLoad.Image = ((System.Drawing.Image)(resources.GetObject("tbnLoad.Image")));
            this.tbnLoad.Name = "tbnLoad";
            this.tbnLoad.Text = "预览图像";
            // 
            // c1rbAdaptiveSize
            // 
            this.c1rbAdaptiveSize.Command = this.c1CommandControlAdaptiveSize;
            this.c1rbAdaptiveSize.Delimiter = true;
            this.c1rbAdaptiveSize.OwnerDraw = true;
            this.c1rbAdaptiveSize.SortOrder = 1;
            // 
            // c1CommandControlAdaptiveSize
            // 
            this.c1CommandControlAdaptiveSize.Control = this.rbAdaptiveSize;
            this.c1CommandControlAdaptiveSize.Name = "c1CommandControlAdaptiveSize";
            this.c1CommandControlAdaptiveSize.Text = "自适应大小";
            // 
            // rbAdaptiveSize
            // 
            this.alModuleDetail.SetAction(this.rbAdaptiveSize, this.acAdaptiveSize);
            this.rbAdaptiveSize.AutoSize = true;
            this.rbAdaptiveSize.BackColor = System.Drawing.Color.Transparent;
            this.rbAdaptiveSize.Location = new System.Drawing.Point(88, 4);
            this.rbAdaptiveSize.Name = "rbAdaptiveSize";
            this.rbAdaptiveSize.Size = new System.Drawing.Size(83, 16);
            this.rbAdaptiveSize.TabIndex = 2;
            this.rbAdaptiveSize.Text = "自适应大小";
            this.rbAdaptiveSize.UseVisualStyleBackColor = false;
            // 
            // c1rbOriginalSize
            // 
            this.c1rbOriginalSize.Command = this.c1CommandControlOriginalSize;
            this.c1rbOriginalSize.OwnerDraw = true;
            this.c1rbOriginalSize.SortOrder = 2;
            // 
            // c1CommandControlOriginalSize
            // 
            this.c1CommandControlOriginalSize.Control = this.rbOriginalSize;
            this.c1CommandControlOriginalSize.Name = "c1CommandControlOriginalSize";
            this.c1CommandControlOriginalSize.Text = "原始大小";
            // 
            // rbOriginalSize
            // 
            this.alModuleDetail.SetAction(this.rbOriginalSize, this.acOriginalSize);
            this.rbOriginalSize.AutoSize = true;
            this.rbOriginalSize.BackColor = System.Drawing.Color.Transparent;
            this.rbOriginalSize.Location = new System.Drawing.Point(173, 4);
            this.rbOriginalSize.Name = "rbOriginalSize";
            this.rbOriginalSize.Size = new System.Drawing.Size(71, 16);
            this.rbOriginalSize.TabIndex = 4;
            this.rbOriginalSize.Text = "原始大小";
            this.rbOriginalSize.UseVisualStyleBackColor = false;
            // 
            // c1CommandOpen
            // 
            this.c1CommandOpen.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandOpen.Name = "c1CommandOpen";
            this.c1CommandOpen.Text = "&Open";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.scrollableControl2);
            this.panel1.Controls.Add(this.scrollableControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(628, 428);
            this.panel1.TabIndex = 1;
            // 
            // scrollableControl2
            // 
            this.scrollableControl2.AutoScroll = true;
            this.scrollableControl2.Controls.Add(this.imMasterRec);
            this.scrollableControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollableControl2.Location = new System.Drawing.Point(0, 0);
            this.scrollableControl2.Name = "scrollableControl2";
            this.scrollableControl2.Size = new System.Drawing.Size(628, 428);
            this.scrollableControl2.TabIndex = 2;
            this.scrollableControl2.Text = "scrollableControl2";
            // 
            // imMasterRec
            // 
            this.imMasterRec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imMasterRec.Location = new System.Drawing.Point(0, 0);
            this.imMasterRec.Name = "imMasterRec";
            this.imMasterRec.Size = new System.Drawing.Size(628, 428);
            this.imMasterRec.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imMasterRec.TabIndex = 0;
            this.imMasterRec.TabStop = false;
            this.imMasterRec.Resize += new System.EventHandler(this.imMasterRec_Resize);
            // 
            // scrollableControl1
            // 
            this.scrollableControl1.Location = new System.Drawing.Point(434, 276);
            this.scrollableControl1.Name = "scrollableControl1";
            this.scrollableControl1.Size = new System.Drawing.Size(75, 23);
            this.scrollableControl1.TabIndex = 1;
            this.scrollableControl1.Text = "scrollableControl1";
            // 
            // GEPSXMYXGLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gepsToolbarDock1);
            this.Name = "GEPSXMYXGLDetailFrame";
            this.Size = new System.Drawing.Size(628, 453);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gepsToolbarDock1)).EndInit();
            this.gepsToolbarDock1.ResumeLayout(false);
            this.gepsToolBar1.ResumeLayout(false);
            this.gepsToolBar1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.scrollableControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imMasterRec)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
