using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>A module as its parts see it: code, context, model, state, save and cancel.</summary>
    public interface IGEPSModule
    {
        GEPSArguments Arguments { get; }
        GSPModelProvider BizModel { get; }
        string BizType { get; }
        int BizTypeID { get; }
        string ConfigPath { get; }
        string ModuleCode { get; }
        string ModuleName { get; }
        int ModuleID { get; }
        IGEPSModuleContext ModuleContext { get; }
        /// <summary>The module state table (one record: CanModify, CanAdd, DataChanged, ...).</summary>
        IGSPTable ModuleState { get; }
        Braletor.GEPS.Controls.GEPSGrid Grid { get; }
        Braletor.GSP.WinForm.Actions.IGEPSToolbar Toolbar { get; }
        /// <summary>The module's bill detail frames.</summary>
        System.Collections.Generic.IList<Braletor.GEPS.ClientFramework.Templates.GEPSBillGridDetailFrame> ModuleDetails { get; }
        bool HasDataChanged();
        void LogCommand();
        bool Save(GEPSArguments AArguments = null);
        void Cancel();
    }
}
