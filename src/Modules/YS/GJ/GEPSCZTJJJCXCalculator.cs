using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.YS.GJ
{
    /// <summary>
    /// Recalculates the output statistics (产值统计: labour, machinery, material and price-difference figures) of a
    /// budget or a bill. The server's statistics query (ListTableKey) works the figures out of the stored data; each
    /// of its result tables that the server stores replaces the rows stored before for the same budget (YSID) or bill
    /// (DJID).
    /// </summary>
    public static class GEPSCZTJJJCXCalculator
    {
        /// <summary>Bill type whose figures are worked out (DJLX) and the statistics query (ListTableKey).</summary>
        public class CalculatorParams
        {
            public CalculatorParams(string ADJLX, string AListTableKey)
            {
                DJLX = ADJLX;
                ListTableKey = AListTableKey;
            }

            public string DJLX { get; private set; }
            public string ListTableKey { get; private set; }
        }

        /// <summary>Recalculates for the module AModuleCode: its query is AModuleCode + ".CZTJData".</summary>
        public static void Execute(int AYSID, int ADJID, int AOrgID, object AFileService, string AModuleCode)
        {
            Execute(AYSID, ADJID, AOrgID, AFileService, new CalculatorParams("", AModuleCode + ".CZTJData"));
        }

        /// <summary>Recalculates the statistics of budget AYSID (when &gt;= 0) else of bill ADJID in organisation AOrgID;
        /// nothing when the server has no such query. AFileService (the frame's file service) is not needed locally.</summary>
        public static void Execute(int AYSID, int ADJID, int AOrgID, object AFileService, CalculatorParams AParams)
        {
            if (AParams == null || string.IsNullOrEmpty(AParams.ListTableKey) || GEPSServiceAgent.Server.FindQuery(AParams.ListTableKey) == null)
                return;
            Dictionary<string, object> LParams = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "YSID", AYSID }, { "DJID", ADJID }, { "OrgID", AOrgID }, { "BZJGID", AOrgID }, { "DJLX", AParams.DJLX ?? "" }
            };
            IGSPModel LResult = GSPEngine.Instance().CreateModel();
            GEPSServiceAgent.LoadModel(LResult, AParams.ListTableKey, LParams);
            string LKeyField = AYSID >= 0 ? "YSID" : "DJID";
            IGSPModel LStore = GSPEngine.Instance().CreateModel();
            foreach (IGSPDatabase LDatabase in LResult.Databases)
                foreach (IGSPTable LTable in LDatabase.Tables)
                {
                    if (GEPSServiceAgent.Server.Schema.Find(LTable.Name) == null || LTable.TableSchema.FindFieldSchema(LKeyField) == null)
                        continue;
                    IGSPTable LStored = GEPSServiceAgent.LoadTable(LStore, LTable.Name, LKeyField + " = @" + LKeyField, LParams);
                    while (LStored.RecordCount > 0)
                        LStored.GetRecords(0).Delete();
                    for (int i = 0; i < LTable.RecordCount; i++)
                        GEPSClientUtils.CopyRecord(LTable.GetRecords(i), LStored, "*", false, null);
                }
            LStore.LogCommand();
            GEPSServiceAgent.Save(LStore);
        }
    }
}
