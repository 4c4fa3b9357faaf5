/*
 * Registers a detail grid frame and extends the inherited Excel import so that its changes are
 * applied to the business model as a single update. The designer part adds add, delete, move up
 * and move down commands to the toolbar.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.DBGFML
{
    /// <summary>
    /// 地标规范目录_竣工组卷_立卷建议（明细）
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Detail, Key = "TGEPSDBGFML_JGZJLJJYDetailFrame", DisplayName = "地标规范目录-竣工组卷立卷建议")]
    public partial class GEPSDBGFML_JGZJLJJYDetailFrame : GEPSBillGridDetailFrame
    {
        public GEPSDBGFML_JGZJLJJYDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 地标规范目录_竣工组卷_立卷建议执行导入Excel
        /// </summary>
        protected override void OnImportExcel()
        {
            BizModel.BeginUpdate();
            try
            {
                // A false result from the grid import means the import did not complete, so the
                // pending update is cancelled.
                if (!GSPDBGridFromExcel.Execute((GSPDBGrid)Grid, this.acImportExcel, this.acImportExcel.IncludeTitle,
                    this.acImportExcel.IncludeTotal, this.acImportExcel.IncludeFixedCol, this.acImportExcel.ShowOptionForm,null,null,null,null))
                {
                    BizModel.CancelUpdate();
                }
                else
                {
                    BizModel.EndUpdate();
                    // Runs LogCommand only when the import action asks for an automatic fetch and
                    // the grid's data source has a model provider.
                    if (this.acImportExcel.AutoFetchCommand)
                        if (((GSPDBGrid)Grid).DataSource.ModelProvider != null)
                        { this.LogCommand(); }
                }
            }
            catch
            {
                // Any exception from the import rolls the update back and is not rethrown.
                BizModel.CancelUpdate();
            }
        }

    }
}
