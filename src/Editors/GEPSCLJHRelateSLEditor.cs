/*
 * Holds a plan edit record and a list of selected records for a popup frame. They come either
 * directly from the static Execute or from the two delegate properties, which OnInit calls.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Editors
{
    // [GEPS的模块登记编辑器]
    [GEPSTypeRegister(GEPSType.Select, Key = "TGEPSCLJHRelateSLEditor", DisplayName = "材料计划相关数量编辑器")]
    public class GEPSCLJHRelateSLEditor : GEPSEditor
    {

        #region 成员变量

        // [表示计划与消耗发生关联时的编辑计划记录]
        protected IGSPRecord editRecordCLJH;
        // [表示计划与消耗发生关联时的选中记录]
        protected IGSPRecordList selectRecordsCLJH;
        // [处理编辑记录代理]
        private GEPSHandleEditRecordProc _handleEditRecordProc;
        // [处理选择记录集代理]
        private GEPSHandleSelectRecordsProc _handleSelectRecordsProc;

        #endregion    
  
        #region 属性

        /// <summary>
        /// Both delegates are called with a null argument, and each return value becomes the stored
        /// record or list.
        /// </summary>
        public GEPSHandleEditRecordProc OnHandleEditRecord
        {
            get { return _handleEditRecordProc; }
            set { _handleEditRecordProc = value; }
        }
        public GEPSHandleSelectRecordsProc OnHandleSelectRecords
        {
            get { return _handleSelectRecordsProc; }
            set { _handleSelectRecordsProc = value; }
        }

        #endregion

        #region 方法
        // 初始化
        protected override void OnInit()
        {
            base.OnInit();
            // A delegate that is set replaces whatever the field holds. One that is not set leaves
            // the field alone, which is how values assigned by Execute can survive.
            if (_handleEditRecordProc != null)
            {
                editRecordCLJH = _handleEditRecordProc(null);
            }
            if (_handleSelectRecordsProc != null)
            {
                selectRecordsCLJH = _handleSelectRecordsProc(null);
            }
        }

        /// <summary>
        /// 执行此编辑器
        /// </summary>
        public static bool Execute(IGEPSModule module, IGEPSEditorHost editorHost, IGSPRecord editRecord, IGSPRecordList selectRecords)
        {
            // CreateEditor is called with this base type, so Execute never produces the
            // GEPSCLDYDRelateSLEditor subclass. The editor is disposed once Activate returns.
            using (GEPSCLJHRelateSLEditor editor = CreateEditor<GEPSCLJHRelateSLEditor>(module, editorHost))
            {
                editor.editRecordCLJH = editRecord;
                editor.selectRecordsCLJH = selectRecords;
                return editor.Activate();
            }
        }
        #endregion
    }
}
