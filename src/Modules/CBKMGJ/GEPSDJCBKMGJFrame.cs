/*
 * Hosts a module list on the left and embeds one child module frame in the right panel, chosen
 * from the selected list record and the summary or per-bill radio button. A filter record
 * (dsFilter) gets default values at init, is edited through a toolbar built from the LEF file path
 * that OnLoadConfig resolves, and is handed to each new child through IGEPSSetFrameProperty.
 * Changing the list record, changing mode or running the query all go through CloseModule and then
 * ShowModule, so the old child must agree to close before a new one is built. Save, cancel and
 * change detection are passed on to the current child.
 */
#region using

using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Except;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.Business.Modules;
#endregion

namespace Braletor.GEPS.Business.Modules.CBKMGJ
{
    [GEPSTypeRegister("TGEPSDJCBKMGJFrame", "物资成本科目挂接", GEPSType.Unit)]
    public partial class GEPSDJCBKMGJFrame : GEPSModuleFrame
    {
        #region Constant

        /// <summary>
        /// Codes stored in the filter record's RZBZ field; InitFilterParams sets the
        /// not-yet-entered code 2 as the default.
        /// </summary>
        private const int CRZBZ_YRCBZ = 1;          //3.1.4 入账标记（已入账）
        private const int CRZBZ_WRCBZ = 2;          //3.1.4 入账标记（未入账）
        private const int CKMGJBZ_YQBGJ = 1;          //科目挂接标记（已全部挂接）
        private const int CKMGJBZ_WQBGJ = 2;          //科目挂接标记（未全部挂接）

        private const long CLargeDate = (long)2958465;  //日期最大值
        private const string SSavePrompt = "当前数据已修改，是否提交?\r\n警告：选择[否]将放弃所有修改！";

        #endregion

        #region Field

        /// <summary>
        /// The embedded child frame, or null when none is shown; it is typed as object and cast at
        /// each use to GEPSModuleFrame, GEPSDJCBKMGJBillFrame or IGEPSSetFrameProperty.
        /// </summary>
        private object FModuleFrame;
        /// <summary>
        /// Set in OnLoadConfig and read by BuildFilterToolbar to build the filter edit controls.
        /// </summary>
        private string FFilterLEFFile;//查询条件的LEF文件

        #endregion

        #region Framework

        public GEPSDJCBKMGJFrame()
        {
            InitializeComponent();

            tbOrgFilter.Visible = true;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Fills dsFilter with its defaults, which ShowModule later reads from
            // dsFilter.CurrentRecord.
            InitFilterParams();

            BuildFilterToolbar();
            // Moves the query button from the main toolbar to the filter toolbar, so it sits next
            // to the filter edits.
            tbModule.CommandLinks.Remove(clCommandLinkFilter);
            tbOrgFilter.CommandLinks.Add(clCommandLinkFilter);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggModuleList.Active = true;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Gets the ModuleList table by name and checks it against the module's relations using
            // the "Name" field; any failure is recorded by the exception handler and loading goes
            // on.
            IGSPTable table = smModule.TableByName(tblModuleList.TableName, "");
            try
            {
                GEPSRelationHandler.CheckModuleRelation(Module,
                                                        ref table,
                                                        null, "Name");
            }
            catch (Exception E)
            {
                GEPSExceptHandler.Instance.SaveException(E);
            }
        }

        protected override void OnLoadConfig()
        {
            string FilePath = string.Empty;
            string FileName = string.Empty;

            base.OnLoadConfig();

            ggModuleList.LoadGridSettingFromXML(GetConfigNode("ModuleListGridSetting", false));

            // Splits each configured value into a path and a file name; the same two locals are
            // reused for the LEF file below.
            GEPSUtils.ExtractConfigFile(GetConfigStrVal("FilterGSP"), ref FilePath, ref FileName);

            mdlFilter.ConfigPath = FilePath;
            mdlFilter.PersistentValue = FileName;

            GEPSUtils.ExtractConfigFile(GetConfigStrVal("FilterLEF"), ref FilePath, ref FileName);
            FFilterLEFFile = GEPSClientUtils.GetConfigFile(FilePath, FileName, false);
        }

        protected override IGEPSArguments OnSave(GEPSArguments arguments)
        {
            // The base save runs first, then the embedded child saves its own data.
            IGEPSArguments result = base.OnSave(arguments);
            (FModuleFrame as GEPSModuleFrame).Save(null);
            return result;
        }

