using Braletor.GSP.Core;
using Braletor.GSP.Core.Commands;
using Braletor.GSP.WinForm;

namespace Braletor.GSP.DBAccess
{
    /// <summary>Reads "@dsName.Expr" variables of settings: which data source they name and what to evaluate on its record.</summary>
    public static class GSPDataSourceVarHandler
    {
        /// <summary>Parses AVarCode ("@dsName.Expr"): the data source dsName is looked up from AScope, else from the owner
        /// of AView (a table or view component, which becomes AInfo.View); AInfo.VarCode is Expr. False when AVarCode is
        /// no such variable or names no data source.</summary>
        public static bool ParserDataSourceVarCode(GSPViewProvider AView, string AVarCode, out GSPDBVarCodeInfo AInfo, object AScope)
        {
            AInfo = null;
            string LCode = (AVarCode ?? "").Trim();
            int LDot = LCode.IndexOf('.');
            if (!LCode.StartsWith("@") || LDot < 2 || LDot == LCode.Length - 1)
                return false;
            object LFrom = AScope ?? (AView == null ? null : AView.Owner);
            GSPDataSource LSource = LFrom == null ? null : GSPScopeContext.Find(LFrom, LCode.Substring(1, LDot - 1).Trim(), true) as GSPDataSource;
            if (LSource == null)
                return false;
            AInfo = new GSPDBVarCodeInfo { DataSource = new DataSourceRef(LSource), View = new ViewRef(AView), VarCode = LCode.Substring(LDot + 1).Trim() };
            return true;
        }

        private class DataSourceRef : IGSPCurrentRecordSource
        {
            private readonly GSPDataSource FSource;

            public DataSourceRef(GSPDataSource ASource)
            {
                FSource = ASource;
            }

            public IGSPRecord CurrentRecord
            {
                get { return FSource.CurrentRecord; }
            }
        }

        private class ViewRef : IGSPViewComponent
        {
            private readonly GSPViewProvider FView;

            public ViewRef(GSPViewProvider AView)
            {
                FView = AView;
            }

            public IGSPView ViewIntf
            {
                get { return FView == null ? null : FView.ViewIntf; }
            }
        }
    }
}
