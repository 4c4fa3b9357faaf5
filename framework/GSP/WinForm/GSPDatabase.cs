using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>A database (named set of tables, "Business", "DB", "Filter") of a model provider.</summary>
    public class GSPDatabase : GSPComponent
    {
        public GSPDatabase()
        {
        }

        public GSPDatabase(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPModelProvider Model { get; set; }
        public string DatabaseName { get; set; }

        public override bool Actived
        {
            get { return Model != null && Model.Actived; }
        }

        public override void Active()
        {
            if (Model != null)
                Model.Active();
        }

        /// <summary>The table of that name in this database (any database when the model has no such database).</summary>
        public IGSPTable TableByName(string ATableName)
        {
            IGSPTable LTable = FindTable(ATableName);
            return LTable ?? Model.ModelIntf.TableByName(ATableName, "");
        }

        public IGSPTable FindTable(string ATableName)
        {
            IGSPModel LModel = Model.ModelIntf;
            return (string.IsNullOrEmpty(DatabaseName) ? null : LModel.FindTable(DatabaseName, ATableName)) ?? LModel.FindTable(ATableName);
        }

        /// <summary>The engine database of that name in the model (the model's first when it has none of that name).</summary>
        public IGSPDatabase Database
        {
            get
            {
                IGSPModel LModel = Model.ModelIntf;
                foreach (IGSPDatabase LDatabase in LModel.Databases)
                    if (string.Equals(LDatabase.Name, DatabaseName, System.StringComparison.OrdinalIgnoreCase))
                        return LDatabase;
                return LModel.Databases.Count > 0 ? LModel.Databases[0] : null;
            }
        }

        public IGEPData EvalExpr(string AExpr)
        {
            return Model.ModelIntf.EvalExpr(AExpr);
        }
    }
}
