using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Data
{
    /// <summary>A sub-model of a module: loads its named query or definition (PersistentValue) with parameters; Save
    /// sends its changes to the server.</summary>
    public class GEPSSubModel : GSPSubModel
    {
        public GEPSSubModel()
        {
        }

        public GEPSSubModel(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>Saves the changes since the last save; returns the server's answer.</summary>
        public IGEPSArguments Save(DataState AState, IGEPSArguments AArguments)
        {
            return GEPSDataAccess.Instance.Save(this, AState, AArguments);
        }
    }

    /// <summary>The model of a module frame.</summary>
    public class GEPSModel : Braletor.GSP.WinForm.GSPModel
    {
        public GEPSModel()
        {
        }

        public GEPSModel(IContainer AContainer) : base(AContainer)
        {
        }

        public IGEPSArguments Save(DataState AState, IGEPSArguments AArguments)
        {
            return GEPSDataAccess.Instance.Save(this, AState, AArguments);
        }
    }

    /// <summary>A database of a GEPS model.</summary>
    public class GEPSDatabase : Braletor.GSP.WinForm.GSPDatabase
    {
        public GEPSDatabase()
        {
        }

        public GEPSDatabase(IContainer AContainer) : base(AContainer)
        {
        }
    }

    /// <summary>A table of a GEPS model.</summary>
    public class GEPSTable : Braletor.GSP.WinForm.GSPTable
    {
        public GEPSTable()
        {
        }

        public GEPSTable(IContainer AContainer) : base(AContainer)
        {
        }
    }

    /// <summary>The data source that frames and controls use.</summary>
    public class GEPSDataSource : GSPDBDataSource
    {
        public GEPSDataSource()
        {
        }

        public GEPSDataSource(IContainer AContainer) : base(AContainer)
        {
        }
    }
}
