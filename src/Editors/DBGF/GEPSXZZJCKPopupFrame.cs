/*
 * Multi-check popup listing JG_DBGF_ZJMB rows for one DBGFID. The parameterized constructor stores
 * the id and check settings, and OnInit later sends the id as an integer filter, so the id must be
 * set before the frame is initialized.
 */
using System.Collections.Generic;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors.DBGF
{
    public class GEPSXZZJCKPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        /// <summary>
        /// Stays 0 when only the parameterless constructor runs, so the filter then asks for DBGFID
        /// 0.
        /// </summary>
        private int FDBGFID = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 选择组卷参考分类的弹出窗口
        /// </summary>
        /// <returns></returns>
        public GEPSXZZJCKPopupFrame()
            : base()
        {
            InitializeComponent();
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Set after the base call so these values replace whatever the base assigns.
            this.ModuleCode = "Editor.XZZJCKFL";
            this.tblData.TableName = "JG_DBGF_ZJMB";
        }
        protected override void OnInit()
        {
            base.OnInit();
            this.Caption = "选择组卷参考分类";
            // The int is passed as its string form, tagged GEPDataType.Integer.
            GEPSDBUtils.AddFilterParameter(this.smModule, "DBGFID", this.FDBGFID.ToString(), GEPDataType.Integer, true);
        }

        /// <summary>
        /// ADBGFID is stored for OnInit, which turns it into the DBGFID filter.
        /// </summary>
        public GEPSXZZJCKPopupFrame(GSPComponent AOwner, GEPSEditor AEditor, int ADBGFID, string ACheckFieldName, bool AAutoCheckDetail  = false ,string ACanCheckExpr = "")
            : this()
        {
            this.FDBGFID = ADBGFID;
            this.Owner = AOwner;
            this.CheckFieldName = ACheckFieldName;
            this.AutoCheckDetail = AAutoCheckDetail;
            this.CanCheckExprCheck = ACanCheckExpr;
        }

        /// <summary>
        /// Releases only the local container, then always hands off to the base.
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
            this.tblData.TableName = "JG_DBGF_ZJMB";
            // 
            // tbxToolBar
            // 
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
            // GEPSXZZJCKPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXZZJCKPopupFrame";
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
