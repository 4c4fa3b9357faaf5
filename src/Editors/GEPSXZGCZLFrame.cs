/*
 * Multi-check popup for choosing rows of JG_ZLDJ_ZL, filtered by an integer ZLDJMXID. A caller
 * sets ZLDJMXID, and OnInit then adds it as a filter parameter, so setting it after initialization
 * does not change the filter. GetSourceRecords builds its list from the grid's data view, and the
 * focus field is WJMC.
 */
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegisterAttribute(GEPSType.PopUpSheetWindow, Key = "TGEPSXZGCZLFrame")]
    public class GEPSXZGCZLFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        /// <summary>
        /// Backing value for ZLDJMXID. It defaults to 0, which becomes the filter value if never
        /// set.
        /// </summary>
        private int FZLDJMXID = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 选择工程资料
        /// </summary>
        /// <returns></returns>
        public GEPSXZGCZLFrame() :
            base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies owner, editor and check settings onto the frame after the parameterless
        /// constructor has built the layout.
        /// </summary>
        public GEPSXZGCZLFrame(GSPComponent AOwner, GEPSEditor AEditor, string ACheckFieldName, bool AAutoCheckDetail) : 
            this()
        {
            this.Owner = AOwner;
            this.Editor = AEditor;
            this.CheckFieldName = ACheckFieldName;
            this.AutoCheckDetail = AAutoCheckDetail;
        }

        public int ZLDJMXID
        {
            get { return this.FZLDJMXID; }
            set { this.FZLDJMXID = value; }
        }

        /// <summary>
        /// Passes an empty string and null to CreateRecordList on vpiData's view and returns that
        /// list unchanged.
        /// </summary>
        public override GSP.Core.IGSPRecordList GetSourceRecords()
        {
            IGSPRecordList lvRecords = this.vpiData.View.CreateRecordList("", null);
            return lvRecords;
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.Caption = "选择工程资料";
            // Reads FZLDJMXID at init time, so the value must already be assigned.
            GEPSDBUtils.AddFilterParameter(this.smModule, "ZLDJMXID", this.FZLDJMXID.ToString(),
                GSP.Core.GEPDataType.Integer, true);
        }

        protected override string FocusFieldName()
        {
            return "WJMC";
        }

        /// <summary>
        /// Disposes only the local container, then defers to the base.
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
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).BeginInit();
            this.tbxToolDock.SuspendLayout();
            this.tbxToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandSelectAll
            // 
            this.alModule.SetAction(this.c1CommandSelectAll, this.acSelectAll);
            // 
            // c1CommandDeSelectAll
            // 
            this.alModule.SetAction(this.c1CommandDeSelectAll, this.acDeSelectAll);
            // 
            // ggData
            // 
            this.ggData.Size = new System.Drawing.Size(480, 291);
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            // 
            // btnOK
            // 
            this.alModule.SetAction(this.btnOK, this.acOK);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Size = new System.Drawing.Size(480, 291);
            // 
            // tbxToolDock
            // 
            this.tbxToolDock.Size = new System.Drawing.Size(480, 25);
            // 
            // tblData
            // 
            this.tblData.TableName = "JG_ZLDJ_ZL";
            // 
            // tbxToolBar
            // 
            this.tbxToolBar.Border.BottomEdge = false;
            this.tbxToolBar.Border.LeftEdge = false;
            this.tbxToolBar.Border.RightEdge = false;
            this.tbxToolBar.Border.TopEdge = false;
            this.tbxToolBar.Border.Width = 0;
            this.tbxToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1edtFocus,
            this.c1CLFocus,
            this.c1CLSelectAll,
            this.c1CLDeSelectAll});
            // 
            // c1CommandHolder
            // 
            this.c1CommandHolder.Commands.Add(this.c1CommandControlFocus);
            this.c1CommandHolder.Commands.Add(this.clCommandFocus);
            this.c1CommandHolder.Commands.Add(this.c1CommandSelectAll);
            this.c1CommandHolder.Commands.Add(this.c1CommandDeSelectAll);
            // 
            // clCommandFocus
            // 
            this.alModule.SetAction(this.clCommandFocus, this.acFocus);
            // 
            // GEPSXZGCZLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXZGCZLFrame";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).EndInit();
            this.tbxToolDock.ResumeLayout(false);
            this.tbxToolBar.ResumeLayout(false);
            this.tbxToolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
