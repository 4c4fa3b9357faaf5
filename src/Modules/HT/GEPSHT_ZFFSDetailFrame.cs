/*
 * Frames the detail grid of HT_ZFFS rows bound to the current bill through HTID. After each data
 * load, it picks a master table and amount field and registers a GEPSCalcJEBLTrigger over the
 * detail table with the ZFBL and JE fields. Rows imported from Excel take the current bill's HTID.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.HT
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Grid, Key = "TGEPSHT_ZFFSDetailFrame")]
    public partial class GEPSHT_ZFFSDetailFrame : GEPSBillGridDetailFrame
    {
        public GEPSHT_ZFFSDetailFrame() : base()
        {
            InitializeComponent();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            GEPSHTFrame frame = (GEPSHTFrame)this.BillFrame;
            string masterTable;
            string masterField;
            // The master amount field is checked in order: BGJE on the bill list, then JE on the
            // bill list, then HTJE on tblHT. For example, a bill list with only JE uses JE.
            if (frame.BillList.TableSchema.FieldSchemas.Find("BGJE") != null)
            {
                masterTable = frame.BillList.TableIntf.Name;
                masterField = "BGJE";
            }
            else if (frame.BillList.TableSchema.FieldSchemas.Find("JE") != null)
            {
                masterTable = frame.BillList.TableIntf.Name;
                masterField = "JE";
            }
            else
            {
                masterTable = frame.tblHT.TableIntf.Name;
                masterField = "HTJE";
            }

            // Detail and master are linked by HTID on both sides.
            this.ModelTriggers.Add(new GEPSCalcJEBLTrigger(this.tblBillDetail.TableIntf, masterTable, "HTID", "HTID", masterField, "ZFBL", "JE"));
        }

        protected override void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
            // HTID is copied only when the current bill record has that field; otherwise the
            // imported record is left unchanged.
            if (this.CurrentBill.DataRecord.FindField("HTID") != null)
            {
                e.Record.SetAsInteger("HTID", this.CurrentBill.DataRecord.GetAsInteger("HTID"));
            }
        }
    }
}
