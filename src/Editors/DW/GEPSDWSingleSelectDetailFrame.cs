/*
 * Adds a checkbox panel to the single-select detail frame, lets callers bind it to a data source
 * field, and switches the grid to another table. Unlike the multi-select frame, it deactivates
 * only ggData while the file and table change, not the frame itself.
 */
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Templates;
using System.Windows.Forms;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DW
{
    /// <summary>
    /// 地物单选弹出界面细节界面
    /// </summary>
    public partial class GEPSDWSingleSelectDetailFrame : GEPSSingleSelectDetailFrame
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public GEPSDWSingleSelectDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置只显示本层使用
        /// </summary>
        /// <param name="dataSource"></param>
        public void SetOnlyBJGDataSource(GEPSDataSource dataSource)
        {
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
            bool activited = Actived;
            try
            {
                ggData.Active = false;
                ggData.PersistentValue = fileName;

                SetTableName(tableName);
                CanSelectExpr = canSelectExpr;
            }
            finally
            {
                // Runs even if a step above throws. The grid's Active is set to the frame's
                // earlier Actived value, and ExpandAll(1) is called only if the grid then reports
                // Actived.
                ggData.Active = activited;
                if (ggData.Actived)
                    ggData.ExpandAll(1);
            }
        }
    }
}
