/*
 * Registers the module frame that edits AQ_JCGF rows. It switches the grid on after the base data
 * load and, before the current row moves, asks whether pending edits should be saved. It also puts
 * the grid into report output.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using C1.C1Excel;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Report;

namespace Braletor.GEPS.Business.Modules.AQJCGF
{
   [GEPSTypeRegister("TGEPSAQJCGFFram",
       "单据",
       GEPSType.生产应用)]
    public partial class GEPSAQJCGFFrame : GEPSModuleFrame
    {
        const String cSavePrompt = "当前记录已修改，是否提交?\n警告：选择[否]将放弃所有修改！";
        public GEPSAQJCGFFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes dsJCGF to code outside this frame.
        /// </summary>
        public GEPSDataSource StandardDataSource
        {
            get { return this.dsJCGF; }
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The grid is activated only after the base load has finished.
            this.ggJCGF.Active = true;            
        }

        /// <summary>
        /// If nothing needs saving, the move goes ahead. Otherwise Yes saves and allows the move
        /// only when Save returns true, No calls OnCancel and lets the move proceed, and Cancel or
        /// closing the dialog keeps the current record.
        /// </summary>
        private void dsJCGFRecordChanging(object sender, RecordChangingEventArgs e)
        {
            // The default of true lets both the no-edits return and the No branch proceed without
            // setting it again.
            e.AllowChange = true;
            if (CanSave()== false)
            {
                return;
            }             
            
                switch (MsgBox.ConfirmDlgYesNoCancel(cSavePrompt))
                {
                    case DialogResult.Yes:
                        {
                            e.AllowChange = Save(null);
                        } break;
                    case DialogResult.No:
                        {
                            OnCancel();
                        } break;
                    default:
                        {
                            e.AllowChange = false;
                        } break;
                } 
        }

        #region 报表输出
        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            // The grid is added after the base definition, so it becomes the report's detail grid.
            reportDefine.DefineDetailGrid(this.ggJCGF);
        }
        #endregion
    }
}
