/*
 * Picks contracts and appends them to a host view. Execute builds a throwaway editor, copies its
 * arguments into the editor's settings and runs Activate. The editor's frame is given the editor
 * itself as Settings. On init the frame sends RootOrgID and DJLXs to its model as filter
 * parameters. After loading, it filters the detail view by bill kind and by parent contract. The
 * inherited OnSaveData then copies the picked records into ModifyViewEditor using MappingFields.
 */
using System.Collections.Generic;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.HT
{
    /// <summary>Contract (HT) select editor for several records (appended to ModifyViewEditor).</summary>
    public class GEPSHTMultiSelectEditor : GEPSAppendRecordsEditor
    {
        /// <summary>Bill kinds of the offered contracts ("a,b"; empty: all).</summary>
        public string DJLXs { get; set; }
        /// <summary>Change contracts (with a parent contract) are offered too.</summary>
        public bool IncludeBG { get; set; }
        public GEPSOrgSelectScope ZZJGScopes { get; set; }
        public GEPSOrgSelectScope XMScopes { get; set; }
        public GEPSOrgSelectScope HTScopes { get; set; }
        public GEPSOrgSelectType ZZJGSelectType { get; set; }
        public int RootOrgID { get; set; }
        public bool SingleSelect { get; set; }

        /// <summary>
        /// Settings is the editor itself, so the frame reads these properties when it loads.
        /// </summary>
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSHTMultiSelectPopupFrame { Editor = this, Settings = this };
        }

        /// <summary>Picks contracts into AModifyView (an IGSPView) with AMappingFields; true when confirmed.</summary>
        public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, object AModifyView, string ADJLXs, string AMappingFields,
            bool AIncludeBG, GEPSOrgSelectScope AZZJGScopes, string ACaption, int ARootOrgID, bool ASingleSelect,
            GEPSOrgSelectScope AXMScopes, GEPSOrgSelectScope AHTScopes, GEPSOrgSelectType AZZJGSelectType)
        {
            // The using block disposes the editor after Activate has returned its result.
            using (GEPSHTMultiSelectEditor LEditor = new GEPSHTMultiSelectEditor())
            {
                LEditor.Module = AModule;
                LEditor.EditorHost = AEditorHost;
                LEditor.EditorCode = "EDITOR.HT.MULTI";
                // An argument that is not an IGSPView leaves ModifyViewEditor null.
                // GEPSAppendRecordsEditor.OnSaveData then takes its base.OnSaveData path instead
                // of copying the records.
                LEditor.ModifyViewEditor = AModifyView as IGSPView;
                LEditor.Caption = ACaption;
                LEditor.MappingFields.AsString = AMappingFields;
                LEditor.DJLXs = ADJLXs;
                LEditor.IncludeBG = AIncludeBG;
                LEditor.ZZJGScopes = AZZJGScopes;
                LEditor.RootOrgID = ARootOrgID;
                LEditor.SingleSelect = ASingleSelect;
                LEditor.XMScopes = AXMScopes;
                LEditor.HTScopes = AHTScopes;
                LEditor.ZZJGSelectType = AZZJGSelectType;
                return LEditor.Activate();
            }
        }
    }

    /// <summary>Contract select popup: the HT records of the wanted bill kinds (change contracts only with IncludeBG).</summary>
    public class GEPSHTMultiSelectPopupFrame : GEPSSelectPopupFrame
    {
        public GEPSHTMultiSelectEditor Settings { get; set; }

        protected override void OnInit()
        {
            base.OnInit();
            // RootOrgID goes to the model as its decimal text, for example 12 becomes "12".
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(smModule, "RootOrgID", Settings.RootOrgID.ToString(), GEPDataType.Integer, true);
            // A null DJLXs is sent as an empty string.
            Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(smModule, "DJLXs", Settings.DJLXs ?? "", GEPDataType.String, true);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The names are compared case-insensitively, so a table already named "ht" is not
            // reset.
            if (!string.Equals(PopupSelectDetailFrame.DataTable.TableName, "HT", System.StringComparison.OrdinalIgnoreCase))
                PopupSelectDetailFrame.SetTableName("HT");
            List<string> LParts = new List<string>();
            // Kinds may be separated by commas or semicolons, and empty entries are dropped. Each
            // kind is trimmed and its single quotes are doubled. For example, "01; 02" gives DJLX
            // = '01' and DJLX = '02'.
            foreach (string LDJLX in (Settings.DJLXs ?? "").Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                LParts.Add("DJLX = '" + LDJLX.Trim().Replace("'", "''") + "'");
            string LFilter = LParts.Count > 0 ? "(" + string.Join(" or ", LParts) + ")" : "";
            // For example, "01" without IncludeBG gives (DJLX = '01') and (HTPID = 0 or HTPID =
            // null).
            if (!Settings.IncludeBG)
                LFilter += (LFilter.Length > 0 ? " and " : "") + "(HTPID = 0 or HTPID = null)";
            // With no kinds and IncludeBG set, the filter is empty.
            PopupSelectDetailFrame.DataView.Filter = LFilter;
            // The view is re-activated only when it is already active, so that the new filter
            // takes effect.
            if (PopupSelectDetailFrame.Actived)
                PopupSelectDetailFrame.Active();
        }
    }
}
