/*
 * Multi-select append editor that opens a GEPSAQZYRYSelectPopupFrame and passes it this editor's
 * RYLXs list when the frame is created.
 */
using System.Collections.Generic;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Except;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 自有人员弹出多选
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSAQZYRYSelectPopupEditor", DisplayName = "自有人员弹出多选")]
   internal  class GEPSAQZYRYSelectPopupEditor:GEPSAppendRecordsEditor
    {
        private List<int> _RYLXs;
         public GEPSAQZYRYSelectPopupEditor()
            : base()
        {
            // Initialised empty so the frame never receives null unless the RYLXs setter is given
            // null.
            _RYLXs = new List<int>();
        }
        #region GEPSAppendRecordsEditor 重载方法
        protected override GSPUserControl CreateFrame()
        {
               GEPSAQZYRYSelectPopupFrame frame = new GEPSAQZYRYSelectPopupFrame();
               frame.Editor = this;
               // The list object is shared rather than copied, so items added to RYLXs still reach
               // the frame, but replacing the list after CreateFrame does not.
               frame.RYLXs = _RYLXs;
               return frame;
        }
        #endregion
         public List<int> RYLXs
         {
             get { return _RYLXs; }
             set { _RYLXs = value; }
         }
    }
}
