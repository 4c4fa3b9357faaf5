// Stands in for the application server's named queries and sub-models (named by PersistentValue), read from Config/Queries.xml.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Braletor.GEPS.Server
{
    /// <summary>One result table of a query: the stored table it reads, a filter over the parameters, the fields it returns.</summary>
    public class QueryTable
    {
        /// <summary>Name of the result table in the client model.</summary>
        public string Name;
        /// <summary>Stored table the rows come from.</summary>
        public string Source;
        /// <summary>Filter in the client's expression language; parameters are read as @Name. Empty: every row.</summary>
        public string Filter;
        /// <summary>Parameter whose value is a further filter expression (the caller's own condition); empty: none.</summary>
        public string FilterParam;
        /// <summary>A select of the client-side SQL over the stored tables it names (parameters read as @Name) that
        /// computes the rows instead of Source and Filter; empty: none.</summary>
        public string Sql;
        /// <summary>Fields returned (empty: all).</summary>
        public List<string> Fields = new List<string>();
        /// <summary>Rows the client shows and changes but never saves (Temp="1").</summary>
        public bool Temp;
    }

    /// <summary>A named query: its result tables.</summary>
    public class QueryDefinition
    {
        public string Name;
        public List<QueryTable> Tables = new List<QueryTable>();
        /// <summary>Parameters its callers' code sets (Params="A;B"): a mirror page's model has them before it loads.</summary>
        public List<string> Params = new List<string>();

        /// <summary>Reads &lt;Queries&gt;&lt;Query Name&gt;&lt;Table Name Source Filter Fields="A;B"/&gt;...</summary>
        public static Dictionary<string, QueryDefinition> Load(string AFileName)
        {
            Dictionary<string, QueryDefinition> LResult = new Dictionary<string, QueryDefinition>(StringComparer.OrdinalIgnoreCase);
            foreach (XElement LNode in XDocument.Load(AFileName).Root.Elements("Query"))
            {
                QueryDefinition LQuery = new QueryDefinition { Name = (string)LNode.Attribute("Name") };
                LQuery.Params.AddRange(((string)LNode.Attribute("Params") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                foreach (XElement LTableNode in LNode.Elements("Table"))
                {
                    QueryTable LTable = new QueryTable();
                    LTable.Name = (string)LTableNode.Attribute("Name");
                    LTable.Source = (string)LTableNode.Attribute("Source") ?? LTable.Name;
                    LTable.Filter = (string)LTableNode.Attribute("Filter");
                    LTable.FilterParam = (string)LTableNode.Attribute("FilterParam");
                    LTable.Temp = (string)LTableNode.Attribute("Temp") == "1";
                    LTable.Sql = (string)LTableNode.Attribute("Sql");
                    foreach (string LField in ((string)LTableNode.Attribute("Fields") ?? "").Split(';'))
                        if (LField.Trim().Length > 0)
                            LTable.Fields.Add(LField.Trim());
                    LQuery.Tables.Add(LTable);
                }
                LResult[LQuery.Name] = LQuery;
            }
            return LResult;
        }
    }
}