        private void DoBrowseBill()
        {
            (FModuleFrame as GEPSDJCBKMGJBillFrame).DoBrowseBaseBill();
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            (FModuleFrame as GEPSModuleFrame).Cancel();
        }

        #endregion

        #region Function

        public override bool HasDataChanged()
        {
            // Reports changes only from the child, so with no child the answer is false.
            bool result = FModuleFrame != null && (FModuleFrame as GEPSModuleFrame).HasDataChanged();
            return result;
        }

        private void dsModuleList_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            if (e.Record != null)
            {
                // When the record does not allow summary mode, per-bill mode is forced and the
                // summary button is disabled.
                bool enable = e.Record.GetAsBoolean("HZEnable");
                if (!enable)
                {
                    rbDJMS.Checked = true;
                    rbHZMS.Enabled = false;
                }
                else
                {
                    rbHZMS.Enabled = true;
                }
                // The first selection shows a child at once; after that the old child must close
                // first, and if it refuses, the old child stays.
                if (FModuleFrame == null)
                {
                    ShowModule(e.Record);
                }
                else if (CloseModule())
                {
                    ShowModule(e.Record);
                }
            }
        }

        private void dsModuleList_RecordChanging(object sender, RecordChangingEventArgs e)
        {
            // Blocks the move to another list record unless the current child closes.
            e.AllowChange = CloseModule();
        }

        private void acBrowseBill_Executing(object sender, EventArgs e)
        {
            DoBrowseBill();
        }

        private void acBrowseBill_Updating(object sender, EventArgs e)
        {
            // Enabled only in per-bill mode, with a bill frame embedded and a current record in
            // both the list and the child.
            if (FModuleFrame != null && FModuleFrame is GEPSDJCBKMGJBillFrame && dsModuleList.CurrentRecord != null)
            {
                acBrowseBill.Enabled = rbDJMS.Checked && (FModuleFrame as GEPSDJCBKMGJBillFrame).DataSource.CurrentRecord != null;
            }
            else
            {
                acBrowseBill.Enabled = false;
            }
        }

        private void acFilter_Executing(object sender, EventArgs e)
        {
            DoFilter();
        }

        private void DoFilter()
        {
            if (CloseModule())
            {
                ShowModule(dsModuleList.CurrentRecord);
            }
        }

        #endregion

        #region Method

        private void InitFilterParams()
        {
            // The filter source is activated before its fields are set.
            dsFilter.Active();

            //查询入账标志=未入账
            dsFilter.SetAsInteger("RZBZ", CRZBZ_WRCBZ);

            //查询区间=当前周期
            ZQYearAndMonth zyXMV = GEPSCBBizUtils.GetCurrentZQYearAndMonth(DateTime.Now.Date);
            dsFilter.SetAsFloat("FSKSRQ", GEPSCBBizUtils.GetKSRQ(zyXMV.Year, zyXMV.Month).ToOADate());
            dsFilter.SetAsFloat("FSJSRQ", GEPSCBBizUtils.GetJSRQ(zyXMV.Year, zyXMV.Month).ToOADate());

        }

        private void BuildFilterToolbar()
        {
            acFilter.Visible = true;

            GEPSLabeledEditList filterEditList = new GEPSLabeledEditList();
            filterEditList.LoadFromXML(FFilterLEFFile);
            filterEditList.BuildToolbar(tbOrgFilter, dsFilter);

            tbOrgFilter.Visible = true;

            // Binds the query command to acFilter, so clicking it runs DoFilter.
            alModule.SetAction(clCommandFilter, acFilter);
        }

