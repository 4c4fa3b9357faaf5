using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GEPS.Tests")]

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

    /// <summary>Optional part of a context evaluated over a table (table.EvalExpr): the table that Field[cond].Agg without a table name reads.</summary>
    public interface IGSPExprTableContext : IGSPExprContext
    {
        IGSPTable Table { get; }
    }

    /// <summary>Evaluates expressions and runs client-side SQL over a model's tables.</summary>
    public static class GSPExprEngine
    {
        private static readonly ConcurrentDictionary<string, GSPExprNode> FExprs = new ConcurrentDictionary<string, GSPExprNode>();
        private static readonly ConcurrentDictionary<string, List<GSPSqlStatement>> FStatements = new ConcurrentDictionary<string, List<GSPSqlStatement>>();

        /// <summary>Values of Table.CONST names ("HZDW_LS.LX_GYJG"), case-insensitive; filled from the schema.</summary>
        public static readonly IDictionary<string, object> Constants = new ConcurrentDictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal static GSPExprNode Parse(string AExpr)
        {
            return FExprs.GetOrAdd(AExpr, GSPExprParser.ParseExpr);
        }

        internal static List<GSPSqlStatement> ParseSQL(string ASQL)
        {
            return FStatements.GetOrAdd(ASQL, GSPExprParser.ParseSQL);
        }

        private static GSPExprEnv Env(IGSPExprContext AContext, IGSPModel AModel)
        {
            GSPExprEnv LEnv = new GSPExprEnv { Context = AContext, Model = AModel };
            if (AContext != null)
            {
                LEnv.Record = AContext.Record;
                LEnv.Outer = AContext.OuterRecord ?? AContext.Record;
                LEnv.Model = AModel ?? AContext.Model;
                IGSPExprTableContext LTableContext = AContext as IGSPExprTableContext;
                if (LTableContext != null) LEnv.Table = LTableContext.Table;
            }
            if (LEnv.Table == null && LEnv.Record != null) LEnv.Table = LEnv.Record.Table;
            if (LEnv.Model == null && LEnv.Table != null) LEnv.Model = LEnv.Table.Model;
            return LEnv;
        }

        /// <summary>Value of the expression: null, int, double, string, bool or IGSPRecord.</summary>
        public static object Evaluate(string AExpr, IGSPExprContext AContext)
        {
            if (string.IsNullOrWhiteSpace(AExpr)) return null;
            return Parse(AExpr).Eval(Env(AContext, null));
        }

        /// <summary>Expression as a condition; a null or empty expression is true.</summary>
        public static bool EvaluateBool(string AExpr, IGSPExprContext AContext)
        {
            if (string.IsNullOrWhiteSpace(AExpr)) return true;
            return GSPExprValues.Truth(Parse(AExpr).Eval(Env(AContext, null)));
        }

        /// <summary>Runs one or more ';'-separated statements; a select gives a new table, update/delete give null.</summary>
        public static IGSPTable ExecuteSQL(IGSPModel AModel, string ASQL, IGSPExprContext AContext)
        {
            GSPExprEnv LEnv = Env(AContext, AModel);
            IGSPTable LResult = null;
            foreach (GSPSqlStatement LStatement in ParseSQL(ASQL))
            {
                IGSPTable LTable = LStatement.Execute(LEnv);
                if (LTable != null) LResult = LTable;
            }
            return LResult;
        }
    }
}
