/*
 * Fills the bill's detail grid from a list of selected DWGC records. For each selected record,
 * DoHandleSelectedWBPD looks up rows in ZY_DWGC_ZCZLMB with the same DWGCID. If none are found, it
 * copies a single record carrying only that DWGCID into the detail table. Otherwise it copies the
 * matching rows with the field list DWGCID, MBFWID, ZCZLMBID and the mapping ZCMBID=ZLMBID.
 */
namespace Braletor.GEPS.Business.Modules.ZLDJPD
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GSP.Core;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.BillDetailFrame, Key="TGEPSZLDJPD_WBPDDetailFrame", DisplayName="质量等级评定_外部评定明细细表"), ToolboxItem(false)]
    public class GEPSZLDJPD_WBPDDetailFrame : GEPSBillGridDetailFrame
    {
        private IContainer components;

        public GEPSZLDJPD_WBPDDetailFrame()
        {
            this.InitializeComponent();
        }

        public void DoHandleSelectedWBPD(IGSPRecordList ADWGCRecords, object AParam)
        {
            for (int i = 0; i <= (ADWGCRecords.Count - 1); i++)
            {
                // The filter is built as text, so a DWGCID of 42 gives the filter DWGCID=42.
                IGSPRecordList list = base.BizModel.TableByName("ZY_DWGC_ZCZLMB", "").CreateRecordList(string.Format("DWGCID={0}", ADWGCRecords[i].GetAsInteger("DWGCID")), null);
                if (list.Count == 0)
                {
                    // The new record gets only DWGCID set, and CopyRecord is told to copy just
                    // that field into tblBillDetail.
                    IGSPRecord record = base.tblBillDetail.NewRecord();
                    record.SetAsInteger("DWGCID", ADWGCRecords[i].GetAsInteger("DWGCID"));
                    GEPSClientUtils.CopyRecord(record, base.tblBillDetail, "DWGCID", false, null);
                }
                else
                {
                    // All rows found for this DWGCID are passed in one call.
                    GEPSClientUtils.CopyRecords(list, base.tblBillDetail, "DWGCID; MBFWID; ZCZLMBID; ZCMBID=ZLMBID", false, null);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
