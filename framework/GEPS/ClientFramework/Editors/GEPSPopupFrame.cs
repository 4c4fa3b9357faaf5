using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;

namespace Braletor.GEPS.ClientFramework.Editors
{
    /// <summary>
    /// Common base of the frames editors show: its editor and the editor's module, its own model (smModule loaded by
    /// ModuleCode/PersistentValue, dbModule, clModule, alModule), the life cycle (OnInit, OnLoadConfig, OnInitialize,
    /// OnLoadData, OnAfterLoadData, OnDone), settings (the editor's config node) and the records the user picked.
    /// </summary>
    public class GEPSPopupFrame : GSPUserControl, IGSPVariableScope
    {
        protected IContainer components;
        public GEPSSubModel smModule;
        public GSPDatabase dbModule;
        public GSPDBStreamCommandLog clModule;
        public ActionList alModule;
        private bool FInitialized;
        private GEPSEditor FEditor;

        public GEPSPopupFrame()
        {
            components = new Container();
            smModule = new GEPSSubModel(components) { Name = "smModule", Owner = this };
            dbModule = new GSPDatabase(components) { Name = "dbModule", Owner = this, Model = smModule };
            clModule = new GSPDBStreamCommandLog(components) { Name = "clModule", Owner = this, TargetModel = smModule };
            alModule = new ActionList(components) { Name = "alModule", Owner = this, ContainerControl = this };
            Size = new System.Drawing.Size(640, 420);
        }

        /// <summary>The editor that shows this frame.</summary>
        public GEPSEditor Editor
        {
            get { return FEditor; }
            set { FEditor = value; }
        }

        /// <summary>The module the editor works for.</summary>
        public IGEPSModule Module
        {
            get { return FEditor == null ? null : FEditor.Module; }
        }

        /// <summary>@Module (in the filters of its settings) is the module the editor works for, e.g. @Module.dsBillList.F.</summary>
        public bool TryGetVariable(string AName, out object AValue)
        {
            AValue = Module;
            return string.Equals(AName, "Module", StringComparison.OrdinalIgnoreCase);
        }

        public GSPDatabase BizDB
        {
            get { return dbModule; }
        }
        public string Caption { get; set; }
        /// <summary>Module code of the frame's model (smModule loads by it).</summary>
        public string ModuleCode { get; set; }
        /// <summary>Folder of the frame's settings under Config/Module (its grids' settings files too); default: its ModuleCode.</summary>
        public string ConfigPath
        {
            get { return string.IsNullOrEmpty(FConfigPath) ? ModuleCode : FConfigPath; }
            set { FConfigPath = value; }
        }

        private string FConfigPath;
        /// <summary>The component that opened the frame (frame, control or data component; may be null).</summary>
        public object Owner { get; set; }

        #region Life cycle

        /// <summary>Set-up once (OnLoadConfig, OnInitialize, then OnInit, which reads the settings and the filter they
        /// name), then the data (OnLoadData, OnAfterLoadData).</summary>
        public void Active()
        {
            if (!FInitialized)
            {
                FInitialized = true;
                OnLoadConfig();
                OnInitialize();
                if (LoadSettingsModel())
                    ShowData();
                OnInit();
            }
            OnLoadData();
            OnAfterLoadData();
            alModule.Active();
        }

