/*
 * Lets the user pick materials from the material dictionary, on top of the category-based select
 * frame. Depending on the selected tab, it narrows rows either to the current category subtree or
 * to an explicit query. OnInit registers filter parameters on the module. The edit path opens the
 * dictionary module and passes the current category code into it, then reselects the matching
 * category after editing. The DataScope setting comes from configuration.
 */
using System;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Modules.ZD;

namespace Braletor.GEPS.Business.Editors.CLZD
{
    [GEPSTypeRegister(GEPSType.Popup, Key = "TGEPSZDCLSelectPopupFrame", DisplayName = "字典材料选择二级窗体")]
    public class GEPSZDCLSelectPopupFrame : GEPSLBCLSelectPopupFrame
    {
        public GEPSZDCLSelectPopupFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On the category tab, a row matches the category selected in dsKind or any of its
        /// descendants. On the query tab, no category restriction is added.
        /// </summary>
        protected override string KindFilter
        {
            get
            {
                if (pcQuery.SelectedTabPage == tsKind)
                    return "(CLLBID = @dsKind.CLLBID) or IsChildRecord(~CLLBID.CLLBPID, @dsKind.CLLBID)";
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// When CLBM, CLMC, GGXH and GLJB are all empty, the constant filter "False" matches no
        /// rows, so an empty query does not list the whole dictionary.
        /// </summary>
        protected override string QueryFilter
        {
            get
            {
                if(string.IsNullOrEmpty(BasicFilterRecord.GetAsString("CLBM")) && string.IsNullOrEmpty(BasicFilterRecord.GetAsString("CLMC"))
                    && string.IsNullOrEmpty(BasicFilterRecord.GetAsString("GGXH")) && string.IsNullOrEmpty(BasicFilterRecord.GetAsString("GLJB")))
                  return "False";
                else
                    return string.Empty;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // A preset CLBM switches to the query tab before the parameters are added. As a result
            // IsQueryPage is registered as true, and the filter runs at the end of this method.
            if (!string.IsNullOrEmpty(this.CLBM))
            {
                pcQuery.SelectedTabPage = tsQuery;
            }
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "ReCLLBID", "@dsKind.CLLBID");
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "CLLBLX", "@FilterFrame.dsFilter.CLLBLX");
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "CLLBID", "@FilterFrame.dsFilter.CLLBID");
            // This passes the tab state as a value at this moment. Moving it above the tab switch
            // would register false for a preset CLBM.
            GEPSDBUtils.AddBooleanFilterParameter(this.smModule, "IsQueryPage", pcQuery.SelectedTabPage == tsQuery);
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "DataScope", this.FDataScope);
            if (!string.IsNullOrEmpty(this.CLBM))
                this.OnFilter();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ConfigPath = "EDITOR.ZDCL";
            this.PopupSelectDetailFrame.DataTable.TableName = "CL_CLZD";
            this.btnEdit.Text = resEditCLZD;
        }

        protected override void OnEdit()
        {
            base.OnEdit();
            // The show and close handlers are attached before Show so both events reach this
            // frame.
            GEPSPopupModule form = new GEPSPopupModule("MODULE.CLZD".ToUpper(), this.Module.ModuleContext, resEditCLZD, false);
            form.OnShow += OnShowPopupModule;
            form.OnClose += OnClosePopupModule;
            form.Show();
        }

        /// <summary>
        /// Hands the current category code to the edit frame, or an empty code when dsKind has no
        /// current record.
        /// </summary>
        void OnShowPopupModule(object sender, EventArgs e)
        {
            GEPSCLJXZDBaseFrame frame = sender as GEPSCLJXZDBaseFrame;
            if (this.dsKind.CurrentRecord == null)
                frame.CurrentLBBM = string.Empty;
            else
                frame.CurrentLBBM = this.dsKind.CurrentRecord.GetAsString("BM");
        }

        /// <summary>
        /// Remembers the category record whose BM equals the code the edit frame ended on. If
        /// Locate finds none, the stored value is null and OnAfterEdit leaves the selection alone.
        /// </summary>
        void OnClosePopupModule(object sender, EventArgs e)
        {
            GEPSCLJXZDBaseFrame frame = sender as GEPSCLJXZDBaseFrame;
            FCurLBRecord = this.tblKind.Locate("BM", frame.CurrentLBBM);
        }

        /// <summary>
        /// Expands every node of the category grid first, then restores the category remembered
        /// when the edit module closed.
        /// </summary>
        protected override void OnAfterEdit()
        {
            base.OnAfterEdit();
            this.ggKind.ExpandAll(0);
            if (FCurLBRecord != null)
            {
                this.dsKind.CurrentRecord = FCurLBRecord;
            }
        }

        /// <summary>
        /// Written by OnClosePopupModule and read by OnAfterEdit to carry the category across an
        /// edit.
        /// </summary>
        private IGSPRecord FCurLBRecord;

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            this.FDataScope = this.GetConfigIntVal("DataScope", 0);
        }

        /// <summary>
        /// Read from the DataScope config key, defaulting to 0, and passed as the DataScope filter
        /// parameter in OnInit.
        /// </summary>
        private int FDataScope;

        #region Auto generated code

        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
