/*
 * Opens a popup that shows node quantities for one RWID. Execute stores RWID on a short-lived
 * editor and activates it, and CreateFrame copies the value into the new frame.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 查看节点工程量编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.Select, Key = "TGEPSCKJDGCLEditor", DisplayName = "查看节点工程量编辑器")]
    public class GEPSCKJDGCLEditor: GEPSEditor
    {
        public int RWID
        {
            get;
            set;
        }
        protected override GSPUserControl CreateFrame()
        {
            // RWID is copied when the frame is created, so changing the editor's RWID later does
            // not reach a frame that already exists.
            GEPSCKJDGCLFrame gepsckjdgclFrame = new GEPSCKJDGCLFrame();
            gepsckjdgclFrame.Editor = this;
            gepsckjdgclFrame.RWID = this.RWID;
            return gepsckjdgclFrame;
        }

        /// <summary>
        /// 执行此编辑器
        /// </summary>
        public static bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, int rwid)
        {
            // RWID is set before Activate, which builds the frame that filters by it.
            using (GEPSCKJDGCLEditor editor = CreateEditor<GEPSCKJDGCLEditor>(module, editorHost))            
            {
                editor.RWID = rwid;
                // The editor is disposed when the using block ends, after Activate has returned
                // its result.
                return editor.Activate();            
            }
        }

    }
}
