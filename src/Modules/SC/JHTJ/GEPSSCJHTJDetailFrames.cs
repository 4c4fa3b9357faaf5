/*
 * Hosts a set of detail frames, one per tab page, and sends the toolbar actions to them. A
 * subclass registers frames from CreateDetailFrames through AddDetailFrame, which stores each
 * frame in DetailFrameList and maps its tab page name to its position in DetailFrameIndexHash.
 * Enable checks look only at the frame on the selected tab; add, delete and generate calls go to
 * every frame that implements IGEPSSCJHTJDetailFrame. A generate action asks for confirmation,
 * puts period and organisation filters on a sub model, opens or rebuilds it, then runs the frame
 * calls inside a BizModel transaction with observers locked. TJZQStrategy must be set before any
 * generate action, because the filters read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    [ToolboxItem(false)]
    public partial class GEPSSCJHTJDetailFrames : GEPSModuleDetailFrame
    {
        /// <summary>
        /// The list and hashtable are created before CreateDetailFrames because an override of it
        /// calls AddDetailFrame, which writes to both. The override runs before the derived
        /// constructor's own body, so it can only use state that is ready at that point.
        /// </summary>
        public GEPSSCJHTJDetailFrames()
        {
            InitializeComponent();
            DetailFrameList = new List<GEPSDetailFrame>();
            DetailFrameIndexHash=new Hashtable();
            CreateDetailFrames();
        }        

        /// <summary>
        /// Each value in DetailFrameIndexHash is an index into this list, keyed by the Name of the
        /// tab page that holds the frame.
        /// </summary>
        protected List<GEPSDetailFrame> DetailFrameList { get; set; }
        protected Hashtable DetailFrameIndexHash { get; set; }

        private GEPSSCTJZQStrategy _TJZQStrategy;
        /// <summary>
        /// The setter copies the value to the frames registered at that moment; a frame added later
        /// gets it only if the property is set again.
        /// </summary>
        public GEPSSCTJZQStrategy TJZQStrategy
        {
            get
            {
                return _TJZQStrategy;
            }
            set
            {
                _TJZQStrategy = value;
                for (int t = 0; t < DetailFrameList.Count; t++)
                {
                    IGEPSSCJHTJDetailFrame frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                    if (frame != null)
                    {
                        frame.TJZQStrategy = value;
                    }
                }
            }
        }

        /// <summary>
        /// Every registered frame that implements the interface is asked to add, not only the frame
        /// on the selected tab.
        /// </summary>
        private void AddNewDWGC()
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                IGEPSSCJHTJDetailFrame frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.AddNewDWGC();
                }
            }
        }

        private void DeleteDWGC()
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                IGEPSSCJHTJDetailFrame frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.DeleteDWGC();
                }
            }
        }

        /// <summary>
        /// The year and period integers are passed as decimal strings. Mode "False" is the one
        /// difference from AddSelectedHZDataFilter, which passes "True". A null TJZQStrategy throws
        /// NullReferenceException here.
        /// </summary>
        protected virtual void AddHZDataFilter(GEPSSubModel ASubModel)
        {
            GEPSDBUtils.AddFilterParameter(ASubModel, "TJNF", TJZQStrategy.GetNF().ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(ASubModel, "TJZQ", TJZQStrategy.GetZQ().ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(ASubModel, "Mode", "False", GEPDataType.Boolean, true);
            GEPSDBUtils.AddFilterParameter(ASubModel, "OrgID", ModuleContext.OrgID.ToString(), GEPDataType.Integer, true);
        }

        /// <summary>
        /// The &amp;&amp; chain stops early. A false ANeedHZAll shows no dialog, and answering No
        /// does nothing. A null AGenerateDataProc still shows the dialog but then skips all work. A
        /// sub model that is already active is rebuilt so that it picks up the new filter values;
        /// otherwise it is activated.
        /// </summary>
        private void DoGenerateData(GEPSSubModel ASubModel, bool ANeedHZAll, GEPSGenerateDataProc AGenerateDataProc)
        {
            if (ANeedHZAll && (MsgBox.ConfirmDlgYesNo("此操作将重新生成汇总的产值数据，确认继续吗？") == System.Windows.Forms.DialogResult.Yes) && (AGenerateDataProc != null))
            {
                AddHZDataFilter(ASubModel);
                if (ASubModel.Actived)
                {
                    ASubModel.Rebuild();
                }
                else
                {
                    ASubModel.Active();
                }
                // Observers stay locked for the whole transaction, and the finally block unlocks
                // them even when Rollback runs and the exception is rethrown.
                BizModel.BeginLockObservers();
                try
                {
                    // If the generate call throws, the changes are rolled back and the exception
                    // goes on to the caller.
                    BizModel.BeginTransaction();
                    try
                    {
                        AGenerateDataProc();
                        BizModel.EndTransaction();
                        LogCommand();
                    }
                    catch
                    {
                        BizModel.Rollback();
                        throw;
                    }
                }
                finally
                {
                    BizModel.EndLockObservers();
                }
            }
        }

        protected virtual void AddSelectedHZDataFilter(GEPSSubModel ASubModel)
        {
            GEPSDBUtils.AddFilterParameter(ASubModel, "TJNF", TJZQStrategy.GetNF().ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(ASubModel, "TJZQ", TJZQStrategy.GetZQ().ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(ASubModel, "Mode", "True", GEPDataType.Boolean, true);
            GEPSDBUtils.AddFilterParameter(ASubModel, "OrgID", ModuleContext.OrgID.ToString(), GEPDataType.Integer, true);
        }

        /// <summary>
        /// Same steps as DoGenerateData, with a different confirmation text and the selected-mode
        /// filter.
        /// </summary>
        private void DoGenerateSelectedData(GEPSSubModel ASubModel, bool ANeedHZSelected, GEPSGenerateDataProc AGenerateDataProc)
        {
            if (ANeedHZSelected && (MsgBox.ConfirmDlgYesNo("此操作将重新生成当前选中节点的汇总产值数据，确认继续吗？") == System.Windows.Forms.DialogResult.Yes) && (AGenerateDataProc != null))
            {
                AddSelectedHZDataFilter(ASubModel);
                if (ASubModel.Actived)
                {
                    ASubModel.Rebuild();
                }
                else
                {
                    ASubModel.Active();
                }
                BizModel.BeginLockObservers();
                try
                {
                    BizModel.BeginTransaction();
                    try
                    {
                        AGenerateDataProc();
                        BizModel.EndTransaction();
                        LogCommand();
                    }
                    catch
                    {
                        BizModel.Rollback();
                        throw;
                    }
                }
                finally
                {
                    BizModel.EndLockObservers();
                }
            }
        }

        /// <summary>
        /// Every tab page that can be selected must be registered through AddDetailFrame. For an
        /// unknown name the Hashtable returns null, and the cast to int then throws
        /// NullReferenceException.
        /// </summary>
        protected int GetCurrentDetailFrameIndex()
        {
            return (int)DetailFrameIndexHash[pcDetail.SelectedTabPage.Name];
        }

        /// <summary>
        /// Tests the concrete GEPSSCJHTJDetailFrame type, while the other Can methods test only for
        /// the interface.
        /// </summary>
        protected virtual bool CanAddDWGC()
        {
            return (DetailFrameList[GetCurrentDetailFrameIndex()] is GEPSSCJHTJDetailFrame);
        }

        /// <summary>
        /// Returns false when the selected tab's frame does not implement the interface; otherwise
        /// the frame decides.
        /// </summary>
        protected virtual bool CanHZCurrentReport()
        {
            int index = GetCurrentDetailFrameIndex();
            IGEPSSCJHTJDetailFrame frame = DetailFrameList[index] as IGEPSSCJHTJDetailFrame;
            if (frame != null)
            {
                return frame.CanHZCurrentReport();
            }
            return false;
        }

        protected virtual bool CanHZCurrentYS()
        {
            int index = GetCurrentDetailFrameIndex();
            IGEPSSCJHTJDetailFrame frame = DetailFrameList[index] as IGEPSSCJHTJDetailFrame;
            if (frame != null)
            {
                return frame.CanHZCurrentYS();
            }
            return false;
        }
        protected virtual bool CanGenerateYSData()
        {
            int index = GetCurrentDetailFrameIndex();
            IGEPSSCJHTJDetailFrame frame = DetailFrameList[index] as IGEPSSCJHTJDetailFrame;
            if (frame != null)
            {
                return frame.CanGenerateYSData();
            }
            return false;
        }
        protected virtual bool CanDeleteCurrent()
        {
            int index = GetCurrentDetailFrameIndex();
            IGEPSSCJHTJDetailFrame frame = DetailFrameList[index] as IGEPSSCJHTJDetailFrame;
            if (frame != null)
            {
                return frame.CanDeleteCurrent();
            }
            return false;
        }       

        /// <summary>
        /// The frame must already sit in its tab page, because Parent.Name becomes the key. The
        /// stored index is Count - 1: the third frame added maps to 2. A second frame in the same
        /// tab page makes Hashtable.Add throw ArgumentException.
        /// </summary>
        protected void AddDetailFrame(GEPSBillGridDetailFrame ADetailFrame)
        {
            DetailFrameList.Add(ADetailFrame);
            DetailFrameIndexHash.Add(ADetailFrame.Parent.Name, DetailFrameList.Count - 1);
        }

        /// <summary>
        /// Empty hook. Subclasses override it to build their frames and register each one.
        /// </summary>
        public virtual void CreateDetailFrames()
        {           
        }

        /// <summary>
        /// Reported-data generation works on smHZData and budget generation on smYSData; each frame
        /// gets the model interface of the matching sub model.
        /// </summary>
        public virtual void GenerateReportedData()
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                var frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.GenerateReportedData(smHZData.ModelIntf);
                }
            }
        }

        public virtual void GenerateSelectedReportedData()
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                var frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.GenerateSelectedReportedData(smHZData.ModelIntf);
                }
            }
        }

        public virtual void GenerateYSData()
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                IGEPSSCJHTJDetailFrame frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.GenerateYSData(smYSData.ModelIntf);
                }
            }
        }

        public virtual void GenerateSelectedYSData()
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                IGEPSSCJHTJDetailFrame frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.GenerateSelectedYSData(smYSData.ModelIntf);
                }
            }
        }
        /// <summary>
        /// Every frame gets the same master record to build its default detail rows.
        /// </summary>
        public virtual void AddDefaultDetail(IGSPRecord AMasterRecord)
        {
            for (int t = 0; t < DetailFrameList.Count; t++)
            {
                var frame = DetailFrameList[t] as IGEPSSCJHTJDetailFrame;
                if (frame != null)
                {
                    frame.AddDefaultDetail(AMasterRecord);
                }
            }
        }

        /// <summary>
        /// Hides both budget actions. Their Execut handlers pass Visible as the need flag, so while
        /// these actions stay hidden they do nothing even if triggered.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            acGenerateYSData.VisibleExpr = "False";
            acHZSelectedYSData.VisibleExpr = "False";
        }

        /// <summary>
        /// Moves the selection back to tsDetail after base initialisation, so the enable checks
        /// start from that page.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            pcDetail.SelectedTabPage = tsDetail;
        }

        /// <summary>
        /// Each action needs CanModify and its own EnableState. Some also need a check on the
        /// selected tab's frame, which is skipped when an earlier operand is false.
        /// acGenerateHZData never asks a frame, because it works across all frames.
        /// </summary>
        protected internal void alModuleDetailUpdate(object sender, ActionEventArgs e)
        {
            acAddDWGC.Enabled = CanModify && CanAddDWGC() && acAddDWGC.EnableState;
            acDeleteDWGC.Enabled = CanModify && CanDeleteCurrent() && acDeleteDWGC.EnableState;
            acGenerateYSData.Enabled = acGenerateYSData.Visible && CanModify && acGenerateYSData.EnableState && CanGenerateYSData();
            acHZSelectedYSData.Enabled = acHZSelectedYSData.Visible && CanModify && CanHZCurrentYS() && acHZSelectedYSData.EnableState;
            acGenerateHZData.Enabled = acGenerateHZData.Visible && CanModify && acGenerateHZData.EnableState;
            acHZSelectedData.Enabled = acHZSelectedData.Visible && CanModify && CanHZCurrentReport() && acHZSelectedData.EnableState;
        }

        /// <summary>
        /// The action's Visible value is passed as the need flag, so a hidden action makes
        /// DoGenerateData return at once.
        /// </summary>
        private void acGenerateYSDataExecut(object sender, EventArgs e)
        {
            DoGenerateData(smYSData, acGenerateYSData.Visible, GenerateYSData);
        }

        private void acHZSelectedYSDataExecut(object sender, EventArgs e)
        {
            DoGenerateSelectedData(smYSData, acHZSelectedYSData.Visible, GenerateSelectedYSData);
        }

        private void acGenerateHZDataExecut(object sender, EventArgs e)
        {
            DoGenerateData(smHZData, acGenerateHZData.Visible, GenerateReportedData);
        }

        private void acHZSelectedDataExecut(object sender, EventArgs e)
        {
            DoGenerateSelectedData(smHZData, acHZSelectedData.Visible, GenerateSelectedReportedData);
        }

        /// <summary>
        /// Add and delete go to every frame, whichever tab is selected.
        /// </summary>
        private void acAddDWGCExecut(object sender, EventArgs e)
        {
            AddNewDWGC();
        }

        private void acDeleteDWGCExecut(object sender, EventArgs e)
        {
            DeleteDWGC();
        }
    }
}
