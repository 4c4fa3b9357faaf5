using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>Fills a model provider's model: loads the tables of its definition (PersistentValue, module code) with
    /// the parameter values given. Set once by the client runtime (the service agent).</summary>
    public interface IGSPModelLoader
    {
        /// <summary>Puts the tables and records of AProvider's definition into AModel (which is cleared first).</summary>
        void Load(GSPModelProvider AProvider, IGSPModel AModel, IDictionary<string, object> AParams);
    }

    /// <summary>A component that holds one model (set of tables); Active() loads it by PersistentValue, ModuleCode
    /// and Parameters; databases, tables, views and data sources hang under it.</summary>
    public class GSPModelProvider : GSPComponent
    {
        private IGSPModel FModel;
        private GSPDBParams FParameters;
        private GEPSArguments FArguments;
        private GSPDBStreamCommandLog FCommandLog;
        private int FUpdateDepth;
        private bool FActived;

        public GSPModelProvider()
        {
        }

        public GSPModelProvider(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>Loader used by Active()/Rebuild() (default: GEPSDataAccess.Instance).</summary>
        public static IGSPModelLoader Loader { get; set; }

        public event EventHandler AfterActive;
        public event EventHandler AfterRebuild;

        /// <summary>Name of the model definition or named query.</summary>
        public string PersistentValue { get; set; }
        public string ModuleCode { get; set; }
        public string ConfigPath { get; set; }
        public object SubModelInfo { get; set; }
        /// <summary>Model this one is computed over (mirror sub-models).</summary>
        public GSPModelProvider SourceModel { get; set; }
        public override bool Actived
        {
            get { return FActived; }
        }
        public bool AllowLogCommand { get; set; } = true;

        public GSPDBParams Parameters
        {
            get { return FParameters ?? (FParameters = new GSPDBParams()); }
        }

        public GEPSArguments Arguments
        {
            get { return FArguments ?? (FArguments = new GEPSArguments()); }
        }

        /// <summary>The model; it exists (empty) before Active() loads it.</summary>
        public IGSPModel ModelIntf
        {
            get
            {
                if (FModel == null)
                    Attach(GSPEngine.Instance().CreateModel());
                return FModel;
            }
            set
            {
                Attach(value);
                FCommandLog = null;
                FActived = value != null;
                GSPDataEvents.Notify(this);
            }
        }

        /// <summary>Follows the model's changes and lets its expressions read @variables from this provider's owner.</summary>
        private void Attach(IGSPModel AModel)
        {
            if (FModel != null)
                FModel.DataChanged -= ModelDataChanged;
            FModel = AModel;
            if (AModel == null)
                return;
            AModel.DataChanged += ModelDataChanged;
            if (AModel.VariableResolver == null)
                AModel.VariableResolver = n => GSPScopeContext.Resolve(Owner, n);
        }

        private void ModelDataChanged(IGSPTable ATable, IGSPRecord ARecord)
        {
            if (Owner != null)
                GSPDataEvents.Changed(this);
        }

        /// <summary>Command log of the model (undo, redo, save points, change list).</summary>
        public GSPDBStreamCommandLog CommandLog
        {
            get { return FCommandLog ?? (FCommandLog = new GSPDBStreamCommandLog(this)); }
            set
            {
                FCommandLog = value;
                if (value != null && value.TargetModel == null)
                    value.TargetModel = this; // a log given to a model logs that model
            }
        }

        /// <summary>Loads the model unless it is loaded already.</summary>
        public override void Active()
        {
            if (Actived)
                return;
            Load();
            AfterActive?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Loads the model again with the current parameter values.</summary>
        public void Rebuild()
        {
            Load();
            AfterRebuild?.Invoke(this, EventArgs.Empty);
        }

        public void Deactive()
        {
            FActived = false;
        }

        private void Load()
        {
            IGSPModel LModel = ModelIntf;
            if (!string.IsNullOrEmpty(PersistentValue) || !string.IsNullOrEmpty(ModuleCode))
            {
                LModel.BeginPauseCommand();
                LModel.BeginLockObservers();
                try
                {
                    (Loader ?? GEPSDataAccess.Instance).Load(this, LModel, EvaluateParameters());
                }
                finally
                {
                    LModel.EndLockObservers();
                    LModel.EndPauseCommand();
                }
            }
            FActived = true;
            if (Owner != null) // a model made in code with no owner (a query run once) has nothing shown over it
                GSPDataEvents.Notify(this);
        }

        /// <summary>Parameter values by code: literals converted to the parameter's type, @expressions evaluated
        /// from the parameter's owner.</summary>
        public Dictionary<string, object> EvaluateParameters()
        {
            Dictionary<string, object> LResult = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (GSPDBParam LParam in Parameters)
                LResult[LParam.Code] = LParam.Evaluate(LParam.Owner ?? Owner);
            return LResult;
        }

        public IGSPTable TableByName(string ATableName)
        {
            return ModelIntf.TableByName(ATableName);
        }

        public IGSPTable TableByName(string ATableName, string ADatabaseName)
        {
            return ModelIntf.TableByName(ATableName, ADatabaseName);
        }

        public IGSPTable FindTable(string ADatabaseName, string ATableName)
        {
            return ModelIntf.FindTable(ADatabaseName, ATableName);
        }

        public IGSPTable ExecuteSQL(string ASQL)
        {
            return ModelIntf.ExecuteSQL(ASQL);
        }

        public IGSPTable ExecuteSQL(string ASQL, bool AFlag)
        {
            return ModelIntf.ExecuteSQL(ASQL, AFlag);
        }

        /// <summary>Closes the current group of changes (one undo step) and tells views and actions.</summary>
        public void LogCommand()
        {
            ModelIntf.LogCommand();
            GSPDataEvents.Notify(this);
        }

        public bool HasCommand() { return ModelIntf.HasCommand(); }
        public void FetchCommand() { ModelIntf.FetchCommand(); }
        public void DiscardCommand() { ModelIntf.DiscardCommand(); }
        public void BeginPauseCommand() { ModelIntf.BeginPauseCommand(); }
        public void EndPauseCommand() { ModelIntf.EndPauseCommand(); }
        public void BeginPauseEvents() { ModelIntf.BeginPauseEvents(); }
        public void EndPauseEvents() { ModelIntf.EndPauseEvents(); }
        public void BeginLockObservers() { ModelIntf.BeginLockObservers(); }
        public void BeginUpdate() { ModelIntf.BeginUpdate(); FUpdateDepth++; }
        public void CancelUpdate() { ModelIntf.CancelUpdate(); FUpdateDepth = Math.Max(FUpdateDepth - 1, 0); }
        public bool InUpdate() { return FUpdateDepth > 0; }
        public void BeginTransaction() { ModelIntf.BeginTransaction(); }
        public void EndTransaction() { ModelIntf.EndTransaction(); }
        public void Rollback() { ModelIntf.Rollback(); }

        public void EndLockObservers()
        {
            ModelIntf.EndLockObservers();
            GSPDataEvents.Notify(this);
        }

        public void EndUpdate()
        {
            ModelIntf.EndUpdate();
            FUpdateDepth = Math.Max(FUpdateDepth - 1, 0);
            GSPDataEvents.Notify(this);
        }
    }

    /// <summary>A sub-model: a model loaded by a named query or sub-model definition.</summary>
    public class GSPSubModel : GSPModelProvider
    {
        public GSPSubModel()
        {
        }

        public GSPSubModel(IContainer AContainer) : base(AContainer)
        {
        }
    }

    /// <summary>A client model loaded from a model definition file (PersistentValue "X.GSP").</summary>
    public class GSPModel : GSPModelProvider
    {
        public GSPModel()
        {
        }

        public GSPModel(IContainer AContainer) : base(AContainer)
        {
        }
    }

    /// <summary>Stands for a model that is set from outside (ModelIntf = other.ModelIntf).</summary>
    public class GSPModelProxy : GSPModelProvider
    {
        public GSPModelProxy()
        {
        }

        public GSPModelProxy(IContainer AContainer) : base(AContainer)
        {
        }
    }
}
