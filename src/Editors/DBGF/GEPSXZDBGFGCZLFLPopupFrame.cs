/*
 * Popup grid for ticking rows filtered by both a DBGFID and a ZLLX value, reading table
 * QueryResult as set in the designer. The constructor stores both values and the check settings,
 * and OnInit turns them into integer filter parameters on the module. After the data loads, rows
 * with BDCount = 0 are dropped whenever ZLLX is nonzero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;

using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Editors.DBGF
{
    /// <summary>
    /// 选择资料分类的弹出单元
    /// </summary>
    public class GEPSXZDBGFGCZLFLPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private int FDBGFID;

        /// <summary>
        /// Has no property, so only the parameterized constructor sets it. Otherwise it stays 0,
        /// which filters on ZLLX 0 and skips the BDCount pruning.
        /// </summary>
        private int FZLLX;

        private System.ComponentModel.IContainer components;

        public GEPSXZDBGFGCZLFLPopupFrame()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ModuleCode = "Editor.XZDBGFZLFL";
        }

        protected override void OnInit()
        {
            base.OnInit();
            Caption = "选择资料分类";
            GEPSDBUtils.AddFilterParameter(smModule, "DBGFID", FDBGFID.ToString(), GEPDataType.dtInteger, true);
            GEPSDBUtils.AddFilterParameter(smModule, "ZLLX", FZLLX.ToString(), GEPDataType.dtInteger, true);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Example: with ZLLX 0 every loaded row stays; with any other value, rows whose
            // BDCount is 0 are removed from the grid data.
            if (FZLLX != 0)
            {
                // Events are paused for the batch removal and resumed in finally, so they come
                // back even if the removal throws.
                tblData.ModelIntf.BeginPauseEvents();
                try 
                {
                    tblData.ModelIntf.BatchRemoveRecord(tblData.CreateRecordList("BDCount = 0", null));
                }
                finally
                {
                    tblData.ModelIntf.EndPauseEvents();
                }
            }
        }

        public GEPSXZDBGFGCZLFLPopupFrame(IGSPComponent AOwner, GEPSEditor AEditor, int ADBGFID, int AZLLX, string ACheckFieldName, bool AAutoCheckDetail, string ACanCheckExpr = "")
            : this()
        {
            FDBGFID = ADBGFID;
            FZLLX = AZLLX;
            Owner = AOwner;
            Editor = AEditor;
            CheckFieldName = ACheckFieldName;
            AutoCheckDetail = AAutoCheckDetail;
            CanCheckExprCheck = ACanCheckExpr;
        }

        /// <summary>
        /// 单据ID表达式值
        /// </summary>
        public int DBGFID
        {
            get { return FDBGFID; }
            set { FDBGFID = value; }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXZDBGFGCZLFLPopupFrame));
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
            this.c1CommandSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectAll.Image")));
            // 
            // c1CommandDeSelectAll
            // 
            this.alModule.SetAction(this.c1CommandDeSelectAll, this.acDeSelectAll);
            this.c1CommandDeSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeSelectAll.Image")));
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
            this.tblData.TableName = "QueryResult";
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
            this.clCommandFocus.Image = ((System.Drawing.Image)(resources.GetObject("clCommandFocus.Image")));
            this.clCommandFocus.ImageIndex = -1;
            // 
            // GEPSXZDBGFGCZLFLPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXZDBGFGCZLFLPopupFrame";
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
