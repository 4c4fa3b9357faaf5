using System.Collections.Generic;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DW
{
    /// <summary>
    /// Select popup of the unit (DW) editors: offers the table of SelectTypes (units, organisations or projects) from
    /// smModule (loaded with the settings as parameters), and keeps a one-record state (dsSubModule: fields added in
    /// BuildSubModuleState) that the list's parameters and check boxes read.
    /// </summary>
    public class GEPSDWSelectPopupFrame : GEPSSelectPopupFrame, IGEPSDWSelectSettings
    {
        public GEPSDataSource dsSubModule;
        private GSPTableSchema FStateSchema;
        private readonly List<KeyValuePair<string, string>> FStateDefaults = new List<KeyValuePair<string, string>>();

        public GEPSDWSelectPopupFrame()
        {
            dsSubModule = new GEPSDataSource(components) { Name = "dsSubModule", Owner = this };
        }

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
        /// <summary>Expression an organisation must pass to be picked.</summary>
        public string ZZJGCanSelectExpr { get; set; }
        public bool selectTypeChecked { get; set; }

        /// <summary>Adds a field (with its default) to the state record.</summary>
        protected void AddSubModuleStateField(string AName, string ADefault, TGSPDataType ADataType)
        {
            FStateSchema.AddField(AName, ADataType);
            FStateDefaults.Add(new KeyValuePair<string, string>(AName, ADefault));
        }

        /// <summary>Adds the state fields (none by default).</summary>
        protected virtual void BuildSubModuleState()
        {
        }

        /// <summary>Builds the state record, creates the select detail frame and adds the settings as parameters.</summary>
        protected override void OnInit()
        {
            base.OnInit();
            FStateSchema = new GSPTableSchema("SubModuleState");
            FStateSchema.AddField("ID", TGSPDataType.dtInteger);
            BuildSubModuleState();
            GSPMemModel LModel = new GSPMemModel();
            IGSPTable LState = LModel.AddTable(FStateSchema, "", true);
            IGSPRecord LRecord = LState.NewRecord();
            LRecord.ID = 1;
            foreach (KeyValuePair<string, string> LDefault in FStateDefaults)
                LRecord.SetAsString(LDefault.Key, LDefault.Value);
            LState.Append(LRecord);
            dsSubModule.ViewProviders.Add(new GSPViewProviderItem { View = LState.CreateView("") });
            System.GC.KeepAlive(PopupSelectDetailFrame);
            GEPSDWSelect.AddParameters(smModule, this);
        }

        /// <summary>Shows table ATableName (grid settings AFileName; pickable records: ACanSelectExpr) in the detail frame.</summary>
        protected virtual void ChangeDetailFrameSetting(string ATableName, string AFileName, string ACanSelectExpr)
        {
            PopupSelectDetailFrame.SetTableName(ATableName);
            PopupSelectDetailFrame.CanSelectExpr = ACanSelectExpr;
            if (PopupSelectDetailFrame.Actived)
                PopupSelectDetailFrame.Active();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            string LTable = GEPSDWSelect.TableOf(SelectTypes);
            if (!string.Equals(PopupSelectDetailFrame.DataTable.TableName, LTable, System.StringComparison.OrdinalIgnoreCase))
                ChangeDetailFrameSetting(LTable, "", SelectTypes == GEPSDWSelectType.ZZJG ? ZZJGCanSelectExpr : "");
        }
    }

    /// <summary>Unit select popup for several records.</summary>
    public class GEPSDWMultiSelectPopupFrame : GEPSDWSelectPopupFrame
    {
    }

    /// <summary>Unit select popup for one record.</summary>
    public class GEPSDWSingleSelectPopupFrame : GEPSDWSelectPopupFrame
    {
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSSingleSelectDetailFrame();
        }
    }
}
