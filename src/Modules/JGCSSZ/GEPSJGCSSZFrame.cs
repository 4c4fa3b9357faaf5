/*
 * Builds a settings frame whose tab control holds up to three detail frames, and stamps changed
 * organisation option records before saving. OnInitialize asks the overridable Need and Create
 * methods which frames to add and wraps each in a tab page through CreateTabPage. OnBeforeSave
 * reads the business model's command log to find edited OrgOption rows and gives each one a fresh
 * token.
 */
using System;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using C1.Win.C1Command;
using DevExpress.XtraTab;
using DevExpress.Utils;

namespace Braletor.GEPS.Business.Modules.JGCSSZ
{
    [GEPSTypeRegister(GEPSType.TCommonChildFrame, Key = "TGEPSJGCSSZFrame")]
    public partial class GEPSJGCSSZFrame : GEPSModuleFrame
    {
        public GEPSJGCSSZFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tabs appear in call order: organisation settings (only when EntProject is set), control
        /// settings, then the subject-linking page, which is always added.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            GEPSModuleDetailFrame detailFrame;
            if (NeedJGCSSZDetailFrame())
            {
                detailFrame = CreateJGCSSZDetailFrame();
                detailFrame.Parent = CreateTabPage("tsJGCSSZ", "机构参数设置");
                detailFrame.Dock = DockStyle.Fill;
            }
            if (NeedGCCSSZDetailFrame())
            {
                detailFrame = CreateGCCSSZDetailFrame();
                detailFrame.Parent = CreateTabPage("tsGCCSSZ", "管控参数设置");
                detailFrame.Dock = DockStyle.Fill;
            }
            detailFrame = new GEPSJGCSSZ_KMGJFSSZDetailFrame();
            detailFrame.Parent = CreateTabPage("tsKMGJFS", "科目挂接方式设置");
            detailFrame.Dock = DockStyle.Fill;
            // The subject-linking page is always added, so a count of one means both optional
            // pages were skipped, and the header strip for a lone tab is hidden.
            if (this.pcMain.TabPages.Count <= 1)
            {
                this.pcMain.ShowTabHeader = DefaultBoolean.False;
            }
        }

        protected override void OnBeforeSave(Data.GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // The change log is built from the command log, so only records edited through it get
            // stamped.
            GEPSChangeLog tableChange = GEPSChangeLogBuilder.BuildFromGSPCommandLog(this.BizModel.CommandLog.CommandLog);
            GEPSTableChangeLog orgOptionLogs = tableChange.Find("OrgOption");
            if (orgOptionLogs != null)
            {
                for (int i = 0; i < orgOptionLogs.Count; i++)
                {
                    IGSPRecord moduleParamRecord = this.BizModel.TableByName("OrgOption", "").FindByID(orgOptionLogs[i].RecordID);
                    // Each edited row gets a new GUID string as its token on every save that
                    // touches it.
                    moduleParamRecord.SetAsString("LatestModifyToken", System.Guid.NewGuid().ToString());
                }
            }
            // Runs after the stamping loop, even when no OrgOption row changed.
            LogCommand();
        }

        #region 创建详情界面函数

        protected virtual bool NeedJGCSSZDetailFrame()
        {
            return ModuleContext.EntProject;
        }

        protected virtual bool NeedGCCSSZDetailFrame()
        {
            return true;
        }

        protected virtual GEPSModuleDetailFrame CreateJGCSSZDetailFrame()
        {
            return new GEPSJGCSSZDetailFrame();
        }

        protected virtual GEPSModuleDetailFrame CreateGCCSSZDetailFrame()
        {
            return new GEPSJGCSSZ_GKCSSZDetailFrame();
        }


        /// <summary>
        /// The page is added to pcMain before it is returned, so callers only set it as a detail
        /// frame's parent.
        /// </summary>
        private XtraTabPage CreateTabPage(string name, string caption)
        {
            XtraTabPage xt = new XtraTabPage();
            xt.Name = name;
            xt.Text = caption;
            this.pcMain.TabPages.Add(xt);
            return xt;
        }

        #endregion
       
    }
}
