/*
 * Maintains links between material records and cost accounts on top of a base frame that is given
 * the material, category and link table and key names by the string overrides here. The category
 * tree's dataset drives reloading: before the current category changes, unsaved edits must be
 * confirmed, and after it changes the material model is activated or rebuilt. The focus action
 * narrows the model to one material picked in an editor by setting a FocusCLID filter parameter
 * and rebuilding, and clears it the same way. Every rebuild here is followed by removing and
 * re-adding field triggers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;


namespace Braletor.GEPS.Business.Modules.CLZYCBKMGJ
{
    [GEPSTypeRegister(GEPSType.Maintain, Key = "TGEPSCLZYCBKMGJFrame", DisplayName = "材料资源成本科目挂接")]
    public partial class MaterialCostAccountLinkFrame : GEPSCLZDCBKMGJBaseFrame
    {
   
        public MaterialCostAccountLinkFrame()
        {
            InitializeComponent();

            // RecordChanged reloads materials for the new category, while RecordChanging can block
            // the move when ConfirmSave returns false.
            LBDetailFrame.dsLB.RecordChanged += new RecordChangeEventHandler(dsLB_RecordChange);
            LBDetailFrame.dsLB.RecordChanging += new RecordChangingEventHandler(dsLB_RecordChanging);
       
        }

        #region 过滤、定位操作

        protected override void acFocus_Executing(object sender, EventArgs e)
        {
            // Both ways rebuild the model, so pending edits are saved or dropped first.
            if (!ConfirmSave())
                return;
            // Checked means a focus filter is in force, so a second run removes it instead of
            // opening the editor.
            if (acFocus.Checked)
            {
                DoUnFocusCL();
                acFocus.Checked = false;
            }
            else
            {
                GEPSEditor aEditor = GEPSEditor.CreateEditor(this, this, "edtrSelectZDCL", null);

                try
                {
                    // The editor hands selected records to DoFocusCL; Checked is set only when the
                    // editor reports Activated, and the editor is disposed either way.
                    aEditor.OnHandleSelectedRecords = DoFocusCL;
                    if (aEditor.Activated)
                    {
                        acFocus.Checked = true;
                    }
                }
                finally
                {
                    aEditor.Dispose();
                }
            }
        }

        private void DoFocusCL(IGSPRecordList aRecords, object para)
        {
            // Only the first selected record is used, so at least one record must be passed in.
            int aCLID = aRecords[0].GetAsInteger("CLID");

            // The parameter has no effect until the model is rebuilt on the next line.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "FocusCLID", aCLID, true);
            smModule.Rebuild();

            DeleteFieldTriggers();
            AddFieldTriggers();

            // When the focused material is loaded, its category becomes current in the tree so the
            // tree matches the focused row.
            IGSPRecord aRecord = tblData.FindByID(aCLID);
            if (aRecord != null)
            {
                IGSPRecord aLBRecord = LBDetailFrame.tblLB.FindByID(aRecord.GetAsInteger("CLLBID"));
                LBDetailFrame.dsLB.CurrentRecord = aLBRecord;
            }
        }

        private void DoUnFocusCL()
        {
            // Passing the "NullInteger" value clears the focus filter before the rebuild.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "FocusCLID", "NullInteger");
            smModule.Rebuild();

            DeleteFieldTriggers();
            AddFieldTriggers();
        }

        #endregion

        #region 重写类别选择事件

        protected void dsLB_RecordChange(object sender, RecordChangeEventArgs e)
        {
            // Nothing loads until the grid is active; the first call activates the model, later
            // calls rebuild it.
            if (!ggData.Actived)
                return;
            GEPSControlUtils.BeginWait();
            try
            {
                if (!smModule.Actived)
                    smModule.Active();
                else
                {
                    smModule.Rebuild();
                    if (!tblData.Actived)
                        tblData.Active();

                    DeleteFieldTriggers();
                    AddFieldTriggers();
                }
            }
            finally
            {
                GEPSControlUtils.EndWait();
            }
        }

        protected void dsLB_RecordChanging(object sender, RecordChangingEventArgs e)
        {
            // A false result keeps the current category selected.
            e.AllowChange = ConfirmSave();
        }

        #endregion

        protected override string GetDataGJTableName()
        {
            return "CL_CLKMGJ";
        }

        protected override string GetDataKeyIDName()
        {
            return "CLID";
        }

        protected override string GetDataTableName()
        {
            return "CL_CLZD";
        }

        protected override string GetLBGJTableName()
        {
            return "CL_LBKMGJ";
        }

        protected override string GetLBKeyIDName()
        {
            return "CLLBID";
        }

        protected override string GetLBTableName()
        {
            return "CL_CLLBZD";
        }

        protected override string GetLBForeignKeyIDName()
        {
            return "~CLLBPID";
        }

        protected override string GetLBPIDName()
        {
            return "CLLBPID";
        }

        protected override void OnBeforeLoadData()
        {
            if (GetLBGSPModel().Actived)
            {
                GetLBGSPModel().Rebuild();
            }
            else
            {
                //树形表时，先Active控件，再Rebuild对象/
                LBDetailFrame.ggLB.Active = true;
            }
            // The base loading runs only after the category model has been rebuilt or its grid
            // activated.
            base.OnBeforeLoadData();

        }
 
        
    }
}
