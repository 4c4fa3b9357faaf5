using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Action = Braletor.GSP.WinForm.Actions.Action;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Common base of the detail frames: a user control on a tab page of its owning frame (bill or module
    /// frame) with the life cycle the owner drives: Init (OnInit, OnLoadConfig, OnInitialize), Active (OnBeforeLoadData,
    /// OnLoadData, OnAfterLoadData), Rebuild, BillChanged, BeforeSave/AfterSave, Cancel, Deactive and Done
    /// (OnDetachTriggers, OnDone). The owner calls these for every frame of <see cref="FramesOf"/>.</summary>
    public class GEPSDetailFrame : GSPUserControl, Braletor.GEPS.ClientFramework.Core.IGEPSEditorHost
    {
        private Control FOwner;
        private string FConfigPath;
        private bool FInitialized;
        private GEPSFileService FFileService;

        /// <summary>The frame's actions and the commands they run on.</summary>
        public ActionList alModuleDetail;
        public C1CommandHolder c1chModuleDetail;

        public GEPSDetailFrame()
        {
            alModuleDetail = new ActionList { Name = "alModuleDetail", Owner = this, ContainerControl = this };
            alModuleDetail.Deactive(); // the actions follow the data once the frame has loaded it
            c1chModuleDetail = new C1CommandHolder { Owner = this };
        }

        /// <summary>The frame that holds this one (set by the owner's designer, else the nearest GEPSFrame above it).</summary>
        public Control Owner
        {
            get
            {
                if (FOwner != null)
                    return FOwner;
                for (Control LParent = Parent; LParent != null; LParent = LParent.Parent)
                    if (LParent is GEPSFrame)
                        return LParent;
                return null;
            }
            set { FOwner = value; }
        }

        /// <summary>The owning frame (a hosting detail frame's own).</summary>
        public GEPSFrame MasterFrame
        {
            get { return Owner as GEPSFrame ?? (Owner is GEPSDetailFrame ? ((GEPSDetailFrame)Owner).MasterFrame : null); }
            set { Owner = value; }
        }

        /// <summary>The owner's database, model and module context.</summary>
        public GSPDatabase BizDB
        {
            get { return MasterFrame == null ? null : MasterFrame.BizDB; }
        }

        public virtual GSPModelProvider BizModel
        {
            get { return MasterFrame == null ? null : MasterFrame.BizModel; }
        }

        public IGEPSModuleContext ModuleContext
        {
            get { return MasterFrame == null ? null : MasterFrame.ModuleContext; }
        }

        /// <summary>Text of the tab page (the frame's caption); null (a designer's default) leaves the page's text.</summary>
        public string Caption
        {
            get { return IsPage(Parent) ? Parent.Text : Text; }
            set
            {
                Text = value;
                if (IsPage(Parent) && value != null)
                    Parent.Text = value;
            }
        }

        private static bool IsPage(Control AControl)
        {
            return AControl is TabPage || AControl is DevExpress.XtraTab.XtraTabPage;
        }

        /// <summary>Settings folder: the owner's unless set.</summary>
        public string ConfigPath
        {
            get { return FConfigPath ?? (MasterFrame == null ? null : MasterFrame.ConfigPath); }
            set { FConfigPath = value; }
        }

        public bool Actived { get; private set; }

        /// <summary>The model editors opened from this frame edit in (the owner's).</summary>
        public GEPSSubModel EditModel
        {
            get { return MasterFrame == null ? null : ((Braletor.GEPS.ClientFramework.Core.IGEPSEditorHost)MasterFrame).EditModel; }
        }

        object Braletor.GEPS.ClientFramework.Core.IGEPSEditorHost.Component
        {
            get { return this; }
        }

        /// <summary>Files kept with the owner's records (attachments).</summary>
        public GEPSFileService FileService
        {
            get { return FFileService ?? (FFileService = new GEPSFileService(MasterFrame.BizModel)); }
        }

        /// <summary>Expression that decides whether the frame is shown (read by the owner).</summary>
        public string VisibleExpr { get; set; }

        /// <summary>Runs OnInit, OnLoadConfig and OnInitialize once. A model of the frame's own (BizModel not the owner's)
        /// that the owner started before (its grid shown first) loads again with the name and parameters they gave.</summary>
        public void Init()
        {
            if (FInitialized)
                return;
            FInitialized = true;
            OnInit();
            OnLoadConfig();
            OnInitialize();
            LinkActionEditors();
            if (MasterFrame != null && BizModel != null && BizModel != MasterFrame.BizModel && BizModel.Actived)
                BizModel.Rebuild();
        }

        /// <summary>Each action acX of the frame without its own Executing handler opens the editor edtrX of the
        /// settings (the frame's own element, GetDefaultConfigNodePath, first; then the module's Editors) for the
        /// frame's GetModifyView() when it has one; the editor tells the frame how it closed (AfterCloseEditor). An action
        /// src gives no EnableExpr is enabled while the bill may be modified.</summary>
        private void LinkActionEditors()
        {
            foreach (Action LAction in alModuleDetail.Actions)
            {
                string LName = LAction.Name ?? "";
                if (!LName.StartsWith("ac") || LAction.HasExecutingHandler)
                    continue;
                IXMLNode LNode = EditorConfigNode("edtr" + LName.Substring(2));
                if (LNode != null)
                    LAction.Executing += (ASender, AArgs) => OpenEditor(LNode);
                if (LNode != null && LAction.EnableExpr == null)
                    LAction.EnableExpr = "@dsModule.CanModify";
            }
        }

        private IXMLNode EditorConfigNode(string AName)
        {
            IXMLNode LOwn = GetConfigNode(GetDefaultConfigNodePath());
            foreach (IXMLNode LEditors in new[] { LOwn == null ? null : LOwn.FindSingleChildByName("Editors"), GetConfigNode("Editors") })
                if (LEditors != null && LEditors.FindSingleChildByName(AName) != null)
                    return LEditors.FindSingleChildByName(AName);
            return null;
        }

        /// <summary>Opens the editor ANode describes for the view its setting ModifyView names, else the frame's GetModifyView()
        /// (DefaultModifyView when it has no such method).</summary>
        private void OpenEditor(IXMLNode ANode)
        {
            System.Reflection.MethodInfo LMethod = GetType().GetMethod("GetModifyView", System.Type.EmptyTypes);
            IGSPView LView = LMethod == null ? DefaultModifyView() : LMethod.Invoke(this, null) as IGSPView;
            if (ANode.GetAttribute("ModifyView", "").Length > 0)
                LView = ((GSPViewProvider)GSPScopeContext.Resolve(this, ANode.GetAttribute("ModifyView", ""))).ViewIntf;
            using (GEPSEditor LEditor = GEPSEditor.CreateEditor(MasterFrame, this, ANode, LView))
                LEditor.Activate();
        }

        /// <summary>The view the frame's action editors add to when the frame has no GetModifyView (none here).</summary>
        protected virtual IGSPView DefaultModifyView()
        {
            return null;
        }

        /// <summary>Loads the frame's data the first time (after Init).</summary>
        public void Active()
        {
            Init();
            if (!Actived)
                LoadData();
        }

        /// <summary>Loads the data again.</summary>
        public void Rebuild()
        {
            if (!Actived)
            {
                Active();
                return;
            }
            OnDetachTriggers();
            LoadData();
            OnRebuild();
        }

        private void LoadData()
        {
            OnBeforeLoadData();
            OnLoadData();
            Actived = true;
            OnAfterLoadData();
            alModuleDetail.Active();
        }

        /// <summary>Detaches the triggers and marks the data unloaded.</summary>
        public void Deactive()
        {
            if (!Actived)
                return;
            OnDetachTriggers();
            Actived = false;
            OnDeactive();
        }

        /// <summary>Last call before the owner closes.</summary>
        public void Done()
        {
            Deactive();
            OnDone();
        }

        /// <summary>The owner's current bill changed (ARecord its main record, null for none).</summary>
        public void BillChanged(IGSPRecord ARecord)
        {
            if (Actived)
                OnBillChanged(ARecord);
        }

        /// <summary>Before the owner saves; ACanSave false refuses the save.</summary>
        public virtual void BeforeSave(IGEPSArguments AArguments, ref bool ACanSave)
        {
            if (Actived)
                OnBeforeSave(AArguments, ref ACanSave);
        }

        public virtual void AfterSave(IGEPSArguments AResponseArguments)
        {
            if (Actived)
                OnAfterSave(AResponseArguments);
        }

        /// <summary>Adds the frame's grids to the owner's report definition.</summary>
        public void DefineReport(GEPSReportDefine AReport)
        {
            OnDefineReport(AReport);
        }

        /// <summary>The editor AName of this frame's own settings (GetDefaultConfigNodePath), else registered as AName for
        /// the owner's module, editing AModifyView; this frame is its host (told by AfterCloseEditor when it closes).</summary>
        public GEPSEditor CreateEditor(string AName, IGSPView AModifyView = null)
        {
            IXMLNode LOwn = GetConfigNode(GetDefaultConfigNodePath());
            IXMLNode LNode = LOwn == null || LOwn.FindSingleChildByName("Editors") == null ? null : LOwn.FindSingleChildByName("Editors").FindSingleChildByName(AName);
            return LNode != null ? GEPSEditor.CreateEditor(MasterFrame, this, LNode, AModifyView) : GEPSEditor.CreateEditor(MasterFrame, this, AName, AModifyView);
        }

        /// <summary>An editor opened from this frame (its host) was closed: ACloseType how, AEditorCode its code.</summary>
        public virtual void AfterCloseEditor(GEPSCloseEditorType ACloseType, string AEditorCode)
        {
        }

        /// <summary>Creates the detail pages of AOwner on APages: one page per DetailPages/DetailPage element of the
        /// module's settings (ClassName: registration key of the frame, Caption, TableName: detail table of a grid
        /// page, PersistentValue: the settings file of a grid, module grid or attachment page's grid, a record grid page's settings, a mirror page's definition); without such settings, a bill grid
        /// page per detail table of the module (deploy record's DetailTables that have a BillID field) when AOwner has no
        /// detail frame yet (other than its attachment page). Returns the frames created.</summary>
        public static List<GEPSDetailFrame> CreateDetailPages(GEPSFrame AOwner, GEPSTabControl APages)
        {
            List<GEPSDetailFrame> LResult = new List<GEPSDetailFrame>();
            IXMLNode LPages = AOwner.GetConfigNode("DetailPages");
            if (LPages != null)
            {
                foreach (IXMLNode LPage in LPages.Childs)
                    if (string.Equals(LPage.Name, "DetailPage", System.StringComparison.OrdinalIgnoreCase))
                    {
                        GEPSDetailFrame LFrame = AddPage(AOwner, APages, GEPSRegisterGroup.CreateInstance(LPage.GetAttribute("ClassName", "")) as GEPSDetailFrame,
                            LPage.GetAttribute("Caption", ""), LPage.GetAttribute("TableName", null));
                        Braletor.GSP.WinForm.Grids.GSPDBGrid LGrid = LFrame is GEPSBillGridDetailFrame ? ((GEPSBillGridDetailFrame)LFrame).ggBillDetail
                            : LFrame is GEPSDJFJDetailFrame ? ((GEPSDJFJDetailFrame)LFrame).ggBillDetail
                            : LFrame is GEPSModuleGridDetailFrame ? ((GEPSModuleGridDetailFrame)LFrame).ggModuleDetail : null;
                        if (LGrid != null && LPage.GetAttribute("PersistentValue", null) != null)
                            LGrid.PersistentValue = LPage.GetAttribute("PersistentValue", null);
                        else if (LFrame is Braletor.GEPS.Data.GEPSBillMirrorDetailFrame && LPage.GetAttribute("PersistentValue", null) != null)
                            ((Braletor.GEPS.Data.GEPSBillMirrorDetailFrame)LFrame).PersistentValue = LPage.GetAttribute("PersistentValue", null);
                        else if (LFrame is Braletor.GEPS.Controls.GEPSBillRecordGridDetailFrame && LPage.GetAttribute("PersistentValue", null) != null)
                            ((Braletor.GEPS.Controls.GEPSBillRecordGridDetailFrame)LFrame).grgDetail.PersistentValue = LPage.GetAttribute("PersistentValue", null);
                        LResult.Add(LFrame);
                    }
            }
            else if (FramesOf(AOwner).TrueForAll(f => f is GEPSDJFJDetailFrame) && AOwner.ModuleRecord != null && AOwner.ModuleRecord.FindField("DetailTables") != null)
                foreach (string LTable in AOwner.ModuleRecord.GetAsString("DetailTables").Split(new[] { ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                    if (Braletor.GEPS.ServiceAgent.GEPSServiceAgent.CreateTableSchema(LTable.Trim()).FindFieldSchema("BillID") != null)
                        LResult.Add(AddPage(AOwner, APages, new GEPSBillGridDetailFrame(), LTable.Trim(), LTable.Trim()));
            LResult.RemoveAll(f => f == null);
            return LResult;
        }

        private static GEPSDetailFrame AddPage(GEPSFrame AOwner, GEPSTabControl APages, GEPSDetailFrame AFrame, string ACaption, string ATableName)
        {
            if (AFrame == null)
                return null;
            AFrame.Owner = AOwner;
            AFrame.Dock = DockStyle.Fill;
            GEPSBillGridDetailFrame LGrid = AFrame as GEPSBillGridDetailFrame;
            if (LGrid != null && !string.IsNullOrEmpty(ATableName))
            {
                LGrid.tblBillDetail.TableName = ATableName;
                // a table without BillID holds the bill's rows under its reference to the bill's table (SHXP's CL_SHXP_SHFJF)
                IGSPTableSchema LSchema = Braletor.GEPS.ServiceAgent.GEPSServiceAgent.CreateTableSchema(ATableName);
                IGSPForeignKeyFieldSchema LFK = LSchema.FindFieldSchema("BillID") == null && AOwner.ModuleRecord != null
                    ? LSchema.FindForeignKey(AOwner.ModuleRecord.GetAsString("MainTable")) : null;
                if (LFK != null)
                {
                    LGrid.vwBillDetail.Filter = LFK.FieldName + " = @dsBillList.ID";
                    LGrid.gspFieldValueItem1.FieldName = LFK.FieldName;
                }
            }
            APages.TabPages.Add(ACaption).Controls.Add(AFrame);
            AFrame.Caption = ACaption;
            return AFrame;
        }

        /// <summary>The detail frames that AOwner holds (on its tab pages or anywhere below it; inside a hosting detail
        /// frame those that belong to a module frame), outermost first.</summary>
        public static List<GEPSDetailFrame> FramesOf(Control AOwner)
        {
            List<GEPSDetailFrame> LResult = new List<GEPSDetailFrame>();
            foreach (Control LControl in AOwner.Controls)
            {
                GEPSDetailFrame LFrame = LControl as GEPSDetailFrame;
                if (LFrame != null)
                    LResult.Add(LFrame);
                if (!(LControl is GEPSFrame))
                    LResult.AddRange(LFrame == null ? FramesOf(LControl) : FramesOf(LControl).FindAll(f => f.MasterFrame != null));
            }
            return LResult;
        }

        /// <summary>A command for AAction in AHolder, joined to it in AList, and a link to it (for toolbars and menus).</summary>
        protected static C1Command NewCommand(ActionList AList, C1CommandHolder AHolder, Action AAction, out C1CommandLink ALink)
        {
            C1Command LCommand = new C1Command { Name = "c1" + AAction.Name, Text = AAction.Text, ToolTipText = AAction.ToolTipText };
            AHolder.Commands.Add(LCommand);
            AList.Actions.Add(AAction);
            AList.SetAction(LCommand, AAction);
            ALink = new C1CommandLink(LCommand) { ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image };
            return LCommand;
        }

        /// <summary>A setting of the owner's module settings (null when missing).</summary>
        public IXMLNode GetConfigNode(string AName, bool ARequired = false)
        {
            return MasterFrame == null ? null : MasterFrame.GetConfigNode(AName, ARequired);
        }

        /// <summary>A setting of this page's own DetailPage element (by its caption), else of the owner's module settings.</summary>
        public string GetConfigStrVal(string AName, string ADefault = "")
        {
            IXMLNode LOwn = string.IsNullOrEmpty(Caption) ? null : GetConfigNode("DetailPages/DetailPage[@Caption='" + Caption + "']/" + AName);
            if (LOwn != null)
                return LOwn.AsString;
            return MasterFrame == null ? ADefault : MasterFrame.GetConfigStrVal(AName, ADefault);
        }

        public bool GetConfigBoolVal(string AName, bool ADefault = false)
        {
            return MasterFrame == null ? ADefault : MasterFrame.GetConfigBoolVal(AName, ADefault);
        }

        public int GetConfigEnumVal(string AName, int ADefault = 0)
        {
            return MasterFrame == null ? ADefault : MasterFrame.GetConfigIntVal(AName, ADefault);
        }

        /// <summary>Path of this frame's own settings under the module's (the class name by default).</summary>
        protected virtual string GetDefaultConfigNodePath()
        {
            return GetType().Name;
        }

        protected internal virtual void OnInit()
        {
        }

        protected internal virtual void OnLoadConfig()
        {
        }

        protected internal virtual void OnInitialize()
        {
        }

        protected internal virtual void OnBeforeLoadData()
        {
        }

        protected internal virtual void OnLoadData()
        {
        }

        protected internal virtual void OnAfterLoadData()
        {
        }

        protected internal virtual void OnRebuild()
        {
        }

        /// <summary>Detaches what OnAfterLoadData attached.</summary>
        protected internal virtual void OnDetachTriggers()
        {
        }

        protected internal virtual void OnDeactive()
        {
        }

        protected internal virtual void OnDone()
        {
        }

        protected internal virtual void OnDefineReport(GEPSReportDefine AReport)
        {
        }

        protected internal virtual void OnBillChanged(IGSPRecord ARecord)
        {
        }

        protected internal virtual void OnBeforeSave(IGEPSArguments AArguments, ref bool ACanSave)
        {
        }

        protected internal virtual void OnAfterSave(IGEPSArguments AResponseArguments)
        {
        }

        /// <summary>The owner dropped its changes.</summary>
        public virtual void OnCancel()
        {
        }

        /// <summary>The owner's modify right changed (read-only state follows it).</summary>
        public virtual void OnModifyRightChanged()
        {
        }
    }
}
