// Stands in for the application server's rules and postings on save: one ledger a month, the rows a saved bill makes in
// other tables, the cost subjects a summary link sets on the bills' items, the bills a cost ledger takes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braletor.GEPS.Server
{
    public partial class LocalServer
    {
        /// <summary>Machine ledger status codes (GEPSModelTypes.JX_TZ_XZ: idle, JX_TZ_FC: sealed) and their bits of ZTHZ.</summary>
        private const int LedgerIdle = 2, LedgerIdleBit = 32, LedgerSealed = 3, LedgerSealedBit = 8;

        /// <summary>Refuses a ledger (cost ledger CB_CBZ, accounting ledger CB_HSTZ) inserted for a month (NF, YF) in which
        /// its module (DJ.ModuleCode) already has one of the organisation (DJ.BZJGID).</summary>
        private void CheckMonthLedgers(ChangeList AChanges, List<ServerTable> AChanged)
        {
            ServerTable LDJs = AChanged.Find(t => string.Equals(t.Name, "DJ", StringComparison.OrdinalIgnoreCase)) ?? GetTable("DJ");
            foreach (TableChange LChange in AChanges.Tables)
            {
                ServerTable LTable = AChanged.Find(t => string.Equals(t.Name, LChange.TableName, StringComparison.OrdinalIgnoreCase)
                    && (t.Name.Equals("CB_CBZ", StringComparison.OrdinalIgnoreCase) || t.Name.Equals("CB_HSTZ", StringComparison.OrdinalIgnoreCase)));
                Func<ServerRow, string> LMonth = r =>
                {
                    ServerRow LDJ = LDJs.Rows.Find(d => r.Get("DJID") != null && Equals(d.Get(LDJs.Key), r.Get("DJID")));
                    return string.Join("/", LDJ == null ? null : LDJ.Get("ModuleCode"), LDJ == null ? null : LDJ.Get("BZJGID"), r.Get("NF"), r.Get("YF"));
                };
                foreach (ServerRow LInsert in LTable == null ? new List<ServerRow>() : LChange.Inserts)
                {
                    ServerRow LRow = LTable.Rows[LTable.IndexOf(KeyOf(LTable, LInsert))];
                    if (LTable.Rows.Count(r => LMonth(r) == LMonth(LRow)) > 1)
                        throw new ServerException(string.Format("{0}年{1}月已建帐", LRow.Get("NF"), LRow.Get("YF")));
                }
            }
        }

        /// <summary>A save of the bills' summary cost subject links (GEPSDJCBKMGJHZFrame: arguments CBKMOldID, CBKMNewID, the
        /// summary columns as string arrays, MasterName, DetailNames, MasterFieldName) stores none of its own rows: for each
        /// changed summary row i, the items of DetailNames whose columns hold the row's values and whose subject (CBKMID) is
        /// CBKMOldID[i] (-1: none) take CBKMNewID[i] (-1: none), unless their bill (MasterName through MasterFieldName) is
        /// entered in a cost ledger (DJ.CBZJZBZ) or the screen did not list it: the screen's parameters name the bills'
        /// organisation (ContextOrgID), their dates (FSKSRQ..FSJSRQ, DJ.BZRQ) and whether all their items are linked
        /// (KMGJBZ 1: all, 2: not all). False for any other save.</summary>
        private bool PostCostSubjectLinks(ChangeList AChanges, List<ServerTable> AChanged)
        {
            object LNewIDs, LOldIDs;
            if (!AChanges.Arguments.TryGetValue("CBKMNewID", out LNewIDs) || !AChanges.Arguments.TryGetValue("CBKMOldID", out LOldIDs))
                return false;
            int[] LNew = (int[])LNewIDs, LOld = (int[])LOldIDs;
            List<KeyValuePair<string, object>> LColumns = AChanges.Arguments.Where(p => p.Value is string[]).ToList();
            ServerTable LMasters = GetTable((string)AChanges.Arguments["MasterName"]), LDJs = GetTable("DJ");
            Func<ServerTable, object, ServerRow> LFind = (t, id) => id is int && t.IndexOf((int)id) >= 0 ? t.Rows[t.IndexOf((int)id)] : null;
            Func<string, string, object> LParam = (n, t) => AChanges.Arguments.ContainsKey(n) ? ServerSchema.Convert(AChanges.Arguments[n], t) : null;
            object LOrg = LParam("ContextOrgID", "int"), LFrom = LParam("FSKSRQ", "date"), LTo = LParam("FSJSRQ", "date"), LLinked = LParam("KMGJBZ", "int");
            string LBillField = (string)AChanges.Arguments["MasterFieldName"];
            foreach (string LName in ((string)AChanges.Arguments["DetailNames"]).Split(';').Where(n => n.Trim().Length > 0))
            {
                ServerTable LStored = GetTable(LName.Trim()), LItems = LStored.Clone();
                int LCount = 0;
                foreach (ServerRow LItem in LItems.Rows)
                {
                    ServerRow LMaster = LFind(LMasters, LItem.Get(LBillField));
                    ServerRow LDJ = LMaster == null ? null : LFind(LDJs, LMaster.Get("DJID"));
                    if (LDJ != null && true.Equals(ServerSchema.Convert(LDJ.Get("CBZJZBZ"), "bool")))
                        continue;
                    // not listed on the screen: another organisation's bill, dated outside the period, not of the linked kind
                    double? LDate = LDJ == null ? null : (double?)ServerSchema.Convert(LDJ.Get("BZRQ"), "date");
                    if (LOrg != null && (LDJ == null || !Equals(ServerSchema.Convert(LDJ.Get("BZJGID"), "int"), LOrg))
                        || LFrom != null && !(LDate >= (double)LFrom) || LTo != null && !(LDate <= (double)LTo))
                        continue;
                    if ((Equals(LLinked, 1) || Equals(LLinked, 2)) && Equals(LLinked, 1) == LStored.Rows.Exists(r => Equals(r.Get(LBillField), LItem.Get(LBillField)) && r.Get("CBKMID") == null))
                        continue;
                    int i = Enumerable.Range(0, LNew.Length).Where(n => LNew[n] != LOld[n] && Equals(LItem.Get("CBKMID"), LOld[n] < 0 ? null : (object)LOld[n])
                        && LColumns.All(c => ((string[])c.Value)[n] == System.Convert.ToString(LItem.Get(c.Key), System.Globalization.CultureInfo.InvariantCulture))).DefaultIfEmpty(-1).First();
                    if (i < 0)
                        continue;
                    LItems.SetValue(LItem, "CBKMID", LNew[i] < 0 ? null : (object)LNew[i]);
                    LCount++;
                }
                if (LCount > 0)
                    AChanged.Add(LItems);
            }
            return true;
        }

        /// <summary>A save that changes cost ledgers (CB_CBZ) or bill links (DJJZMX) marks the bills the stored cost ledgers
        /// take (a DJJZMX row under a ledger's DJID as JZDJID) as entered in a cost ledger (DJ.CBZJZBZ), and unmarks the
        /// bills of a ledger deleted or no longer linked.</summary>
        private void PostCostLedgerBills(ChangeList AChanges, List<ServerTable> AChanged)
        {
            if (!AChanges.Tables.Exists(c => c.TableName.Equals("CB_CBZ", StringComparison.OrdinalIgnoreCase) || c.TableName.Equals("DJJZMX", StringComparison.OrdinalIgnoreCase)))
                return;
            Func<string, ServerTable> LAfter = n => AChanged.Find(t => string.Equals(t.Name, n, StringComparison.OrdinalIgnoreCase)) ?? GetTable(n);
            List<object> LLedgers = GetTable("CB_CBZ").Rows.Concat(LAfter("CB_CBZ").Rows).Select(r => r.Get("DJID")).ToList();
            HashSet<object> LBooked = new HashSet<object>(LAfter("DJJZMX").Rows.Where(r => LAfter("CB_CBZ").Rows.Exists(l => Equals(l.Get("DJID"), r.Get("JZDJID")))).Select(r => r.Get("DJID")));
            ServerTable LDJs = AChanged.Find(t => string.Equals(t.Name, "DJ", StringComparison.OrdinalIgnoreCase));
            foreach (object LID in GetTable("DJJZMX").Rows.Concat(LAfter("DJJZMX").Rows).Where(r => LLedgers.Contains(r.Get("JZDJID"))).Select(r => r.Get("DJID")).Distinct().ToList())
            {
                int LIndex = LID is int ? LAfter("DJ").IndexOf((int)LID) : -1;
                if (LIndex < 0 || true.Equals(ServerSchema.Convert(LAfter("DJ").Rows[LIndex].Get("CBZJZBZ"), "bool")) == LBooked.Contains(LID))
                    continue;
                if (LDJs == null)
                    AChanged.Add(LDJs = GetTable("DJ").Clone());
                LDJs.SetValue(LDJs.Rows[LIndex], "CBZJZBZ", LBooked.Contains(LID));
            }
        }

        /// <summary>Posts the stock an issue bill (CL_CKD) takes out: its batch rows (CL_ZKMX: DJID the bill, MXID the line,
        /// ZKMXPID the receipt row, CLID, SL, DJ), made again for each bill whose header or lines the save changes. Priced by
        /// batch (JJFS 1) a line takes the receipt row it names (ZKMXID); first in, first out (JJFS 2) its quantity comes from
        /// the material's receipt rows in the order they were entered, each less what other batch rows took of it.</summary>
        private void PostIssueBatches(ChangeList AChanges, List<ServerTable> AChanged)
        {
            Func<string, ServerTable> LAfter = n => AChanged.Find(t => string.Equals(t.Name, n, StringComparison.OrdinalIgnoreCase)) ?? GetTable(n);
            ServerTable LBills = LAfter("CL_CKD"), LLines = LAfter("CL_CKD_MX"), LReceipts = GetTable("CL_RKD_MX");
            HashSet<object> LTouched = new HashSet<object>();
            foreach (TableChange LChange in AChanges.Tables)
                foreach (ServerRow LSet in LChange.Inserts.Concat(LChange.Updates))
                    if (string.Equals(LChange.TableName, "CL_CKD", StringComparison.OrdinalIgnoreCase))
                        LTouched.Add(KeyOf(LBills, LSet));
                    else if (string.Equals(LChange.TableName, "CL_CKD_MX", StringComparison.OrdinalIgnoreCase) && LLines.IndexOf(KeyOf(LLines, LSet)) >= 0)
                        LTouched.Add(LLines.Rows[LLines.IndexOf(KeyOf(LLines, LSet))].Get("BillID"));
            ServerTable LBatches = LTouched.Count == 0 ? null : AChanged.Find(t => string.Equals(t.Name, "CL_ZKMX", StringComparison.OrdinalIgnoreCase));
            if (LTouched.Count > 0 && LBatches == null)
                AChanged.Add(LBatches = GetTable("CL_ZKMX").Clone());
            Func<ServerRow, string, double> LNumber = (r, f) => r.Get(f) == null ? 0 : System.Convert.ToDouble(r.Get(f));
            foreach (object LBillID in LTouched)
            {
                int LIndex = LBillID is int ? LBills.IndexOf((int)LBillID) : -1;
                object LDJID = LIndex < 0 ? null : LBills.Rows[LIndex].Get("DJID");
                if (LDJID == null)
                    continue;
                bool LFirstIn = Equals(ServerSchema.Convert(LBills.Rows[LIndex].Get("JJFS"), "int"), 2);
                LBatches.Rows.RemoveAll(r => Equals(r.Get("DJID"), LDJID));
                foreach (ServerRow LLine in LLines.Rows.Where(r => Equals(r.Get("BillID"), LBillID)))
                {
                    double LLeft = LNumber(LLine, "CKSL");
                    foreach (ServerRow LReceipt in LReceipts.Rows.Where(r => LFirstIn ? Equals(r.Get("CLID"), LLine.Get("CLID")) : Equals(r.Get(LReceipts.Key), LLine.Get("ZKMXID")))
                        .OrderBy(r => System.Convert.ToInt32(r.Get(LReceipts.Key))))
                    {
                        double LTaken = !LFirstIn ? LLeft : Math.Min(LLeft, LNumber(LReceipt, "SL")
                            - LBatches.Rows.Where(b => Equals(b.Get("ZKMXPID"), LReceipt.Get(LReceipts.Key))).Sum(b => LNumber(b, "SL")));
                        if (LTaken <= 0)
                            continue;
                        ServerRow LBatch = new ServerRow();
                        LBatches.SetValue(LBatch, LBatches.Key, FetchNewRecordID());
                        foreach (KeyValuePair<string, object> LValue in new Dictionary<string, object> { { "DJID", LDJID }, { "MXID", LLine.Get(LLines.Key) },
                            { "ZKMXPID", LReceipt.Get(LReceipts.Key) }, { "CLID", LLine.Get("CLID") }, { "SL", LTaken }, { "DJ", LFirstIn ? LReceipt.Get("DJ") : LLine.Get("DJ") } })
                            LBatches.SetValue(LBatch, LValue.Key, LValue.Value);
                        LBatches.Rows.Add(LBatch);
                        if ((LLeft -= LTaken) <= 0)
                            break;
                    }
                }
            }
        }

        /// <summary>A saved construction contract (SR_SGHT of its project SGXMID, not a supplementary agreement, LX 3) makes its
        /// contract (HTID) an accounting object (CB_HSDX) that its project may allocate to (CB_KFTHSDX, JGID the project), once.
        /// A deleted one is no longer allocatable (its CB_KFTHSDX rows go); its object stays, for the ledgers that took it.</summary>
        private void PostContractObjects(ChangeList AChanges, List<ServerTable> AChanged)
        {
            if (!AChanges.Tables.Exists(c => c.TableName.Equals("SR_SGHT", StringComparison.OrdinalIgnoreCase)))
                return;
            Func<string, ServerTable> LAfter = n => AChanged.Find(t => string.Equals(t.Name, n, StringComparison.OrdinalIgnoreCase)) ?? GetTable(n);
            ServerTable LStored = GetTable("SR_SGHT"), LObjects = null, LAllocatable = null;
            List<object> LGone = AChanges.Tables.Where(c => c.TableName.Equals("SR_SGHT", StringComparison.OrdinalIgnoreCase)).SelectMany(c => c.Deletes)
                .Where(id => LStored.IndexOf(id) >= 0).Select(id => LStored.Rows[LStored.IndexOf(id)].Get("HTID")).Where(h => h != null).ToList();
            if (LGone.Count > 0)
            {
                AChanged.Add(LAllocatable = GetTable("CB_KFTHSDX").Clone());
                LAllocatable.Rows.RemoveAll(r => GetTable("CB_HSDX").Rows.Exists(o => Equals(o.Get("HSDXID"), r.Get("HSDXID")) && LGone.Contains(o.Get("HTID"))));
            }
            foreach (ServerRow LContract in LAfter("SR_SGHT").Rows.Where(r => r.Get("HTID") != null && r.Get("SGXMID") != null && !Equals(ServerSchema.Convert(r.Get("LX"), "int"), 3)))
            {
                if (LAfter("CB_HSDX").Rows.Exists(r => Equals(r.Get("HTID"), LContract.Get("HTID"))))
                    continue;
                if (LObjects == null)
                    AChanged.Add(LObjects = GetTable("CB_HSDX").Clone());
                if (LAllocatable == null)
                    AChanged.Add(LAllocatable = GetTable("CB_KFTHSDX").Clone());
                ServerRow LObject = new ServerRow(), LRow = new ServerRow();
                LObjects.SetValue(LObject, LObjects.Key, FetchNewRecordID());
                LObjects.SetValue(LObject, "HTID", LContract.Get("HTID"));
                LObjects.Rows.Add(LObject);
                LAllocatable.SetValue(LRow, LAllocatable.Key, FetchNewRecordID());
                LAllocatable.SetValue(LRow, "HSDXID", LObject.Get(LObjects.Key));
                LAllocatable.SetValue(LRow, "JGID", LContract.Get("SGXMID"));
                LAllocatable.Rows.Add(LRow);
            }
        }

        /// <summary>A save of seal rows (JX_FQXX: TZID the ledger machine, FQZT 1 封存, 2 启封, alternating) leaves each machine
        /// whose rows it changes in the state of its last row: sealed (SYZT 3, ZTHZ bit 8 set) after a 封存, else idle (SYZT 2,
        /// the bit cleared).</summary>
        private void PostSealedMachines(ChangeList AChanges, List<ServerTable> AChanged)
        {
            ServerTable LStored = GetTable("JX_FQXX"), LRows = AChanged.Find(t => string.Equals(t.Name, "JX_FQXX", StringComparison.OrdinalIgnoreCase)), LTZ = null;
            foreach (object LTZID in LRows == null ? new List<object>() : AChanges.Tables.Where(c => c.TableName.Equals(LRows.Name, StringComparison.OrdinalIgnoreCase))
                .SelectMany(c => c.Inserts.Concat(c.Updates).Select(r => LRows.Rows[LRows.IndexOf(KeyOf(LRows, r))])
                    .Concat(c.Deletes.Where(id => LStored.IndexOf(id) >= 0).Select(id => LStored.Rows[LStored.IndexOf(id)])))
                .Select(r => r.Get("TZID")).Distinct().ToList())
            {
                if (LTZ == null && (LTZ = AChanged.Find(t => string.Equals(t.Name, "JX_TZ", StringComparison.OrdinalIgnoreCase))) == null)
                    AChanged.Add(LTZ = GetTable("JX_TZ").Clone());
                int LIndex = LTZID is int ? LTZ.IndexOf((int)LTZID) : -1;
                if (LIndex < 0)
                    continue;
                ServerRow LLast = LRows.Rows.Where(r => Equals(r.Get("TZID"), LTZID)).OrderBy(r => KeyOf(LRows, r)).LastOrDefault();
                bool LSealed = LLast != null && Equals(ServerSchema.Convert(LLast.Get("FQZT"), "int"), 1);
                int LBits = (int)(ServerSchema.Convert(LTZ.Rows[LIndex].Get("ZTHZ"), "int") ?? 0);
                LTZ.SetValue(LTZ.Rows[LIndex], "SYZT", LSealed ? LedgerSealed : LedgerIdle);
                LTZ.SetValue(LTZ.Rows[LIndex], "ZTHZ", LSealed ? LBits | LedgerSealedBit : LBits & ~LedgerSealedBit);
            }
        }

        /// <summary>Adds to AChanged the rows the saved changes post: a machine entry bill (JX_SZD) whose SZBZ is set in
        /// this save puts its machine on the ledger of its owning org (a JX_TZ row, once per bill); a project (XM) made
        /// from a project information lead (XXGZID) marks the lead's contract as carried out (XM_XXGZ.YHTSS); the bills of cost
        /// ledgers (PostCostLedgerBills); the batches of issue bills (PostIssueBatches); the accounting objects of construction
        /// contracts (PostContractObjects); the states of sealed machines (PostSealedMachines).</summary>
        private void Post(ChangeList AChanges, List<ServerTable> AChanged)
        {
            PostCostLedgerBills(AChanges, AChanged);
            PostContractObjects(AChanges, AChanged);
            PostIssueBatches(AChanges, AChanged);
            PostSealedMachines(AChanges, AChanged);
            foreach (TableChange LChange in AChanges.Tables)
                foreach (ServerRow LProject in string.Equals(LChange.TableName, "XM", StringComparison.OrdinalIgnoreCase) ? LChange.Inserts : new List<ServerRow>())
                {
                    ServerTable LLeads = LProject.Get("XXGZID") == null ? null : AChanged.Find(t => string.Equals(t.Name, "XM_XXGZ", StringComparison.OrdinalIgnoreCase));
                    if (LProject.Get("XXGZID") != null && LLeads == null)
                        AChanged.Add(LLeads = GetTable("XM_XXGZ").Clone());
                    int LIndex = LLeads == null ? -1 : LLeads.IndexOf(System.Convert.ToInt32(LProject.Get("XXGZID")));
                    if (LIndex >= 0)
                        LLeads.SetValue(LLeads.Rows[LIndex], "YHTSS", true);
                }
            ServerTable LSZD = AChanged.Find(t => string.Equals(t.Name, "JX_SZD", StringComparison.OrdinalIgnoreCase));
            if (LSZD == null)
                return;
            ServerTable LTZ = null;
            foreach (TableChange LChange in AChanges.Tables)
                if (string.Equals(LChange.TableName, LSZD.Name, StringComparison.OrdinalIgnoreCase))
                    foreach (ServerRow LSet in LChange.Updates.Concat(LChange.Inserts))
                    {
                        if (!true.Equals(ServerSchema.Convert(LSet.Get("SZBZ"), "bool")))
                            continue;
                        ServerRow LBill = LSZD.Rows[LSZD.IndexOf(KeyOf(LSZD, LSet))];
                        if (LTZ == null && (LTZ = AChanged.Find(t => string.Equals(t.Name, "JX_TZ", StringComparison.OrdinalIgnoreCase))) == null)
                            AChanged.Add(LTZ = GetTable("JX_TZ").Clone());
                        if (LTZ.Rows.Exists(r => Equals(r.Get("SZDID"), LBill.Get(LSZD.Key))))
                            continue;
                        ServerRow LRow = new ServerRow();
                        LTZ.SetValue(LRow, LTZ.Key, FetchNewRecordID());
                        LTZ.SetValue(LRow, "SZDID", LBill.Get(LSZD.Key));
                        foreach (string LField in new[] { "JXID", "ZCBH", "YSDID" })
                            LTZ.SetValue(LRow, LField, LBill.Get(LField));
                        foreach (string LField in new[] { "BZJGID", "SSJGID", "CQDWID" })
                            LTZ.SetValue(LRow, LField, LBill.Get("CQJGID"));
                        ServerTable LYSDs = GetTable("JX_YSD");
                        ServerRow LYSD = LYSDs.Rows.Find(r => LBill.Get("YSDID") != null && Equals(r.Get(LYSDs.Key), LBill.Get("YSDID")));
                        LTZ.SetValue(LRow, "HZDWID", LYSD != null ? LYSD.Get("GYSID") : null);
                        LTZ.SetValue(LRow, "DQZCZK", true);
                        LTZ.SetValue(LRow, "XYBZ", true);
                        LTZ.SetValue(LRow, "SYZT", LedgerIdle);
                        LTZ.SetValue(LRow, "ZTHZ", LedgerIdleBit);
                        LTZ.Rows.Add(LRow);
                    }
        }
    }
}
