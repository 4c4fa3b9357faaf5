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

        public IGEPData EvalExpr(string AExpr)
        {
            return Model.ModelIntf.EvalExpr(AExpr);
        }
    }
}
