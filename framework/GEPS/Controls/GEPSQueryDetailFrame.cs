using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Controls
{
    /// <summary>Result page of a query frame: smData (dbData) loads the page's query (PersistentValue, with its
    /// Parameters read from the query frame's filters) when the page loads and again on Rebuild.</summary>
    public class GEPSQueryDetailFrame : GEPSDetailFrame
    {
        public GEPSSubModel smData;
        public GSPDatabase dbData;

        public GEPSQueryDetailFrame()
        {
            smData = new GEPSSubModel { Name = "smData", Owner = this };
            dbData = new GSPDatabase { Name = "dbData", Owner = this, Model = smData };
        }

        public GEPSFrame ModuleFrame
        {
            get { return MasterFrame; }
        }

        public IGEPSModuleContext ModuleContext
        {
            get { return MasterFrame == null ? null : MasterFrame.ModuleContext; }
        }

        /// <summary>Loads the query (first time or again).</summary>
        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            if (smData.ConfigPath == null && MasterFrame != null)
                smData.ConfigPath = MasterFrame.ConfigPath;
            if (smData.ModuleCode == null && MasterFrame != null)
                smData.ModuleCode = MasterFrame.ModuleCode;
            smData.Rebuild();
        }
    }
}
