/*
 * Popup grid for ticking rows of table JG_DBGF_FXMX that belong to one DBGFID. The parameterized
 * constructor first builds the designer layout, then stores the ID and the check settings on the
 * base frame. OnInitialize sets the module code and table name, and OnInit sets the caption and
 * filters the module by the stored ID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DBGF
{
    /// <summary>
    /// 单专业概算汇总表中修改专业划分的弹出单元
    /// </summary>
    public class GEPSXZDBGFFBGCPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        /// <summary>
        /// Backs DBGFID, and stays 0 when only the parameterless constructor is used.
        /// </summary>
        private int FDBGFID;

        private System.ComponentModel.IContainer components;

        public GEPSXZDBGFFBGCPopupFrame()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ModuleCode = "Editor.XZDBGFFBGC";
            (tblData as GSPViewProvider).TableName = "JG_DBGF_FXMX";
        }

        protected override void OnInit()
        {
            base.OnInit();
            Caption = "选择专业划分";
            // The filter reads FDBGFID at the moment OnInit runs, so the ID must be assigned
            // before then, either through the constructor or through DBGFID.
            GEPSDBUtils.AddFilterParameter(smModule, "DBGFID", FDBGFID.ToString(), GEPDataType.dtInteger, true);
        }

        /// <summary>
        /// Chains to this() so the designer controls exist before the owner, editor and check
        /// settings are assigned.
        /// </summary>
        public GEPSXZDBGFFBGCPopupFrame(GSPComponent AOwner, GEPSEditor AEditor, int ADBGFID, string ACheckFieldName,
                                bool AAutoCheckDetail = false, string ACanCheckExpr = "") : this()
        {
            FDBGFID = ADBGFID;
            Owner = (AOwner as IGSPComponent);
            Editor = AEditor;
            CheckFieldName = ACheckFieldName;
            AutoCheckDetail = AAutoCheckDetail;
            CanCheckExprCheck = ACanCheckExpr;
        }

        /// <summary>
        /// 代表单据的ID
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
            this.tblData.TableName = "JG_DBGF_FXMX";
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
            // GEPSXZDBGFFBGCPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXZDBGFFBGCPopupFrame";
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
