using System;
using System.Drawing;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Editors
{
    /// <summary>Receives the records the user picked in an editor (AParam: the editor's GetHandleSelectedRecordsParam()).</summary>
    public delegate void GEPSHandleSelectedRecordsProc(IGSPRecordList ARecords, object AParam);

    /// <summary>How an editor shows itself.</summary>
    public enum GEPSEditorStyle
    {
        Frame,
        Button,
        Edit
    }

    public enum GEPSEditorBorderStyle
    {
        None,
        NONE = None,
        ThreeDBorder
    }

    /// <summary>
    /// An editor: created by its host (a frame) for the view or record it edits, it shows its popup frame
    /// (CreateFrame) in a modal window and on OK hands the picked records to OnHandleSelectedRecords or writes
    /// them into the host (OnSaveData). Settings come from its config node (&lt;Editor Code="..." .../&gt;);
    /// HandleSelectedRecords names the host's method that takes the picked records.
    /// </summary>
    public class GEPSEditor : IDisposable
    {
        private bool FInitialized, FInitDone;
        private GEPSEditorMappingFields FMappingFields;
        private Form FForm;

        /// <summary>Raised when an editor's window has been shown (sender: the editor).</summary>
        public static event EventHandler FormShown;

        public IGEPSModule Module { get; set; }
        public IGEPSEditorHost EditorHost { get; set; }
        /// <summary>Editor's module code (the Code of its config node).</summary>
        public string EditorCode { get; set; }
        public string Caption { get; set; }
        public IXMLNode ConfigNode { get; set; }
        /// <summary>The view the picked records are appended to.</summary>
        public IGSPView ModifyViewEditor { get; set; }
        /// <summary>The record the editor writes into (modify-field editors).</summary>
        public IGSPRecord EditRecord { get; set; }
        public IGSPField EditField { get; set; }
        public bool ClearBeforeAppendRecords { get; set; }
        public bool AcceptInput { get; set; }
        public GEPSEditorBorderStyle BorderStyle { get; set; }
        public GEPSHandleSelectedRecordsProc OnHandleSelectedRecords { get; set; }
        /// <summary>Size of the editor's window (empty: the frame's size).</summary>
        public Size FormSize { get; set; }

        /// <summary>Field mapping from the picked records to the target (setting MappingFields).</summary>
        public GEPSEditorMappingFields MappingFields
        {
            get { return FMappingFields ?? (FMappingFields = new GEPSEditorMappingFields()); }
            set { FMappingFields = value; }
        }

        /// <summary>The host's model.</summary>
        public GEPSSubModel EditModel
        {
            get { return EditorHost == null ? null : EditorHost.EditModel; }
        }

        /// <summary>The frame CreateFrame made.</summary>
        public GSPUserControl Frame { get; private set; }

        /// <summary>The frame as a popup frame (selected and source records).</summary>
        public GEPSPopupFrame EditorFrame
        {
            get { return Frame as GEPSPopupFrame; }
        }

        /// <summary>The editor's window while it is shown.</summary>
        public Form EditorForm
        {
            get { return FForm; }
        }

        /// <summary>Shows the editor and applies the choice: true when the user confirmed.</summary>
        public bool Activated
        {
            get { return Activate(); }
        }

        #region Creation

        /// <summary>The editor named AName in the settings of the host (or module) frame; AName may also be an editor
        /// code of the module list or a registration key. Null when nothing of that name exists.</summary>
        public static GEPSEditor CreateEditor(IGEPSModule AModule, IGEPSEditorHost AEditorHost, string AName, IGSPView AModifyView = null)
        {
            IXMLNode LNode = FindConfigNode(AEditorHost, AName) ?? FindConfigNode(AModule, AName);
            if (LNode == null)
            {
                if (ClassKeyOf(AName) == null)
                    return null;
                LNode = XMLUtils.XMLStringToNode("<Editor/>");
                LNode.SetAttribute("Code", AName);
            }
            return CreateEditor(AModule, AEditorHost, LNode, AModifyView);
        }

        /// <summary>The editor a config node describes: Class (registration key) or Code (editor code of the module
        /// list, whose FrameKey is the editor's key).</summary>
        public static GEPSEditor CreateEditor(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IXMLNode ANode, IGSPView AModifyView)
        {
            string LCode = ANode.GetAttribute("Code", "");
            string LKey = ANode.GetAttribute("Class", null) ?? ClassKeyOf(LCode);
            GEPSEditor LEditor = LKey == null ? null : GEPSRegisterGroup.CreateInstance(LKey) as GEPSEditor;
            if (LEditor == null)
                throw new GEPSModuleConfigException("No editor registered for " + (LKey ?? LCode));
            LEditor.Setup(AModule, AEditorHost, ANode, LCode, AModifyView);
            return LEditor;
        }

        /// <summary>An editor of class T (its own config node: none).</summary>
        public static T CreateEditor<T>(IGEPSModule AModule, IGEPSEditorHost AEditorHost, string ACode = "") where T : GEPSEditor, new()
        {
            T LEditor = new T();
            LEditor.Setup(AModule, AEditorHost, XMLUtils.XMLStringToNode("<Editor/>"), ACode, null);
            return LEditor;
        }

        private void Setup(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IXMLNode ANode, string ACode, IGSPView AModifyView)
        {
            Module = AModule;
            EditorHost = AEditorHost;
            ConfigNode = ANode;
            EditorCode = ACode;
            ModifyViewEditor = AModifyView;
            Init();
        }

        private static IXMLNode FindConfigNode(object AFrame, string AName)
        {
            GEPSFrame LFrame = AFrame as GEPSFrame;
            if (LFrame == null || string.IsNullOrEmpty(AName))
                return null;
            IXMLNode LEditors = LFrame.GetConfigNode("Editors");
            IXMLNode LNode = LEditors == null ? null : LEditors.FindSingleChildByName(AName);
            return LNode ?? (LFrame.ConfigNode == null ? null : LFrame.ConfigNode.FindSingleChildByName(AName));
        }

        /// <summary>Registration key of the editor with code ACode: the FrameKey of its module-list record, or ACode when
        /// that is a key itself; null when neither.</summary>
        private static string ClassKeyOf(string ACode)
        {
            if (string.IsNullOrEmpty(ACode))
                return null;
            IGSPTable LDeploy = FrameworkAuthorization.CurrentSessionOrNull == null ? null : FrameworkAuthorization.CurrentSessionOrNull.ModuleDeployTable;
            IGSPRecord LRecord = LDeploy == null ? null : LDeploy.Locate("Code", ACode);
            if (LRecord != null && LRecord.FindField("FrameKey") != null && LRecord.GetAsString("FrameKey").Length > 0)
                return LRecord.GetAsString("FrameKey");
            return GEPSRegisterGroup.Find(ACode) != null ? ACode : null;
        }

        #endregion

        #region Life cycle

        /// <summary>Runs OnLoadConfig and OnInitialize once (CreateEditor does; callers then set the editor's fields).</summary>
        public void Init()
        {
            if (FInitialized)
                return;
            FInitialized = true;
            OnLoadConfig();
            SetConfigProperties();
            OnInitialize();
        }

        /// <summary>A setting named as a property of the editor's own class (DBGFID, LBMCs ...) sets it: "@X" gives the
        /// host's variable X (e.g. "@dsBillList.ID"), another value is taken as the property's type.</summary>
        private void SetConfigProperties()
        {
            foreach (IXMLNode LSetting in ConfigNode == null ? new IXMLNode[0] : (System.Collections.Generic.IEnumerable<IXMLNode>)ConfigNode.Attributes)
            {
                System.Reflection.PropertyInfo LProperty = GetType().GetProperty(LSetting.Name);
                if (LProperty == null || !LProperty.CanWrite || LProperty.DeclaringType.Assembly == typeof(GEPSEditor).Assembly
                    || !(LProperty.PropertyType.IsPrimitive || LProperty.PropertyType == typeof(string)))
                    continue;
                object LValue = LSetting.Text.StartsWith("@") ? GSPScopeContext.Resolve(EditorHost, LSetting.Text.Substring(1)) : LSetting.Text;
                if (LValue != null)
                    LProperty.SetValue(this, Convert.ChangeType(LValue, LProperty.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        protected virtual void OnInit()
        {
        }

        /// <summary>Reads Caption, MappingFields, ClearBeforeAppendRecords, Width and Height from the config node; the host's
        /// handler of the picked records from HandleSelectedRecords, or from CallBackProc "OnHandleSelectedRecords=Method".</summary>
        protected virtual void OnLoadConfig()
        {
            Caption = GetConfigStrVal("Caption", Caption);
            string LMapping = GetConfigStrVal("MappingFields", null);
            if (LMapping != null)
                MappingFields.AsString = LMapping;
            ClearBeforeAppendRecords = GetConfigBoolVal("ClearBeforeAppendRecords", ClearBeforeAppendRecords);
            int LWidth = GetConfigIntVal("Width", 0), LHeight = GetConfigIntVal("Height", 0);
            if (LWidth > 0 && LHeight > 0)
                FormSize = new Size(LWidth, LHeight);
            string LHandler = GetConfigStrVal("HandleSelectedRecords", "");
            string LCallBack = GetConfigStrVal("CallBackProc", "");
            if (LHandler.Length == 0 && LCallBack.StartsWith("OnHandleSelectedRecords=", StringComparison.OrdinalIgnoreCase))
                LHandler = LCallBack.Substring("OnHandleSelectedRecords=".Length).Trim();
            if (LHandler.Length > 0 && OnHandleSelectedRecords == null)
                OnHandleSelectedRecords = HandlerOf(EditorHost, LHandler) ?? HandlerOf(Module, LHandler);
        }

        /// <summary>What the host's (else the module's) parameterless method named by the setting ASetting returns; null
        /// without such a setting or method.</summary>
        protected object HostMethodValue(string ASetting)
        {
            string LName = GetConfigStrVal(ASetting, "");
            foreach (object LOwner in new object[] { EditorHost, Module })
            {
                System.Reflection.MethodInfo LMethod = LName.Length == 0 || LOwner == null ? null : LOwner.GetType().GetMethod(LName,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (LMethod != null)
                    return LMethod.Invoke(LOwner, null);
            }
            return null;
        }

        /// <summary>The method AName(IGSPRecordList, object) of AOwner as a handler; null when it has none.</summary>
        private static GEPSHandleSelectedRecordsProc HandlerOf(object AOwner, string AName)
        {
            System.Reflection.MethodInfo LMethod = AOwner == null ? null : AOwner.GetType().GetMethod(AName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(IGSPRecordList), typeof(object) }, null);
            return LMethod == null ? null : (GEPSHandleSelectedRecordsProc)Delegate.CreateDelegate(typeof(GEPSHandleSelectedRecordsProc), AOwner, LMethod);
        }

        protected virtual void OnInitialize()
        {
        }

        /// <summary>The editor's frame (a popup frame whose Editor is this editor).</summary>
        protected virtual GSPUserControl CreateFrame()
        {
            return null;
        }

        protected virtual void OnAfterActive()
        {
        }

        protected virtual GEPSEditorStyle GetEditorStyle()
        {
            return GEPSEditorStyle.Frame;
        }

        /// <summary>OnInit (first time, after the caller set EditRecord, EditField...), then creates the frame, loads it,
        /// shows it and on OK applies the choice (OnOK); then tells a host detail frame (AfterCloseEditor: Cancel, or on OK
        /// the setting CloseType (Accepted when none), and the editor's name in the settings); true when confirmed.</summary>
        public bool Activate()
        {
            Init();
            if (!FInitDone)
            {
                FInitDone = true;
                OnInit();
            }
            Clear();
            Frame = CreateFrame();
            if (EditorFrame != null)
            {
                if (EditorFrame.Editor == null)
                    EditorFrame.Editor = this;
                EditorFrame.Active();
            }
            OnAfterActive();
            bool LResult = OnShowEditorForm(GetEditorStyle());
            if (LResult)
                OnOK();
            GEPSDetailFrame LHostFrame = EditorHost as GEPSDetailFrame;
            GEPSCloseEditorType LCloseType;
            if (!LResult || !Enum.TryParse(GetConfigStrVal("CloseType", ""), true, out LCloseType))
                LCloseType = LResult ? GEPSCloseEditorType.Accepted : GEPSCloseEditorType.Cancel;
            if (LHostFrame != null)
                LHostFrame.AfterCloseEditor(LCloseType, ConfigNode != null && ConfigNode.Name != "Editor" ? ConfigNode.Name : EditorCode);
            return LResult;
        }

        /// <summary>Shows the frame in a modal window; true when it was closed with OK.</summary>
        protected virtual bool OnShowEditorForm(GEPSEditorStyle AStyle)
        {
            if (Frame == null)
                return false;
            using (Form LForm = new Form())
            {
                LForm.Text = !string.IsNullOrEmpty(Caption) ? Caption : EditorFrame != null ? EditorFrame.Caption : "";
                LForm.StartPosition = FormStartPosition.CenterParent;
                LForm.ShowInTaskbar = false;
                LForm.MinimizeBox = false;
                LForm.ClientSize = !FormSize.IsEmpty ? FormSize
                    : new Size(Math.Max(Frame.Width, 640), Math.Max(Frame.Height, 420));
                Frame.Dock = DockStyle.Fill;
                LForm.Controls.Add(Frame);
                LForm.Shown += (s, e) => FormShown?.Invoke(this, EventArgs.Empty);
                Control LHost = EditorHost as Control;
                FForm = LForm;
                try
                {
                    return LForm.ShowDialog(LHost == null ? null : LHost.FindForm()) == DialogResult.OK;
                }
                finally
                {
                    FForm = null;
                    LForm.Controls.Remove(Frame);
                }
            }
        }

        /// <summary>Closes the window, accepting the choice.</summary>
        public void Ok()
        {
            if (FForm != null)
                FForm.DialogResult = DialogResult.OK;
        }

        /// <summary>Closes the window; nothing is applied.</summary>
        public void Cancel()
        {
            if (FForm != null)
                FForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>Applies the choice after OK: OnSaveData.</summary>
        protected virtual void OnOK()
        {
            OnSaveData();
        }

        /// <summary>Hands the picked records to OnHandleSelectedRecords.</summary>
        protected virtual void OnSaveData()
        {
            if (OnHandleSelectedRecords != null && EditorFrame != null)
                OnHandleSelectedRecords(EditorFrame.GetSelectedRecords(), GetHandleSelectedRecordsParam());
        }

        /// <summary>Second argument of OnHandleSelectedRecords (default: the model of the popup frame the records come
        /// from, else the editor).</summary>
        public virtual object GetHandleSelectedRecordsParam()
        {
            return EditorFrame != null && EditorFrame.dbModule.Model != null ? (object)EditorFrame.dbModule.Model.ModelIntf : this;
        }

        /// <summary>Drops the frame of an earlier activation.</summary>
        public void Clear()
        {
            if (Frame != null)
                Frame.Dispose();
            Frame = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Clear();
        }

        #endregion

        #region Config

        /// <summary>Child element or attribute AName of the config node; null when missing.</summary>
        public IXMLNode GetConfigNode(string AName)
        {
            return ConfigNode == null ? null : ConfigNode.FindSingleChildByName(AName) ?? ConfigNode.Attributes[AName];
        }

        public string GetConfigStrVal(string AName, string ADefault = "")
        {
            IXMLNode LNode = GetConfigNode(AName);
            return LNode == null ? ADefault : LNode.AsString;
        }

        public bool GetConfigBoolVal(string AName, bool ADefault = false)
        {
            IXMLNode LNode = GetConfigNode(AName);
            return LNode == null || string.IsNullOrEmpty(LNode.AsString) ? ADefault : LNode.AsBoolean;
        }

        public int GetConfigIntVal(string AName, int ADefault = 0)
        {
            int LValue;
            return int.TryParse(GetConfigStrVal(AName, null), out LValue) ? LValue : ADefault;
        }

        #endregion
    }
}