        private void ShowModule(IGSPRecord AModuleRecord)
        {
            string moduleCode = string.Empty;
            // Per-bill mode reads ModuleCode and summary mode reads ModuleCode_HZ from the same
            // list record.
            if (rbDJMS.Checked)
            {
                moduleCode = AModuleRecord.GetAsString("ModuleCode");
            }
            else
            {
                moduleCode = AModuleRecord.GetAsString("ModuleCode_HZ");
            }

            // The new child is created before old frames are taken out of Panel2; each old frame
            // is detached from its owner and disposed.
            FModuleFrame = GEPSModuleUtils.CreateModuleByModuleCode(this, moduleCode, ModuleContext, true);

            splitContainer1.Panel2.SuspendLayout();
            foreach (Control item in splitContainer1.Panel2.Controls)
            {
                GEPSModuleFrame oldFrame = item as GEPSModuleFrame;
                if (oldFrame != null)
                {
                    splitContainer1.Panel2.Controls.Remove(oldFrame);
                    oldFrame.Owner = null;
                    oldFrame.Dispose();
                    oldFrame = null;
                }
            }
            GEPSModuleFrame frame = FModuleFrame as GEPSModuleFrame;
            frame.Owner = this;
            frame.Parent = splitContainer1.Panel2;
            frame.BringToFront();
            frame.Dock = DockStyle.Fill;

            DateTime? ofilterFSJSRQ;
            // An empty date field becomes null; otherwise FromOADate turns the stored double back
            // into a DateTime, the reverse of InitFilterParams.
            if (dsFilter.CurrentRecord.GetIsNull("FSJSRQ"))
                ofilterFSJSRQ = null;
            else
                ofilterFSJSRQ = DateTime.FromOADate(dsFilter.CurrentRecord.GetAsFloat("FSJSRQ"));

            DateTime? ofilterFSKSRQ;
            if (dsFilter.CurrentRecord.GetIsNull("FSKSRQ"))
                ofilterFSKSRQ = null;
            else
                ofilterFSKSRQ = DateTime.FromOADate(dsFilter.CurrentRecord.GetAsFloat("FSKSRQ"));

            int FFilterRZBZ = dsFilter.CurrentRecord.GetAsInteger("RZBZ");
            int FFilterKMGJBZ = dsFilter.CurrentRecord.GetAsInteger("KMGJBZ");
            IGEPSSetFrameProperty v = FModuleFrame as IGEPSSetFrameProperty;
            // Passes the entry flag, the posting flag and the date range to the new child before
            // it is shown and activated.
            v.SetFrameProperty(FFilterRZBZ, FFilterKMGJBZ, ofilterFSKSRQ, ofilterFSJSRQ);

            // The child's own toolbar is hidden; save and cancel reach it through this frame's
            // OnSave and OnCancel.
            frame.tbModule.Visible = false;
            splitContainer1.Panel2.Controls.Add(frame);


            splitContainer1.Panel2.ResumeLayout();
            // A child that is already active is rebuilt, and any other child is activated.
            if (frame.Actived)
            {
                frame.Rebuild();
            }
            else
            {
                frame.Active();
            }
        }

        private bool CloseModule()
        {
            // Returns true only after the child agreed, closed and was cleared; with no child, or
            // a refusal, it returns false.
            bool result = false;
            if (FModuleFrame != null)
            {
                if ((FModuleFrame as GEPSModuleFrame).CanClose())
                {
                    (FModuleFrame as GEPSModuleFrame).Close();
                    FModuleFrame = null;
                    result = true;
                }
            }
            return result;
        }

        protected override bool ConfirmSave()
        {
            bool result = true;

            // Yes returns the result of Save; No discards changes through OnCancel, which also
            // cancels the child, and returns true; any other answer returns false.
            if (CanSave())
            {
                DialogResult dr = MsgBox.ConfirmDlgYesNo(SSavePrompt);
                switch (dr)
                {
                    case DialogResult.Yes:
                        result = Save(null);
                        break;
                    case DialogResult.No:
                        OnCancel();
                        break;
                    default:
                        result = false;
                        break;

                }
            }
            return result;
        }

        private void rbDJMS_Click(object sender, EventArgs e)
        {
            // Clicks do nothing until a child is shown.
            if (FModuleFrame == null)
            {
                return;
            }

            // With unsaved changes, the user must confirm; if the dialog returns false, the radio
            // is set back to summary mode.
            if (HasDataChanged())
            {
                if (ConfirmSave())
                {
                    rbDJMS.Checked = true;
                    if (CloseModule())
                    {
                        ShowModule(dsModuleList.CurrentRecord);
                    }
                }
                else
                {
                    rbHZMS.Checked = true;
                }
            }
            else
            {
                rbDJMS.Checked = true;
                if (CloseModule())
                {
                    ShowModule(dsModuleList.CurrentRecord);
                }
            }

        }

        private void rbHZMS_Click(object sender, EventArgs e)
        {
            if (FModuleFrame == null)
            {
                return;
            }

            // Mirrors rbDJMS_Click: a false confirmation sets the radio back to per-bill mode.
            if (HasDataChanged())
            {
                if (ConfirmSave())
                {
                    rbHZMS.Checked = true;
                    if (CloseModule())
                    {
                        ShowModule(dsModuleList.CurrentRecord);
                    }
                }
                else
                {
                    rbDJMS.Checked = true;
                }
            }
            else
            {
                rbHZMS.Checked = true;
                if (CloseModule())
                {
                    ShowModule(dsModuleList.CurrentRecord);
                }
            }
        }

        #endregion
    }


}
