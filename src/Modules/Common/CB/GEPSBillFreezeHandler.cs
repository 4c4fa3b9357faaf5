/*
 * Records and removes freeze links between bills in the DJJZMX table. Freeze adds one row per
 * related bill ID, tying that ID to the freezing bill and its module code, and saves the rows as
 * inserts. UnFreeze loads the rows matching the given IDs, clears them and saves them as deletes.
 * Both static entry points build a new handler per call, so no state survives between calls.
 */
using System;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.Common;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSBillFreezeHandler
    {
        /// <summary>
        /// Attaches a command log to the model so that LogCommand can record the later save. The ID
        /// string is passed through QuoteSquareBracket before it becomes the DJIDs filter.
        /// </summary>
        GEPSSubModel LoadFreezeModel(string ADJIDs)
        {
            GEPSSubModel _Model = new GEPSSubModel();
            _Model.CommandLog = new Braletor.GSP.WinForm.GSPDBStreamCommandLog(_Model);
            _Model.PersistentValue = "Module.DJ.DJJZMX";
            GEPSDBUtils.AddFilterParameter(_Model, "DJIDs", Braletor.Common.GrandStrUtils.QuoteSquareBracket(ADJIDs), GEPDataType.dtString, true);
            _Model.Active();
            return _Model;
        }

        void DoFreeze(IGEPSBill ABill, string ARelatedDJIDs)
        {
            int i;
            GEPSSubModel _Model;
            IGSPTable _Table;
            IGSPRecord _Record;
            // Each piece is parsed with int.Parse, so an empty piece, such as the middle one in
            // "12,,13", throws FormatException before anything is saved.
            string[] DJIDs = ARelatedDJIDs.Split(',');
            _Model = LoadFreezeModel(ABill.DJID.ToString());
            _Table = _Model.TableByName("DJJZMX", "");
            for (i = 0; i < DJIDs.Length; i++)
            {
                _Record = _Table.NewRecord();
                _Record.SetAsInteger("DJID", int.Parse(DJIDs[i]));
                _Record.SetAsInteger("JZDJID", ABill.DJID);
                _Record.SetAsInteger("JZDJModuleCode", int.Parse(ABill.XTDJRecord.GetAsString("ModuleCode")));
                _Table.Append(_Record);
            }
            _Model.LogCommand();
            _Model.Save(DataState.Insert, null);
        }

        void DoUnFreeze(string ADJIDs)
        {
            GEPSSubModel _Model = LoadFreezeModel(ADJIDs);
            IGSPTable _Table = _Model.TableByName("DJJZMX", "");
            _Table.Clear();
            _Model.LogCommand();
            _Model.Save(DataState.Delete, null);
        }

        static public void Freeze(IGEPSBill ABill, string ARelatedDJIDs)
        {
            GEPSBillFreezeHandler _Handler = new GEPSBillFreezeHandler();
            _Handler.DoFreeze(ABill, ARelatedDJIDs);
        }

        static public void UnFreeze(string ADJIDs)
        {
            GEPSBillFreezeHandler _Handler = new GEPSBillFreezeHandler();
            _Handler.DoUnFreeze(ADJIDs);
        }
    }
}
