/*
 * Multi-select material popup with a category tree, built on GEPSLBCLSelectPopupFrame. It adds
 * expand-all and collapse-all commands to the gtbKind toolbar, wired to acExpandAll and
 * acCollapseAll through alModule; the toolbar is shown only when the AllowShowExpand config value
 * is true. The detail frame is created from the ClassName attribute in the "SelectDetailFrame"
 * config node, with GEPSMultiSelectDetailFrame as the fallback. OnLoadConfig reads AllowDuplicate
 * into a field, and OnInitialize later copies it onto the detail frame, so the config value
 * reaches the frame only if the config is loaded first.
 */
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.PopupFrame, Key = "TGEPSLBCLMultiSelectPopupFrame", DisplayName = "带类别的材料多选择弹出窗体")]
    public class GEPSLBCLMultiSelectPopupFrame : GEPSLBCLSelectPopupFrame
    {
        private System.ComponentModel.IContainer components;
        private C1CommandLink c1btnCollapseAll;
        private C1Command c1CommandCollapseAll;
        private C1CommandLink c1btnExpandAll;
        private C1Command c1CommandExpandAll;
        /// <summary>
        /// Holds the configured value until OnInitialize hands it to the detail frame; the
        /// AllowDuplicate property does not read this field.
        /// </summary>
        private bool _allowDuplicate = false;
        private bool _allowShowExpand = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSLBCLMultiSelectPopupFrame));
            this.c1btnCollapseAll = new C1CommandLink();
            this.c1CommandCollapseAll = new C1Command();
            this.c1btnExpandAll = new C1CommandLink();
            this.c1CommandExpandAll = new C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockDetail)).BeginInit();
            this.c1CommandDockDetail.SuspendLayout();
            this.tsKind.SuspendLayout();
            this.pnlKind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcQuery)).BeginInit();
            this.pcQuery.SuspendLayout();
            this.tsQuery.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // c1ToolBarDetail
            // 
            this.c1ToolBarDetail.Border.BottomEdge = false;
            this.c1ToolBarDetail.Border.LeftEdge = false;
            this.c1ToolBarDetail.Border.RightEdge = false;
            this.c1ToolBarDetail.Border.TopEdge = false;
            this.c1ToolBarDetail.Border.Width = 0;
            this.c1ToolBarDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExpandAll,
            this.c1CommandLinkCollapseAll});
            // 
            // c1CommandCollapse
            // 
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.alModule.SetAction(this.c1CommandCollapse, this.acCollapseAll);
            // 
            // ggKind
            // 
            this.ggKind.Location = new System.Drawing.Point(0, 23);
            this.ggKind.Size = new System.Drawing.Size(236, 431);
            // 
            // gtbKind
            // 
            this.gtbKind.BackColor = System.Drawing.SystemColors.Control;
            this.gtbKind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gtbKind.BackgroundImage")));
            this.gtbKind.Border.BottomEdge = false;
            this.gtbKind.Border.LeftEdge = false;
            this.gtbKind.Border.RightEdge = false;
            this.gtbKind.Border.TopEdge = false;
            this.gtbKind.Border.Width = 0;
            this.gtbKind.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnCollapseAll,
            this.c1btnExpandAll});
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapse);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            // 
            // btnOk
            // 
            this.alModule.SetAction(this.btnOk, this.acOK);
            // 
            // pcQuery
            // 
            this.pcQuery.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcQuery.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcQuery.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.Header.Options.UseForeColor = true;
            this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcQuery.SelectedTabPage = this.tsKind;
            // 
            // btnFilter
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            // 
            // c1btnCollapseAll
            // 
            this.c1btnCollapseAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.IconAndText;
            this.c1btnCollapseAll.Command = this.c1CommandCollapseAll;
            // 
            // c1CommandCollapseAll
            // 
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            this.c1CommandCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCollapseAll.Image")));
            this.c1CommandCollapseAll.Name = "c1CommandCollapseAll";
            this.c1CommandCollapseAll.Text = "全部折叠";
            // 
            // c1btnExpandAll
            // 
            this.c1btnExpandAll.ButtonLook = C1.Win.C1Command.ButtonLookFlags.IconAndText;
            this.c1btnExpandAll.Command = this.c1CommandExpandAll;
            this.c1btnExpandAll.SortOrder = 1;
            // 
            // c1CommandExpandAll
            // 
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.c1CommandExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2ExpandAll.Image")));
            this.c1CommandExpandAll.Name = "c1CommandExpandAll";
            this.c1CommandExpandAll.Text = "全部展开";
            // 
            // GEPSLBCLMultiSelectPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSLBCLMultiSelectPopupFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockDetail)).EndInit();
            this.c1CommandDockDetail.ResumeLayout(false);
            this.tsKind.ResumeLayout(false);
            this.pnlKind.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcQuery)).EndInit();
            this.pcQuery.ResumeLayout(false);
            this.tsQuery.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        public GEPSLBCLMultiSelectPopupFrame()
        {
            InitializeComponent();
        }

        public bool AllowDuplicate
        {
            get
            {
                // Reads and writes go straight to the detail frame and bypass _allowDuplicate.
                return this.LBCLMultiSelectDetailFrame.AllowDuplicate;
            }
            set
            {
                this.LBCLMultiSelectDetailFrame.AllowDuplicate = value;
            }
        }

        public bool AllowShowExpand
        {
            get { return _allowShowExpand; }
            set { _allowShowExpand = value; }
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            //首先看下节点配置
            IXMLNode node = this.GetConfigNode("SelectDetailFrame", false);
            if (node != null)
            {
                //获取节点中的类名
                string className;
                // A missing attribute yields an empty class name.
                className = XMLUtils.GetNodeAttrValue(node, "ClassName", false, "", true, "");
                //尝试根据类名创建明细窗体
                GEPSSelectDetailFrame result;
                result = GEPSSelectPopupFrame.GetSelectDetailFrame(className);
                // A missing node, or a class name that GetSelectDetailFrame cannot resolve to a
                // frame, falls through to the default multi-select frame.
                if (result != null)
                {
                    return result;
                }
            }

            return new GEPSMultiSelectDetailFrame();
        }

        protected virtual GEPSMultiSelectDetailFrame LBCLMultiSelectDetailFrame
        {
            get
            {
                // The as-cast gives null when the configured detail frame is not a
                // GEPSMultiSelectDetailFrame.
                return this.PopupSelectDetailFrame as GEPSMultiSelectDetailFrame;
            }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            _allowDuplicate = GetConfigBoolVal("AllowDuplicate", false);
            _allowShowExpand = GetConfigBoolVal("AllowShowExpand", false);
            // Both values default to false, so without config the expand and collapse toolbar
            // stays hidden.
            gtbKind.Visible = this.AllowShowExpand;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            GEPSMultiSelectDetailFrame multiFrame = LBCLMultiSelectDetailFrame;
            // Skipped when the configured detail frame is of another type, so the duplicate
            // setting is then not applied.
            if (multiFrame != null)
                multiFrame.AllowDuplicate = _allowDuplicate;
        }
    }
}
