using System.Collections.Generic;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DW
{
    /// <summary>Settings of the unit (DW) select editors and frames: what is offered and which of it.</summary>
    public interface IGEPSDWSelectSettings
    {
        GEPSDWSelectType SelectTypes { get; set; }
        string DWLBs { get; set; }
        List<int> PDZTs { get; set; }
        List<int> DWHTZTs { get; set; }
        GEPSDataScope DWScopes { get; set; }
        GEPSOrgSelectScope ZZJGScopes { get; set; }
        GEPSOrgSelectScope XMScopes { get; set; }
        List<int> ZZJGSelectTypes { get; set; }
        int RootOrgID { get; set; }
    }

    /// <summary>Unit select editor for several records (appended to ModifyViewEditor).</summary>
    public class GEPSDWMultiSelectPopupEditor : GEPSAppendRecordsEditor, IGEPSDWSelectSettings
    {
        public GEPSDWSelectType SelectTypes { get; set; }
        public string DWLBs { get; set; }
        public List<int> PDZTs { get; set; }
        public List<int> DWHTZTs { get; set; }
        public GEPSDataScope DWScopes { get; set; }
        public GEPSOrgSelectScope ZZJGScopes { get; set; }
        public GEPSOrgSelectScope XMScopes { get; set; }
        public List<int> ZZJGSelectTypes { get; set; }
        public int RootOrgID { get; set; }

        protected override GSPUserControl CreateFrame()
        {
            GEPSDWMultiSelectPopupFrame LFrame = new GEPSDWMultiSelectPopupFrame { Editor = this };
            GEPSDWSelect.CopySettings(this, LFrame);
            return LFrame;
        }

        /// <summary>Picks units (ASelectTypes) into AModifyView with AMappingFields; true when confirmed.</summary>
        public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPView AModifyView, string ACaption, string AMappingFields,
            GEPSDWSelectType ASelectTypes, List<int> APDZTs, List<int> ADWHTZTs, GEPSDataScope ADWScopes, GEPSOrgSelectScope AZZJGScopes,
            GEPSOrgSelectScope AXMScopes, int ARootOrgID)
        {
            using (GEPSDWMultiSelectPopupEditor LEditor = GEPSRegisterGroup.CreateInstance("TGEPSDWMultiSelectPopupEditor") as GEPSDWMultiSelectPopupEditor
                ?? new GEPSDWMultiSelectPopupEditor())
            {
                LEditor.Module = AModule;
                LEditor.EditorHost = AEditorHost;
                LEditor.EditorCode = "EDITOR.DW.MULTI";
                LEditor.ModifyViewEditor = AModifyView;
                LEditor.Caption = ACaption;
                LEditor.MappingFields.AsString = AMappingFields;
                LEditor.SelectTypes = ASelectTypes;
                LEditor.PDZTs = APDZTs;
                LEditor.DWHTZTs = ADWHTZTs;
                LEditor.DWScopes = ADWScopes;
                LEditor.ZZJGScopes = AZZJGScopes;
                LEditor.XMScopes = AXMScopes;
                LEditor.RootOrgID = ARootOrgID;
                return LEditor.Activate();
            }
        }
    }

    /// <summary>Unit select editor for one record (its mapped fields go into EditRecord).</summary>
    public class GEPSDWSingleSelectPopupEditor : GEPSModifyFieldEditor, IGEPSDWSelectSettings
    {
        public GEPSDWSelectType SelectTypes { get; set; }
        public string DWLBs { get; set; }
        public List<int> PDZTs { get; set; }
        public List<int> DWHTZTs { get; set; }
        public GEPSDataScope DWScopes { get; set; }
        public GEPSOrgSelectScope ZZJGScopes { get; set; }
        public GEPSOrgSelectScope XMScopes { get; set; }
        public List<int> ZZJGSelectTypes { get; set; }
        public int RootOrgID { get; set; }
        public int HZDWLBID { get; set; }
        /// <summary>Organisations a record must satisfy to be picked (expression).</summary>
        public string ZZJGCanSelectExpr { get; set; }
        public bool selectTypeChecked { get; set; }

        /// <summary>Unit kinds from their text ("1,2", ";" also separates): the list as the query takes it ("1,2").</summary>
        protected string TransDWLBs(string ADWLBs)
        {
            return string.Join(",", (ADWLBs ?? "").Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            DWLBs = GetConfigStrVal("DWLBs", DWLBs);
            ZZJGCanSelectExpr = GetConfigStrVal("ZZJGCanSelectExpr", ZZJGCanSelectExpr);
        }

        protected override GSPUserControl CreateFrame()
        {
            GEPSDWSingleSelectPopupFrame LFrame = new GEPSDWSingleSelectPopupFrame { Editor = this, HZDWLBID = HZDWLBID, ZZJGCanSelectExpr = ZZJGCanSelectExpr };
            GEPSDWSelect.CopySettings(this, LFrame);
            LFrame.DWLBs = TransDWLBs(DWLBs);
            return LFrame;
        }
    }

    /// <summary>What the unit select frames share.</summary>
    internal static class GEPSDWSelect
    {
        public static void CopySettings(IGEPSDWSelectSettings ASource, IGEPSDWSelectSettings ADest)
        {
            ADest.SelectTypes = ASource.SelectTypes;
            ADest.DWLBs = ASource.DWLBs;
            ADest.PDZTs = ASource.PDZTs;
            ADest.DWHTZTs = ASource.DWHTZTs;
            ADest.DWScopes = ASource.DWScopes;
            ADest.ZZJGScopes = ASource.ZZJGScopes;
            ADest.XMScopes = ASource.XMScopes;
            ADest.ZZJGSelectTypes = ASource.ZZJGSelectTypes;
            ADest.RootOrgID = ASource.RootOrgID;
        }

        /// <summary>Table that lists what ASelectType offers.</summary>
        public static string TableOf(GEPSDWSelectType ASelectType)
        {
            return ASelectType == GEPSDWSelectType.ZZJG ? "Org" : ASelectType == GEPSDWSelectType.DW ? "HZDW" : "XM";
        }

        /// <summary>The frame's model parameters: the settings as the query reads them.</summary>
        public static void AddParameters(GEPSSubModel AModel, IGEPSDWSelectSettings ASettings)
        {
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(AModel, "RootOrgID", ASettings.RootOrgID.ToString(), GEPDataType.Integer, true);
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(AModel, "DWLBs", ASettings.DWLBs ?? "", GEPDataType.String, true);
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(AModel, "DWScope", ((int)ASettings.DWScopes).ToString(), GEPDataType.Integer, true);
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(AModel, "ZZJGScope", ((int)ASettings.ZZJGScopes).ToString(), GEPDataType.Integer, true);
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(AModel, "XMScope", ((int)ASettings.XMScopes).ToString(), GEPDataType.Integer, true);
        }
    }
}
