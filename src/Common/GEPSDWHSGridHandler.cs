/*
 * Handles unit conversion in a GEPSGrid. When the user picks a value in the DWHSID drop-down, the
 * row's JLDW text is replaced and the fields named in FSLFields and FDJFields are rescaled by the
 * old and new HSXS rates. The constructor loads CL_DWHSZD through its own GEPSSubModel and
 * subscribes DoSelectDropDownItem to the grid's DropDownListSelectedEvents, so conversion starts
 * as soon as the handler is built.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Grids;
using Braletor.Common;
using Braletor.GSP.WinForm;
namespace Braletor.GEPS.Business.Common
{
    //自动处理单位换算的算量计价业务
    public class GEPSDWHSGridHandler
    {
        Braletor.GEPS.Controls.GEPSGrid FGrid;
        GEPSSubModel FDWHSModel;
        IGSPTable FDWHSTable;
        List<string> FSLFields;
        List<string> FDJFields;

        /// <summary>
        /// Null field lists become empty lists, so the loops in DoSelectDropDownItem need no null
        /// checks.
        /// </summary>
        public GEPSDWHSGridHandler(GEPSGrid AGrid, List<string> ASLFields, List<string> ADJFields)
        {
            FGrid = AGrid;
            FSLFields = ASLFields;
            FDJFields = ADJFields;
            if (FSLFields == null)
            {
                FSLFields = new List<string>();
            }
            if (FDJFields == null)
            {
                FDJFields = new List<string>();
            }
            FDWHSModel = new GEPSSubModel();
            FDWHSModel.Name = "smDWHS";
            FDWHSModel.PersistentValue = "MODULE.DWHS";
            // The model is activated before TableByName fetches CL_DWHSZD, the table the selection
            // handler searches by ID.
            FDWHSModel.Active();
            FDWHSTable = FDWHSModel.TableByName("CL_DWHSZD");
            FGrid.DropDownListSelectedEvents += DoSelectDropDownItem;
        }

        private void DoSelectDropDownItem(object sender, Braletor.GSP.WinForm.Grids.GridDropDownListSelectedEventArgs e)
        {
            // Only selections in the DWHSID column are handled.
            if (!e.Field.FieldName.SameText("DWHSID"))
            {
                return;
            }
            double OldRate, NewRate;
            IGSPRecord ARecord;
            // The old rate is read before the record's DWHSID is overwritten below; a null DWHSID
            // counts as rate 1.
            if (e.Field.IsNull)
            {
                OldRate = 1;
            }
            else
            {
                ARecord = FDWHSTable.FindByID(e.Field.AsInteger);
                OldRate = ARecord.GetAsFloat("HSXS");
            }
            ARecord = FDWHSTable.FindByID(Convert.ToInt32(e.SelItem));
            // A unit flagged IsBZDW is stored as a null DWHSID rather than its ID, so the next
            // change reads its old rate as 1.
            if (ARecord.GetAsBoolean("IsBZDW"))
            {
                e.Record.SetIsNull("DWHSID", true);
            }
            else
            {
                e.Record.SetAsInteger("DWHSID", ARecord.ID);
            }
            NewRate = ARecord.GetAsFloat("HSXS");
            e.Record.SetAsString("JLDW", ARecord.GetAsString("HSDW"));
            // FSLFields are multiplied by OldRate/NewRate and FDJFields by NewRate/OldRate, so the
            // product of a pair stays the same. Example: with OldRate 1 and NewRate 1000, 5000
            // becomes 5 and 2 becomes 2000.
            foreach (string fieldname in FSLFields)
            {
                e.Record.SetAsFloat(fieldname, e.Record.GetAsFloat(fieldname) * OldRate/NewRate);
            }
            foreach (string fieldname in FDJFields)
            {
                e.Record.SetAsFloat(fieldname, e.Record.GetAsFloat(fieldname) / OldRate * NewRate);
            }
        }

        //适合在清单明细、材料消耗类似的控件中使用
        private void DoGetDropDownList(object sender, int ACol, int ARow, IGSPField AField, IGSPRecord ARecord,
            List<string> AItems, List<string> APickResult, ref ulong ADropDownRows, ref bool AHandled)
        {
            if (!AField.FieldName.SameText("DWHSID"))
            {
                return;
            }
            // Lists the CL_DWHSZD rows for the record's CLID, with HSDW as the shown text and
            // DWHSID, as a string, as the matching pick value, then marks the request handled.
            IGSPRecordList ARecords = FDWHSModel.TableByName("CL_DWHSZD").CreateRecordList(string.Format("CLID={0}", ARecord.GetAsInteger("CLID")));
            for (int i = 0; i < ARecords.Count; i++)
            {
                AItems.Add(ARecords[i].GetAsString("HSDW"));
                APickResult.Add(ARecords[i].GetAsInteger("DWHSID").ToString());
            }
            AHandled = true;
        }
    }
}
