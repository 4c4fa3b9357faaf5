/*
 * Adapts the shared category-dictionary frame to machinery categories by naming its tables and
 * adding machinery-specific Excel export and import. The base frame calls these overrides: child
 * categories come from JX_JXLBZD through ~JXLBPID, and detail rows come from JX_JXZD.
 */
namespace Braletor.GEPS.Business.Modules.ZD
{
    using System;

    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Grids;
    using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
    using Braletor.GEPS.ClientFramework.Core;
    using C1.Win.C1Command;
    using System.ComponentModel;
    using Action = Braletor.GSP.WinForm.Actions.Action;

    [GEPSTypeRegister(GEPSType.fmLBDict, Key = "TGEPSJXLBZDFrame", DisplayName = "材料机械类别字典")]
    public partial class GEPSJXLBZDFrame : GEPSCLJXLBZDBaseFrame
    {
        public GEPSJXLBZDFrame()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the sub-categories of the given category from JX_JXLBZD, following the ~JXLBPID
        /// link.
        /// </summary>
        protected override IGSPRecordList GetChildLBRecords(IGSPRecord ALBRecord)
        {
            IGSPRecordList list = ALBRecord.GetDetailRecords("JX_JXLBZD", "~JXLBPID", true);
            return list;
        }

        protected override string GetDetailTableName()
        {
            return "JX_JXZD";
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Set after base.OnInitialize, so this name replaces any table name the base assigned.
            tblData.TableName = "JX_JXLBZD";
        }

        protected override void DoExportLBExcel(IGSPView ALBView, IGSPView ACLView)
        {
            base.DoExportLBExcel(ALBView, ACLView);

            // Runs after the base export and adds the machinery export for the same two views.
            GEPSJXZDExcelExporter.Execute(ALBView, ACLView);
        }


        protected override bool DoImportLBExcel()
        {
            bool result = false;

            // Reloads before the data source is built, so the import runs against freshly loaded
            // data.
            DoRefresh();

            IGSPModel Source = this.GetReportDataSource();

            result = GEPSLBExcelImport
                    .Execute<GEPSJXLBZDExcelImport>(
                        Source,
                        this.BizModel.ModelIntf,
                        tblData.ViewIntf,
                        null,
                        GEPSLBExcelImportOption.eiLB,
                        "");

            return result;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Collapses the grid to its first level after every load.
            ggData.CollapseAll(1);
        }
    }
}
