using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DWGC
{
    /// <summary>
    /// Picker of projects and their unit works (GEPSDWGCMultiSelectPopupFrame, 选择项目/单位工程): offers the unit works
    /// not yet in ModifyViewEditor that are open at the host's period date (the host's method named by the setting
    /// GetTJRQ); the checked unit works are the picked records. Its grid reads Data.GSF.
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSDWGCMultiSelectEditor", DisplayName = "单位工程多选编辑器")]
    public class GEPSDWGCMultiSelectEditor : GEPSModuleGridMultiCheckBoxEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            string LExistIDs = "-1";
            for (int i = 0; i < ModifyViewEditor.RecordCount; i++)
                if (!ModifyViewEditor.GetRecords(i).GetIsNull("DWGCID"))
                    LExistIDs += "," + ModifyViewEditor.GetRecords(i).GetAsString("DWGCID");
            GEPSDWGCMultiSelectPopupFrame LFrame = new GEPSDWGCMultiSelectPopupFrame(this, Module.ModuleContext, CheckFieldName,
                AutoCheckDetail, LExistIDs, (DateTime)HostMethodValue("GetTJRQ"));
            LFrame.Editor = this;
            LFrame.CheckFieldName = CheckFieldName;
            LFrame.AutoCheckDetail = AutoCheckDetail;
            LFrame.ggData.PersistentValue = "Data.GSF";
            return LFrame;
        }
    }
}
