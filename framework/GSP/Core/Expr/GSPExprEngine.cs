using System;

namespace Braletor.GSP.Core
{
    /// <summary>What an expression reads besides literals: the current record, the outer record, the model and @variables.</summary>
    public interface IGSPExprContext
    {
        /// <summary>Record whose fields bare names (and ~FK.F paths) read; may be null.</summary>
        IGSPRecord Record { get; }
        /// <summary>Record that ?Field / ?~FK.F reads inside T.F[cond] and SQL subqueries; may be null.</summary>
        IGSPRecord OuterRecord { get; }
        /// <summary>Model in which Table.Field[cond].Agg and SQL find tables by name; may be null.</summary>
        IGSPModel Model { get; }
        /// <summary>Value of @AName ("dsBillList.ID", "dsModule.CanModify", "FilterFrame.dsFilter.BZKSRQ"); an IGSPRecord for "@dsX" alone.</summary>
        object GetVariable(string AName);
    }

    /// <summary>Evaluates expressions and runs client-side SQL over a model's tables.</summary>
    public static class GSPExprEngine
    {
        /// <summary>Value of the expression: null, int, double, string, bool or IGSPRecord.</summary>
        public static object Evaluate(string AExpr, IGSPExprContext AContext)
        {
            throw new NotImplementedException();
        }

        /// <summary>Expression as a condition; a null or empty expression is true.</summary>
        public static bool EvaluateBool(string AExpr, IGSPExprContext AContext)
        {
            throw new NotImplementedException();
        }

        /// <summary>Runs one or more ';'-separated statements; a select gives a new table, update/delete give null.</summary>
        public static IGSPTable ExecuteSQL(IGSPModel AModel, string ASQL, IGSPExprContext AContext)
        {
            throw new NotImplementedException();
        }
    }
}
