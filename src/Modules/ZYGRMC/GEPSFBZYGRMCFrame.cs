/*
 * Configures the subcontractor variant of the worker roster frame, which inherits its layout and
 * behaviour from GEPSZYGRMCFrame. After base initialization it points the shared tblZYGR table at
 * "FB_ZYGR" and hides the tsJCCJL page. Export and import are overridden to pass the main view and
 * the detail views to the Excel helpers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.Common;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
    /// <summary>
    /// 分包自有工人名册
    /// </summary>
    [GEPSTypeRegister(GEPSType.SupplierNode, Key = "TGEPSFBZYGRMCFrame", DisplayName = "分包自有工人名册 ")]
    [ToolboxItem(false)]
    class GEPSFBZYGRMCFrame : GEPSZYGRMCFrame
    {
        protected override void OnInitialize()
        {
            // Base setup runs first, so the table name and page visibility set below take effect
            // over any values it assigns.
            base.OnInitialize();
            // 数据提供器
            tblZYGR.TableName = "FB_ZYGR";
            
            // 隐藏"检测试记录"
            this.tsJCCJL.PageVisible = false;
        }

        /// <summary>
        /// 导出到Excel文件
        /// </summary>
        protected override void DoExport()
        {
            // Only the main view and the ZS detail view are exported; the JCCJL detail, whose page
            // is hidden here, is not passed.
            GEPSZYGRMCExcelExporter.Execute(vpiZYGR.View, GetZSDetailFrame.vwModuleDetail.ViewIntf);
        }

        /// <summary>
        /// 从Excel导入
        /// </summary>
        protected override void DoImport()
        {
            // The flag stays raised across the sync, import and logging steps, and is cleared only
            // after LogCommand returns.
            FInImportProcess = true;
            SyncSXZD();
            // The generic master-detail importer is used with both ZS and JCCJL detail views, even
            // though the JCCJL page is hidden.
            GEPSMasterDetailExcelImport.Execute<GEPSZYGRMCImport>(smModule.ModelIntf, vpiZYGR.View,
                new List<IGSPView>()
                    {
                        GetZSDetailFrame.vwModuleDetail.ViewIntf,
                        GetJCCJLDetailFrame.vwModuleDetail.ViewIntf
                    }, string.Empty);
            LogCommand();
            FInImportProcess = false;
        }

      
    }
}
