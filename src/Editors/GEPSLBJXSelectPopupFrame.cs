/*
 * A selection popup for choosing records, split into a kind tree and a query page. OnInitialize
 * sets the caption, the kind table and grid persistence paths, and three filter parameters on
 * smModule. OnLoadConfig reads the preset JXBM and GLBH values and an UpdateFields list. OnInit
 * uses those values to pick the opening tab, copy bill fields into BasicFilterRecord and write the
 * presets into it. OnMergeRemoteData refills the kind table from the remote data set, and
 * CreateSelectDetailFrame builds the detail list from config or a default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Command;
using DevExpress.XtraEditors;

using Braletor.Common.Xml;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSLBJXSelectPopupFrame", GEPSType.Window, DisplayName = "选择机械弹出窗体")]
    public class GEPSLBJXSelectPopupFrame : GEPSSelectWithKindPopupFrame
    {
        /// <summary>
        /// Holds the detail frame last returned by CreateSelectDetailFrame.
        /// </summary>
        private GEPSSelectDetailFrame FDetailFram;
        private System.ComponentModel.IContainer components;
        protected string FJXBM = string.Empty;
        protected string FGLBH = string.Empty;
        /// <summary>
        /// Field list passed to GEPSClientUtils.UpdateRecord in OnInit; when empty, no bill fields
        /// are copied.
        /// </summary>
        protected string FUpdateFields = string.Empty;

        public GEPSLBJXSelectPopupFrame()
        {
            InitializeComponent();
        }

        protected string JXBM
        {
            get { return FJXBM; }
            set { FJXBM = value; }
        }

        protected string GLBH
        {
            get { return FGLBH; }
            set { FGLBH = value; }
        }

        /// <summary>
        /// Hidden from designer serialization and the property grid; it is null whenever Module is
        /// not an IGEPSBillModule.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IGSPRecord BillRecord
        {
            get
            {
                IGSPRecord result;
                IGEPSBillModule billModule = this.Module as IGEPSBillModule;
                result = null;
                if (billModule != null)
                {
                    result = billModule.CurrentBill.DataRecord;
                }
                return result;
            }
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            GEPSSelectDetailFrame result;
            // With no SelectDetailFrame node, a GEPSSingleSelectDetailFrame is used instead.
            IXMLNode configNode = this.GetConfigNode("SelectDetailFrame", false);
            if (configNode != null)
            {
                string nodeAttrValue = XMLUtils.GetNodeAttrValue(configNode, "ClassName", false, "TGEPSSingleSelectDetailFrame", true, "");
                // An unregistered class name raises GEPSException with code -1 rather than falling
                // back to the default frame.
                if (!GEPSRegisterGroup.DetailFrameTemplateCenter.ContainsKey(nodeAttrValue))
                {
                    throw new GEPSException(string.Format("选择细表[{0}]未注册", nodeAttrValue), -1);
                }
                // Only the first template registered under the name is instantiated.
                result = GEPSRegisterGroup.DetailFrameTemplateCenter[nodeAttrValue][0].CreateInstance<GEPSSelectDetailFrame>(new object[0]);
            }
            else
            {
                result = new GEPSSingleSelectDetailFrame();
            }
            if (result != null)
            {
                result.Owner = this;
            }
            this.FDetailFram = result;
            return result;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // The current field value is passed as the default, so a missing key keeps the preset;
            // UpdateFields instead falls back to empty.
            this.FJXBM = this.GetConfigStrVal("JXBM", this.FJXBM);
            this.FGLBH = this.GetConfigStrVal("GLBH", this.FGLBH);
            this.FUpdateFields = this.GetConfigStrVal("UpdateFields", "");
        }
        protected override string KindFilter
        {
            get
            {
                // Keeps rows whose BM starts with the selected kind's BM, because Pos must return
                // position 1: kind 01 matches 0103 but not 1001.
                return "Pos(@dsKind.BM, BM) = 1";
            }
        }

        protected override void OnInit()
        {
            // A preset code or number opens the query page so the prefilled filter is shown;
            // otherwise browsing starts from the kind tree.
            if (!string.IsNullOrEmpty(this.FJXBM) || !string.IsNullOrEmpty(this.FGLBH))
            {
                this.pcQuery.SelectedTabPage = this.tsQuery;
            }
            else
            {
                this.pcQuery.SelectedTabPage = this.tsKind;
            }

            // Copies bill fields into the filter record before base.OnInit runs.
            if (!string.IsNullOrEmpty(this.FUpdateFields) && this.BillRecord != null)
            {
                GEPSClientUtils.UpdateRecord(this.BillRecord, this.BasicFilterRecord, this.FUpdateFields);
            }
            base.OnInit();
            // Written after base.OnInit, so these presets are what the filter record holds once
            // init finishes; GLBH is only set when that field exists.
            this.BasicFilterRecord.SetAsString("JXBM", this.FJXBM);
            IGSPField gSPField = this.BasicFilterRecord.FindField("GLBH");
            if (gSPField != null)
            {
                gSPField.SetAsVariant(this.FGLBH);
            }
        }

        protected override void OnInitialize()
        {
            if (string.IsNullOrEmpty(base.Caption))
            {
                base.Caption = "选择字典机械设备";
            }
            this.tsKind.Text = "机械设备类别";
            this.ggKind.ConfigPath = "EDITOR.LBJX";
            this.ggKind.PersistentValue = "JXLB.GSF";
            this.smRemoteData.PersistentValue = "EDITOR.LBJX.REMOTEDATA";
            this.tblKind.TableName = "JX_JXLBZD";
            // Each parameter is bound to a field of the filter frame's dsFilter, and all three are
            // added before base.OnInitialize.
            GEPSDBUtils.AddFilterParameter(this.smModule, "JXBM", "@FilterFrame.dsFilter.JXBM", GEPDataType.ftString, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "JXMC", "@FilterFrame.dsFilter.JXMC", GEPDataType.ftString, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "GGXH", "@FilterFrame.dsFilter.GGXH", GEPDataType.ftString, true);
            base.OnInitialize();
        }

        protected override void OnMergeRemoteData()
        {
            base.OnMergeRemoteData();
            // Both sets are activated before copying, and tblKind is cleared first, so a repeated
            // merge replaces the kind rows instead of duplicating them.
            this.smRemoteData.Active();
            this.tblKind.Active();
            this.tblKind.Clear();
            this.tblKind.TableIntf.AppendFrom(this.smRemoteData.TableByName("JX_JXLBZD", ""));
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
        /// Adds expand-all and collapse-all buttons to the kind toolbar and routes them through
        /// alModule to grid actions that act on ggKind; tsQuery set here is later reassigned by
        /// OnInit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSLBJXSelectPopupFrame));
            this.c1btnExpandAll = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandExpandAll = new C1.Win.C1Command.C1Command();
            this.c1btnCollapseAll = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCollapseAll = new C1.Win.C1Command.C1Command();
            this.acCollapseAll = new Braletor.GSP.WinForm.Actions.GSPGridCollapseAction();
            this.acExpandAll = new Braletor.GSP.WinForm.Actions.GSPGridExpandAction();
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
            // gtbKind
            // 
            this.gtbKind.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnExpandAll,
            this.c1btnCollapseAll});
            this.gtbKind.Visible = true;
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            this.alModule.SetAction(this.btnOk, this.acOK);
            // 
            // pcQuery
            // 
            this.pcQuery.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcQuery.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcQuery.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcQuery.AppearancePage.Header.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcQuery.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcQuery.SelectedTabPage = this.tsQuery;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.btnFilter, this.acFilter);
            this.alModule.Actions.Add(this.acCollapseAll);
            this.alModule.Actions.Add(this.acExpandAll);
            // 
            // c1btnExpandAll
            // 
            this.c1btnExpandAll.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnExpandAll.Command = this.c1CommandExpandAll;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.c1CommandExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandExpandAll.Name = "c1CommandExpandAll";
            this.c1CommandExpandAll.Text = "全部展开";
            // 
            // c1btnCollapseAll
            // 
            this.c1btnCollapseAll.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnCollapseAll.Command = this.c1CommandCollapseAll;
            this.c1btnCollapseAll.SortOrder = 1;
            //
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            this.c1CommandCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandCollapseAll.Name = "c1CommandCollapseAll";
            this.c1CommandCollapseAll.Text = "全部折叠";
            // 
            // acCollapseAll
            // 
            this.acCollapseAll.CollapseType = Braletor.GSP.WinForm.Actions.GSPCollapseType.InCurDT;
            this.acCollapseAll.EnableExpr = null;
            this.acCollapseAll.Grid = this.ggKind;
            this.acCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("acCollapseAll.Image")));
            this.acCollapseAll.ImageIndex = 30;
            this.acCollapseAll.Name = "acCollapseAll";
            this.acCollapseAll.Owner = this;
            this.acCollapseAll.Text = "全部折叠";
            this.acCollapseAll.ToolTipText = "全部折叠";
            this.acCollapseAll.VisibleExpr = null;
            // 
            // acExpandAll
            // 
            this.acExpandAll.EnableExpr = null;
            this.acExpandAll.ExpandType = Braletor.GSP.WinForm.Actions.GSPExpandType.InCurDT;
            this.acExpandAll.Grid = this.ggKind;
            this.acExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("acExpandAll.Image")));
            this.acExpandAll.ImageIndex = 31;
            this.acExpandAll.Name = "acExpandAll";
            this.acExpandAll.Owner = this;
            this.acExpandAll.Text = "全部展开";
            this.acExpandAll.ToolTipText = "全部展开";
            this.acExpandAll.VisibleExpr = null;
            // 
            // GEPSLBJXSelectPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSLBJXSelectPopupFrame";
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
        private C1.Win.C1Command.C1CommandLink c1btnExpandAll;
        private C1.Win.C1Command.C1Command c1CommandExpandAll;
        private GSPGridCollapseAction acCollapseAll;
        private GSPGridExpandAction acExpandAll;
        private C1.Win.C1Command.C1CommandLink c1btnCollapseAll;
        private C1.Win.C1Command.C1Command c1CommandCollapseAll;
    }
}
