/*
 * A multi-select popup of materials on site, with results from table QueryResult and settings
 * under EDITOR.ZCCL.BATCH.MULTI. OnInitialize registers filter parameters; most are paths into the
 * filter frame's dsFilter, and ModuleCode is a quoted literal. OnInit then seeds BasicFilterRecord
 * with TKLX and SYDWID, skipping them when they are -1. In a bill module it also seeds FSRQ, TZRQ,
 * RWID, ModuleID and DJID from the current bill. The detail frame allocates quantities against the
 * BZSL field.
 */
using System;

using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.Common;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Editors
{
    // [分部材料库存选择弹出复合编辑框窗体]
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSZCCLBatchMutltiSelectPopupFrame", DisplayName = "选择在场材料(库房报损单, 库房调拨单)")]
    public class GEPSZCCLBatchMutltiSelectPopupFrame : GEPSLBCLMultiSelectPopupFrame
    {
        /// <summary>
        /// The caller sets these before initialisation. Only -1 skips seeding; an int property left
        /// unset is 0 and is written as 0.
        /// </summary>
        public int SYDWID { get; set; }
        public int TKLX { get; set; }
        public DateTime FSRQ { get; set; }

        /// <summary>
        /// 编辑器初始化
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            if (this.TKLX != -1)
                BasicFilterRecord.SetAsInteger("TKLX", this.TKLX);
            if (this.SYDWID != -1)
                BasicFilterRecord.SetAsInteger("SYDWID", this.SYDWID);
            // Dates and bill fields are seeded only when the module is a bill module; other
            // modules get just TKLX and SYDWID.
            if (this.Module is IGEPSBillModule)
            {
                IGSPRecord editRecord = (this.Module as IGEPSBillModule).CurrentBill.DataRecord;

                // FSRQ is stored as an OLE Automation date number. TZRQ and RWID are copied only
                // if the bill has those fields, while DJID is read without a check.
                BasicFilterRecord.SetAsFloat("FSRQ", FSRQ.ToOADate());
                if (editRecord.FindField("TZRQ") != null)
                    BasicFilterRecord.SetAsFloat("TZRQ", editRecord.GetAsFloat("TZRQ"));
                IGSPField fld = editRecord.FindField("RWID");
                if (fld != null)
                    BasicFilterRecord.SetAsInteger("RWID", fld.AsInteger);

                BasicFilterRecord.SetAsInteger("ModuleID", Module.ModuleID);
                BasicFilterRecord.SetAsInteger("DJID", 
                        editRecord.GetAsInteger("DJID"));
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ConfigPath = "EDITOR.ZCCL.BATCH.MULTI";
            Caption = "选择在场材料";
            LBCLMultiSelectDetailFrame.tblData.TableName = "QueryResult";
            // Most of these parameter names match fields that OnInit writes to BasicFilterRecord:
            // FSRQ, TZRQ, RWID, TKLX, SYDWID, ModuleID and DJID.
            GEPSDBUtils.AddFilterParameter(smModule, "FSRQ", "@FilterFrame.dsFilter.FSRQ", GEPDataType.DateTime, true);
            GEPSDBUtils.AddFilterParameter(smModule, "TZRQ", "@FilterFrame.dsFilter.TZRQ", GEPDataType.DateTime, true);

            GEPSDBUtils.AddFilterParameter(smModule, "CLLBID", "@FilterFrame.dsFilter.CLLBID", GEPDataType.Integer, true);    
            GEPSDBUtils.AddFilterParameter(smModule, "CLID", "@FilterFrame.dsFilter.CLID", GEPDataType.Integer, true);

            GEPSDBUtils.AddFilterParameter(smModule, "FromBZSL", "@FilterFrame.dsFilter.FromBZSL", GEPDataType.Numeric, true);
            GEPSDBUtils.AddFilterParameter(smModule, "ToBZSL", "@FilterFrame.dsFilter.ToBZSL", GEPDataType.Numeric, true);
            GEPSDBUtils.AddFilterParameter(smModule, "RWID", "@FilterFrame.dsFilter.RWID", GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(smModule, "TKLX", "@FilterFrame.dsFilter.TKLX", GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(smModule, "SYDWID", "@FilterFrame.dsFilter.SYDWID", GEPDataType.Integer, true);           
            GEPSDBUtils.AddFilterParameter(smModule, "ModuleID", "@FilterFrame.dsFilter.ModuleID", GEPDataType.Integer, true);
            // ModuleCode is a literal wrapped in single quotes, so ABC becomes 'ABC'.
            GEPSDBUtils.AddFilterParameter(smModule, "ModuleCode", GrandStrUtils.QuotedStr(((IGEPSFrame)Module).ModuleCode, '\''), GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(smModule, "DJID", "@FilterFrame.dsFilter.DJID", GEPDataType.Integer, true);

            GEPSDBUtils.AddFilterParameter(smModule, "CLLBLX", "@FilterFrame.dsFilter.CLLBLX", GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(smModule, "CXKSRQ", "@FilterFrame.dsFilter.CXKSRQ", GEPDataType.DateTime, true);
            GEPSDBUtils.AddFilterParameter(smModule, "CXJSRQ", "@FilterFrame.dsFilter.CXJSRQ", GEPDataType.DateTime, true);
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            // SLFieldName names the same BZSL quantity that the FromBZSL and ToBZSL filter
            // parameters bound.
            return new GEPSAutoAllocCLSelectDetailFrame()
            {
                SLFieldName = "BZSL"
            };
        }    
    }
}
