using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.ClientFramework.Helpers
{
    /// <summary>Opens modules: by module code (the one open path), in a popup window, or located on a bill.</summary>
    public static class GEPSModuleUtils
    {
        /// <summary>Called with the bill module BrowseBill opened.</summary>
        public delegate void GEPSBrowseBillHandler(IGEPSBillModule ABillModule);

        /// <summary>The deploy record of a module code in the session's module list (case-insensitive); null when not deployed.</summary>
        public static IGSPRecord FindModuleRecord(string AModuleCode)
        {
            IGSPTable LTable = FrameworkAuthorization.GetCurrentSession().ModuleDeployTable;
            for (int i = 0; i < LTable.RecordCount; i++)
                if (string.Equals(LTable[i].GetAsString("Code"), AModuleCode, StringComparison.OrdinalIgnoreCase))
                    return LTable[i];
            return null;
        }

        /// <summary>Creates the frame of a module: finds its deploy record, creates the frame registered under the
        /// record's FrameKey, gives it code, config path, context and record, and runs its set-up (OnInit,
        /// OnLoadConfig, OnInitialize, module state). The data loads on Active() (or when the frame is first shown).
        /// AEmbedded: the frame is shown inside another frame.</summary>
        public static IGEPSFrame CreateModuleByModuleCode(Control AOwner, string AModuleCode, IGEPSModuleContext AModuleContext, bool AEmbedded)
        {
            IGSPRecord LRecord = FindModuleRecord(AModuleCode);
            if (LRecord == null)
                throw new GEPSModuleConfigException(string.Format("模块[{0}]未部署", AModuleCode));
            string LKey = LRecord.GetAsString("FrameKey");
            GEPSFrame LFrame;
            try
            {
                LFrame = GEPSRegisterGroup.CreateInstance(LKey) as GEPSFrame;
            }
            catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (LFrame == null)
                throw new GEPSModuleConfigException(string.Format("模块[{0}]的界面[{1}]未注册", AModuleCode, LKey));
            LFrame.Owner = AOwner;
            LFrame.SetModule(LRecord.GetAsString("Code"), GetConfigPath(LRecord), AModuleContext, LRecord);
            try
            {
                LFrame.Init();
            }
            catch
            {
                LFrame.Dispose();
                throw;
            }
            return LFrame;
        }

        /// <summary>Creates a module's frame and loads its data (the main window's open path).</summary>
        public static IGEPSFrame OpenModule(Control AOwner, string AModuleCode, IGEPSModuleContext AModuleContext)
        {
            GEPSFrame LFrame = (GEPSFrame)CreateModuleByModuleCode(AOwner, AModuleCode, AModuleContext, false);
            LFrame.Active();
            return LFrame;
        }

        private static string GetConfigPath(IGSPRecord ARecord)
        {
            foreach (string LName in new[] { "ConfigPath", "ConfigFile" })
                if (ARecord.FindField(LName) != null && !string.IsNullOrEmpty(ARecord.GetAsString(LName)))
                    return ARecord.GetAsString(LName);
            string LCode = ARecord.GetAsString("Code");
            return LCode.StartsWith("MODULE.", StringComparison.OrdinalIgnoreCase) ? LCode.Substring(7) : LCode;
        }

        /// <summary>A module in a popup window (shown by Show()).</summary>
        public static IGEPSPopupModule CreatePopupModule(string AModuleCode, IGEPSModuleContext AModuleContext, string ACaption, bool AModal = true)
        {
            return new GEPSPopupModule(AModuleCode, AModuleContext, ACaption, AModal);
        }

        /// <summary>Shows a module in a popup window.</summary>
        public static void PopupModule(string AModuleCode, string ACaption, IGEPSModuleContext AModuleContext, bool AModal = true)
        {
            CreatePopupModule(AModuleCode, AModuleContext, ACaption, AModal).Show();
        }

        /// <summary>Opens the bill module of bill type ADJLX (its BizTypeCode, or a module code) located on the bills
        /// ADJIDs, in a popup window; AHandler gets the module once it shows the bills.</summary>
        public static void BrowseBill(string ADJLX, int[] ADJIDs, IGEPSModuleContext AModuleContext, GEPSBrowseBillHandler AHandler = null,
            string AModuleCode = "MODULE*", bool AModal = true, bool AReadOnly = true, string ABillContext = "", bool AForceToolbar = false,
            bool ASingleBill = true, ViewMode AViewMode = ViewMode.Default, bool AMaximized = false, string ACaption = "", bool ANoWait = false,
            EventHandler AAfterClosed = null)
        {
            IGSPRecord LRecord = FindBillModule(ADJLX, AModuleCode);
            if (LRecord == null)
                throw new GEPSModuleConfigException(string.Format("单据类型[{0}]没有部署的模块", ADJLX));
            GEPSFrame LFrame = (GEPSFrame)CreateModuleByModuleCode(null, LRecord.GetAsString("Code"), AModuleContext, false);
            LFrame.ViewMode = AViewMode == ViewMode.Default && AReadOnly ? ViewMode.BrowseMode : AViewMode;
            GEPSPopupModule LPopup = new GEPSPopupModule(LFrame, string.IsNullOrEmpty(ACaption) ? LFrame.ModuleName : ACaption, AModal);
            LPopup.OnShow += (s, e) =>
            {
                LFrame.BrowseBill(new List<int>(ADJIDs ?? new int[0]), !AReadOnly, ASingleBill, ABillContext, AForceToolbar);
                if (AHandler != null && LFrame is IGEPSBillModule)
                    AHandler((IGEPSBillModule)LFrame);
            };
            if (AAfterClosed != null)
                LPopup.OnClose += AAfterClosed;
            LPopup.Maximized = AMaximized;
            LPopup.Show();
        }

        /// <summary>Opens the bill ADJID (its type read from table DJ).</summary>
        public static void BrowseBill(int ADJID, GEPSBrowseBillHandler AHandler, string AModuleCode = "MODULE*", bool AModal = true,
            bool AReadOnly = true, string ABillContext = "", bool AForceToolbar = false, ViewMode AViewMode = ViewMode.Default)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            IGSPTable LDJ = Braletor.GEPS.ServiceAgent.GEPSServiceAgent.LoadTable(LModel, "DJ", "ID = @DJID", new Dictionary<string, object> { { "DJID", ADJID } });
            if (LDJ.RecordCount == 0)
                throw new GEPSModuleConfigException(string.Format("单据[{0}]不存在", ADJID));
            IGSPRecord LBill = LDJ[0];
            IGEPSModuleContext LContext = new Braletor.GEPS.Common.GEPSModuleContext(LBill.FindField("BZJGID") != null ? LBill.GetAsInteger("BZJGID") : FrameworkAuthorization.GetCurrentSession().OrgID);
            BrowseBill(LBill.GetAsString("DJLX"), new[] { ADJID }, LContext, AHandler, AModuleCode, AModal, AReadOnly, ABillContext, AForceToolbar, true, AViewMode);
        }

        private static IGSPRecord FindBillModule(string ADJLX, string AModuleCode)
        {
            IGSPRecord LRecord = FindModuleRecord(ADJLX);
            if (LRecord != null)
                return LRecord;
            string LPrefix = string.IsNullOrEmpty(AModuleCode) ? "" : AModuleCode.TrimEnd('*');
            IGSPTable LTable = FrameworkAuthorization.GetCurrentSession().ModuleDeployTable;
            for (int i = 0; i < LTable.RecordCount; i++)
                if (!string.IsNullOrEmpty(ADJLX) && string.Equals(LTable[i].GetAsString("BizTypeCode"), ADJLX, StringComparison.OrdinalIgnoreCase)
                    && LTable[i].GetAsString("Code").StartsWith(LPrefix, StringComparison.OrdinalIgnoreCase))
                    return LTable[i];
            return null;
        }

        /// <summary>Loads a model provider, or loads it again with its current parameters when it is loaded.</summary>
        public static void RebuildModel(GSPModelProvider AModel)
        {
            if (AModel.Actived)
                AModel.Rebuild();
            else
                AModel.Active();
        }

        /// <summary>Numbers the grid's rows by their record's position among its siblings (tree levels count apart).</summary>
        public static void ModifyRecNo(GEPSGrid AGrid)
        {
            AGrid.CustomRowNo += (s, e) =>
            {
                IList<GSPRowNode> LNodes = e.Grid.RowNodes; // the rows shown; e.Row counts the title rows too
                int LRow = e.Row - e.Grid.DataRowOffset;
                if (LRow < 0 || LRow >= LNodes.Count)
                    return;
                int LParent = LNodes[LRow].ParentRowIndex;
                int LNumber = 0;
                for (int i = 0; i <= LRow; i++)
                    if (LNodes[i].ParentRowIndex == LParent)
                        LNumber++;
                e.Row = LNumber;
            };
        }

        /// <summary>Fields AFields (";"-separated) of the setting's tables stay editable while AExpr holds, even on audited bills.</summary>
        public static void DealGridCanModifyIgnoreAudit(GSPDBCustomGridSetting ASetting, string AFields, string AExpr)
        {
            if (ASetting == null || string.IsNullOrEmpty(AFields))
                return;
            List<string> LFields = new List<string>(AFields.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (GSPDBTableSetting LTable in ASetting.TableSettings)
                foreach (GSPDBFieldSetting LField in LTable.FieldSettings)
                    if (LField != null && LFields.Exists(f => string.Equals(f.Trim(), LField.EditFieldName, StringComparison.OrdinalIgnoreCase)))
                        LField.ReadonlyExpr = "not (" + AExpr + ")";
        }
    }

    /// <summary>A module frame in its own window.</summary>
    public class GEPSPopupModule : IGEPSPopupModule
    {
        private readonly GEPSFrame FFrame;
        private readonly string FCaption;
        private readonly bool FModal;

        public GEPSPopupModule(GEPSFrame AFrame, string ACaption, bool AModal)
        {
            FFrame = AFrame;
            FCaption = ACaption;
            FModal = AModal;
        }

        /// <summary>The module AModuleCode (created and set up, marked IsPopupModule) in a window.</summary>
        public GEPSPopupModule(string AModuleCode, IGEPSModuleContext AModuleContext, string ACaption, bool AModal)
            : this((GEPSFrame)GEPSModuleUtils.CreateModuleByModuleCode(null, AModuleCode, AModuleContext, false), ACaption, AModal)
        {
            if (FFrame.ModuleState != null)
                FFrame.SetModuleStateValue("IsPopupModule", true);
        }

        public Control Module
        {
            get { return FFrame; }
        }

        public bool Maximized { get; set; }

        public event EventHandler OnShow;
        public event EventHandler OnClose;

        /// <summary>Loads the module and shows it in a window (modal when asked).</summary>
        public void Show()
        {
            Form LForm = new Form
            {
                Text = string.IsNullOrEmpty(FCaption) ? FFrame.ModuleName : FCaption,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(Math.Max(FFrame.Width, 800), Math.Max(FFrame.Height, 500)),
                WindowState = Maximized ? FormWindowState.Maximized : FormWindowState.Normal,
                ShowInTaskbar = false
            };
            FFrame.Dock = DockStyle.Fill;
            LForm.Controls.Add(FFrame);
            LForm.FormClosing += (s, e) => e.Cancel = !FFrame.CanClose();
            LForm.FormClosed += (s, e) =>
            {
                OnClose?.Invoke(FFrame, EventArgs.Empty);
                LForm.Dispose();
            };
            FFrame.Active();
            OnShow?.Invoke(FFrame, EventArgs.Empty);
            if (FModal)
                LForm.ShowDialog(Form.ActiveForm);
            else
                LForm.Show(Form.ActiveForm);
        }
    }
}
