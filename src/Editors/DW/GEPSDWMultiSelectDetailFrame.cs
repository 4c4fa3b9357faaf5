/*
 * Adds a checkbox panel to the multi-select detail frame, lets callers bind it to a data source
 * field, and switches the frame to another table. ChangeFrameSetting deactivates the frame, points
 * both grids at the new file and table, then restores the frame's earlier active state.
 */
using Braletor.GEPS.ClientFramework.Templates;
using System.Windows.Forms;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DW
{
    /// <summary>
    /// 地物多选弹出界面细节界面
    /// </summary>
    public partial class GEPSDWMultiSelectDetailFrame : GEPSMultiSelectDetailFrame
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public GEPSDWMultiSelectDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置只显示本层使用
        /// </summary>
        /// <param name="dataSource"></param>
        public void SetOnlyBJGDataSource(GEPSDataSource dataSource)
        {
            // Binds the checkbox to the OnlyBJG field. The designer leaves DataSource and
            // FieldName null until this runs.
            chkOnlyBJG.DataSource = dataSource;
            chkOnlyBJG.FieldName = "OnlyBJG";
        }

        /// <summary>
        /// 切换到新表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fileName">文件名</param>
        /// <param name="canSelectExpr">可选表达式</param>
        public void ChangeFrameSetting(string tableName, string fileName, string canSelectExpr)
        {
            // The panel is shown only for the table name "HZDW".
            pnlOnlyBJG.Visible = tableName == "HZDW";
            var activited = Actived;
            Deactive();
            try
            {
                ggData.Active = false;
                ggData.PersistentValue = fileName;
                ggResultData.Active = false;
                ggResultData.PersistentValue = fileName;

                SetTableName(tableName);
                CanSelectExpr = canSelectExpr;
            }
            finally
            {
                // Runs even if a step above throws, so a frame that was active is activated again
                // and one that was not is deactivated.
                if (activited)
                    Active();
                else
                    Deactive();
            }
        }
    }
}
