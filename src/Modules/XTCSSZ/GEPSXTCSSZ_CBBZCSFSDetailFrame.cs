/*
 * Edits how each cost item type is calculated. Item types from CB_CBKMLXZD fill the left grid, a
 * radio group bound to CSFS in CBLXCSFSOption picks the calculation mode, and tab pages hold
 * read-only fee-item grids. OnInit binds the tables to BizDB and keeps gsvOption's base filter.
 * OnLoadData activates the data sources and grids and appends the module filter. Triggers are
 * attached after load and detached in OnDone. Module selection rebuilds the option filter, and
 * SetEnable locks the mode group from SystemOption flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.XTCSSZ //命名空间
{
    [ToolboxItem(false),
    GEPSTypeRegisterAttribute("TGEPSXTCSSZ_CBBZCSFSDetailFrame", "成本测算方式设置", GEPSType.stManage)] //模块配置
    public partial class GEPSXTCSSZ_CBBZCSFSDetailFrame : Braletor.GEPS.ClientFramework.Templates.GEPSModuleDetailFrame
    {
        private TGSPAfterUpdateFieldHandler _afterUpdateFieldCBBZMS;
        /// <summary>
        /// MKMC value used in the option filter, equal to the module radio's SelectedIndex + 1. It
        /// starts at 1 because radioGroupItem1 is checked by default.
        /// </summary>
        private int FMKMCIndex = 1;
        private string sFilter = " and (MKMC = {0})";
        private string FFilter;
        private bool FChanged;
        private TGSPAfterInsertRecordHandler _afterInsertRecord;

        public GEPSXTCSSZ_CBBZCSFSDetailFrame()
        {
            InitializeComponent();
        }


        protected override void OnInit()
        {
            base.OnInit();
            tblCBKMLXZD.Database = this.BizDB;
            tblFYX.Database = this.BizDB;
            tblOption.Database = this.BizDB;
            tblFYXFL.Database = this.BizDB;
            // The filter is always rebuilt from this saved base, so module suffixes do not pile
            // up.
            FFilter = gsvOption.Filter;
            // Tab headers are hidden, so only grgCSFS chooses the visible page.
            tcCSFS.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Handlers are kept in fields so that OnDone can detach the same delegate instances.
            _afterInsertRecord = new TGSPAfterInsertRecordHandler(OnAfterInsertRecord);
            _afterUpdateFieldCBBZMS = new TGSPAfterUpdateFieldHandler(OnAfterUpdateFieldCBBZMS);
        }

        /// <summary>
        /// Runs when MBZRCBBZMS or JHCBBZMS in SystemOption changes, and re-evaluates whether the
        /// mode group is editable.
        /// </summary>
        private void OnAfterUpdateFieldCBBZMS(IGSPField AField, bool AIsExprUpdate)
        {
            FChanged = false;
            SetEnable();
        }

        private void OnAfterInsertRecord(IGSPRecord ARecord)
        {
            // A newly inserted option row re-enables the module radio item that matches its MKMC.
            if (ARecord.GetAsInteger("MKMC") == Braletor.GEPS.Common.GEPSModelTypes.CBLXCSFSOption_MKMC_MBZRCB)
            {
                this.radioGroupItem1.Enabled = true;
            }


            if (ARecord.GetAsInteger("MKMC") == Braletor.GEPS.Common.GEPSModelTypes.CBLXCSFSOption_MKMC_JHCB)
            {
                this.radioGroupItem2.Enabled = true;
            }
        }


        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Attached after load, and detached in OnDone with the same table and field names.
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.BizModel.TableByName("CBLXCSFSOption"), _afterInsertRecord, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.BizModel.TableByName("SystemOption"), "MBZRCBBZMS", _afterUpdateFieldCBBZMS, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.BizModel.TableByName("SystemOption"), "JHCBBZMS", _afterUpdateFieldCBBZMS, true, true);

            SetEnable();
        }

        protected override void OnDone()
        {
            base.OnDone();

            TriggerInstaller.DetachAfterInsertRecordTrigger(this.BizModel.TableByName("CBLXCSFSOption"), _afterInsertRecord, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.BizModel.TableByName("SystemOption"), "MBZRCBBZMS", _afterUpdateFieldCBBZMS, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.BizModel.TableByName("SystemOption"), "JHCBBZMS", _afterUpdateFieldCBBZMS, true);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            this.dsCBKMLXZD.Active();
            this.dsOption.Active();
            this.dsFYX.Active();

            this.ggCBKMLX.Active = true;
            this.ggDJSLFS.Active = true;
            this.ggFYFS.Active = true;
            this.ggZFFS.Active = true;
            this.ggDJSLCLZDFS.Active = true;

            // Applies the current module to the option view, using the saved base filter.
            this.gsvOption.Filter = string.Format(this.FFilter + sFilter, FMKMCIndex);
        }

        private void SetEnable()
        {
            // Only row 0 of SystemOption is read, so that table must hold at least one row.
            IGSPTable CBLX = tblCBKMLXZD.ModelIntf.TableByName("SystemOption");
            // The two checks are independent. If neither item is checked, grgCSFS keeps its
            // current state.
            if (this.radioGroupItem1.Checked)
            {
                grgCSFS.Enabled = !CBLX[0].GetAsBoolean("MBZRCBCSFSReadonly");
            }
            if (this.radioGroupItem2.Checked)
            {
                grgCSFS.Enabled = !CBLX[0].GetAsBoolean("JHCBCSFSReadonly");
            } 

        }

        #region 界面事件
        private void grgGSPDBGroupSelectedIndexChanged(object sender, EventArgs e)
        {
            // The mode index maps straight to a tab index. For example, index 2 shows the third
            // page, tpZFFS.
            tcCSFS.SelectedTabPageIndex = ((GSPDBRadioGroup)sender).SelectedIndex;
        }

        private void grgMKSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, selecting the second item (index 1) filters on MKMC = 2.
            FMKMCIndex = ((GSPDBRadioGroup)sender).SelectedIndex + 1;
            this.gsvOption.Filter = string.Format(this.FFilter + sFilter, ((GSPDBRadioGroup)sender).SelectedIndex + 1);
            FChanged = true;
            SetEnable();

        }
        #endregion

        private void dsCBKMLXZD_RecordChanged(object sender, RecordChangeEventArgs e)
        {
          // Moving to another item type re-checks whether the mode group is editable.
          SetEnable();

        }



    }
}