        /// <summary>Loads the data again.</summary>
        public void Rebuild()
        {
            OnLoadData();
            OnAfterLoadData();
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnLoadConfig()
        {
        }

        protected virtual void OnInitialize()
        {
        }

        /// <summary>LoadModel, then ShowData.</summary>
        protected virtual void OnLoadData()
        {
            LoadModel();
            ShowData();
        }

        /// <summary>Loads smModule (by ModuleCode or PersistentValue) unless dbModule shows another model (the host's); the
        /// setting Parameters ("P=@expr;...", e.g. "ZLHTID=@Module.dsBillList.ZLHTID") gives it parameters of the host's values
        /// (numbers; dates as OLE automation dates).</summary>
        protected void LoadModel()
        {
            if (dbModule.Model != smModule)
                return;
            if (string.IsNullOrEmpty(smModule.ModuleCode))
                smModule.ModuleCode = ModuleCode;
            foreach (string LItem in GetConfigStrVal("Parameters", "").Split(';'))
                if (LItem.IndexOf('=') > 0 && smModule.Parameters.Find(LItem.Substring(0, LItem.IndexOf('=')).Trim()) == null)
                    smModule.Parameters.Add(CreateParam(LItem.Substring(0, LItem.IndexOf('=')).Trim(), LItem.Substring(LItem.IndexOf('=') + 1).Trim(), GEPDataType.DateTime));
            if (smModule.Actived)
                smModule.Rebuild();
            else
                smModule.Active();
        }

        /// <summary>A model of the frame's own (not smModule) whose PersistentValue names a settings file (X.GSP in the
        /// folder of its or the frame's ConfigPath; tables as in Schema.xml) gets those tables with one empty record
        /// each, a parameter form the frame's OnInit fills, beside the rows of the module's query of that name; true when it was loaded.</summary>
        private bool LoadSettingsModel()
        {
            GSPModelProvider LModel = dbModule.Model;
            string LName = LModel == null || LModel == smModule || LModel.Owner != this ? null : LModel.PersistentValue;
            if (string.IsNullOrEmpty(LName) || !LName.EndsWith(".GSP", StringComparison.OrdinalIgnoreCase))
                return false;
            string LFile = System.IO.Path.Combine(ServiceAgent.GEPSServiceAgent.Server.ConfigFolder, "Module", LModel.ConfigPath ?? ConfigPath ?? "", LName);
            if (!System.IO.File.Exists(LFile))
                return false;
            IGSPModel LResult = GSPEngine.Instance().CreateModel();
            LResult.AllowLogCommand = false;
            string LQuery = (LModel.ConfigPath ?? ConfigPath) + "." + LName;  // the module's query of that name: the stored rows its references offer
            if (ServiceAgent.GEPSServiceAgent.Server.FindQuery(LQuery) != null)
                ServiceAgent.GEPSServiceAgent.LoadModel(LResult, LQuery, new Dictionary<string, object> { { "ContextOrgID", Module.ModuleContext.OrgID } });
            foreach (Server.ServerTableSchema LSource in Server.ServerSchema.Load(LFile).Tables.Values)
            {
                Server.ServerTable LRows = new Server.ServerTable(LSource.Name) { Key = LSource.Key };
                LRows.Fields.AddRange(LSource.Fields);
                IGSPTable LTable = GSPEngine.Instance().CreateTempTable(LSource.Name, LResult, ServiceAgent.GEPSServiceAgent.CreateTableSchema("", LRows));
                LTable.Mode = TGSPMode.Normal;
                LTable.Append(LTable.NewRecord());
            }
            LModel.ModelIntf = LResult;
            return true;
        }

        /// <summary>Shows the data sources and grids of the frame.</summary>
        protected void ShowData()
        {
            foreach (GSPComponent LComponent in new List<GSPComponent>(GSPComponent.OwnedBy(this)))
                if (LComponent is GSPDataSource)
                    LComponent.Active();
            ActivateGrids(this);
        }

        private static void ActivateGrids(Control AParent)
        {
            foreach (Control LControl in AParent.Controls)
            {
                GSPDBCustomGrid LGrid = LControl as GSPDBCustomGrid;
                if (LGrid != null && LGrid.DataSource != null)
                    LGrid.Active = true;
                else if (LGrid == null && !(LControl is GEPSPopupFrame))
                    ActivateGrids(LControl);
            }
        }

        protected virtual void OnAfterLoadData()
        {
        }

        /// <summary>Last call before the frame goes away.</summary>
        protected virtual void OnDone()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDone();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>A parameter of smModule: ACode takes AValue (a literal or an @ expression) as AType.</summary>
        protected GSPDBParam CreateParam(string ACode, string AValue, GEPDataType AType = GEPDataType.Integer)
        {
            return new GSPDBParam(components) { Code = ACode, Value = AValue, GEPDataType = AType };
        }

        #endregion

        #region Selection

        /// <summary>The records the user picked.</summary>
        public virtual IGSPRecordList GetSelectedRecords()
        {
            return GSPEngine.Instance().CreateRecordList();
        }

        /// <summary>The records offered.</summary>
        public virtual IGSPRecordList GetSourceRecords()
        {
            return GSPEngine.Instance().CreateRecordList();
        }

        public virtual bool HasSelectedRecords()
        {
            return GetSelectedRecords().Count > 0;
        }

        /// <summary>OK: closes the editor accepting the choice (refused without a pick when ARequirePick).</summary>
        protected void DoOK(bool ARequirePick)
        {
            if (ARequirePick && !HasSelectedRecords())
            {
                MsgBox.PromptDlg("请选择记录。");
                return;
            }
            if (FEditor != null)
                FEditor.Ok();
        }

        protected void DoCancel()
        {
            if (FEditor != null)
                FEditor.Cancel();
        }

        #endregion

        #region Config

        /// <summary>A setting of the editor, else of the popup's own settings (Config/Module/ConfigPath/Module.xml).</summary>
        public IXMLNode GetConfigNode(string AName)
        {
            IXMLNode LNode = FEditor == null ? null : FEditor.GetConfigNode(AName);
            string LFile = string.IsNullOrEmpty(ConfigPath) ? null
                : System.IO.Path.Combine(ServiceAgent.GEPSServiceAgent.Server.ConfigFolder, "Module", ConfigPath, "Module.xml");
            return LNode ?? (LFile != null && System.IO.File.Exists(LFile) ? XMLUtils.LoadFromFile(LFile).DocumentElement.FindSingleChildByName(AName) : null);
        }

        public IXMLNode GetConfigNode(string AName, bool ARequired)
        {
            IXMLNode LNode = GetConfigNode(AName);
            if (LNode == null && ARequired)
                throw new Templates.GEPSModuleConfigException("Missing editor setting " + AName);
            return LNode;
        }

        public string GetConfigStrVal(string AName, string ADefault = "")
        {
            IXMLNode LNode = GetConfigNode(AName);
            return LNode == null ? ADefault : LNode.AsString;
        }

        public bool GetConfigBoolVal(string AName, bool ADefault = false)
        {
            IXMLNode LNode = GetConfigNode(AName);
            return LNode == null || string.IsNullOrEmpty(LNode.AsString) ? ADefault : LNode.AsBoolean;
        }

        public int GetConfigIntVal(string AName, int ADefault = 0)
        {
            int LValue;
            return int.TryParse(GetConfigStrVal(AName, null), out LValue) ? LValue : ADefault;
        }

        #endregion
    }
}
