using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules
{
    /// <summary>A module whose screen is a query page. There is no web server here: the frame shows the page's
    /// address (CreateWebModuleUrl) and, in its place, the rows the module's query returns for the module's
    /// properties (SetModulePropStrValue; they are the query's parameters). A double click asks for the row's
    /// detail (ViewDetail with the setting DetailModuleCodes).</summary>
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister(Braletor.GEPS.ClientFramework.Core.GEPSType.ModuleFrame, Key = "TGEPSWebModuleFrame", DisplayName = "查询页")]
    public class GEPSWebModuleFrame : GEPSModuleFrame
    {
        private readonly Dictionary<string, string> FModuleProps = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly TextBox txtUrl;
        private readonly GSPTable tblPage;
        private readonly GEPSDataSource dsPage;
        private readonly GEPSGrid ggPage;

        public GEPSWebModuleFrame()
        {
            tblPage = new GSPTable { Name = "tblPage", Owner = this, Database = dbModule };
            dsPage = new GEPSDataSource { Name = "dsPage", Owner = this };
            GSPViewProviderItem LItem = new GSPViewProviderItem { Name = "vpiPage", ViewProvider = tblPage, Filter = "" };
            dsPage.ViewProviders.Insert(0, LItem);
            LItem.Owner = dsPage.ViewProviders;
            ggPage = new GEPSGrid { Name = "ggPage", Owner = this, DataSource = dsPage, Dock = DockStyle.Fill, PersistentValue = "Page.GSF" };
            ggPage.DoubleClick += (s, e) => ViewCurrentDetail();
            txtUrl = new TextBox { Name = "txtUrl", Dock = DockStyle.Top, ReadOnly = true, BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(ggPage);
            Controls.Add(txtUrl);
            ggPage.BringToFront();
        }

        /// <summary>The page address of module AModuleCode for AModuleContext and the properties AProps (may be null).</summary>
        public static string CreateWebModuleUrl(string AModuleCode, IGEPSModuleContext AModuleContext, IDictionary<string, string> AProps)
        {
            System.Text.StringBuilder LUrl = new System.Text.StringBuilder("geps://module/").Append(Uri.EscapeDataString(AModuleCode ?? ""));
            LUrl.Append("?OrgID=").Append(AModuleContext == null ? 0 : AModuleContext.OrgID);
            if (AProps != null)
                foreach (KeyValuePair<string, string> LProp in AProps)
                    LUrl.Append('&').Append(Uri.EscapeDataString(LProp.Key)).Append('=').Append(Uri.EscapeDataString(LProp.Value ?? ""));
            return LUrl.ToString();
        }

        /// <summary>The page address of this module with its properties.</summary>
        public string Url
        {
            get { return CreateWebModuleUrl(ModuleCode, ModuleContext, FModuleProps); }
        }

        /// <summary>Sets a property of the page (a parameter of its query); applies when the data loads next.</summary>
        public void SetModulePropStrValue(string AName, string AValue)
        {
            FModuleProps[AName] = AValue;
        }

        public string GetModulePropStrValue(string AName)
        {
            string LValue;
            return FModuleProps.TryGetValue(AName, out LValue) ? LValue : null;
        }

        /// <summary>Shows the detail of record AID through the modules AModuleCodes ("A;B"); false when none opens.</summary>
        public bool ViewDetail(string AModuleCodes, int AID)
        {
            return ViewDetailInternal((AModuleCodes ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), AID);
        }

        /// <summary>Opens the bill AID in the first of AModuleCodes (read-only); false when there is none.</summary>
        protected virtual bool ViewDetailInternal(string[] moduleCodes, int id, bool ignoreDeploy = false)
        {
            if (moduleCodes.Length == 0 || (!ignoreDeploy && GEPSModuleUtils.FindModuleRecord(moduleCodes[0]) == null))
                return false;
            GEPSModuleUtils.BrowseBill(id, null, moduleCodes[0]);
            return true;
        }

        private void ViewCurrentDetail()
        {
            IGSPRecord LRecord = dsPage.CurrentRecord;
            string LCodes = GetConfigStrVal("DetailModuleCodes");
            if (LRecord != null && !string.IsNullOrEmpty(LCodes))
                ViewDetail(LCodes, LRecord.ID);
        }

        /// <summary>The module properties go to the query as its arguments.</summary>
        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            foreach (KeyValuePair<string, string> LProp in FModuleProps)
                smModule.Arguments.SetValue(LProp.Key, LProp.Value);
        }

        /// <summary>Shows the address and the first table of the query's result.</summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            txtUrl.Text = Url;
            IGSPTable LFirst = null;
            foreach (IGSPDatabase LDatabase in smModule.ModelIntf.Databases)
                foreach (IGSPTable LTable in LDatabase.Tables)
                    if (LFirst == null && !string.Equals(LTable.Name, "DJ", StringComparison.OrdinalIgnoreCase) && !string.Equals(LTable.Name, "Org", StringComparison.OrdinalIgnoreCase))
                        LFirst = LTable;
            if (LFirst == null)
                return;
            tblPage.TableName = LFirst.Name;
            dsPage.Deactive();
            dsPage.Active();
            ggPage.Active = true;
        }
    }
}
