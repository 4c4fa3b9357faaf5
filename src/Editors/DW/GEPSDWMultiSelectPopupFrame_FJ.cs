/*
 * Extends the multi-select popup with an OnlyBJG flag. The flag is seeded from the editor, shown
 * through the detail frame's checkbox and passed to smModule as a filter parameter.
 * CreateSelectDetailFrame stores the detail frame that OnInit later binds to dsSubModule. After
 * each data load, a trigger is attached so that any update to OnlyBJG rebuilds the popup.
 */
using Braletor.GEPS.Business.Editors.DW;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors.DW
{
    public partial class GEPSDWMultiSelectPopupFrame_FJ : GEPSDWMultiSelectPopupFrame
    {
        private GEPSDWMultiSelectDetailFrame _detailFrame;
        TGSPAfterUpdateFieldHandler _afterUpdateOnlyBJGHandler;

        public GEPSDWMultiSelectPopupFrame_FJ()
        {
            InitializeComponent();
        }

        protected override void BuildSubModuleState()
        {
            base.BuildSubModuleState();
            // Stores the editor's OnlyBJG value as a string field. The cast throws if Editor is
            // not a GEPSDWMultiSelectPopupEditor_FJ.
            this.AddSubModuleStateField("OnlyBJG", ((GEPSDWMultiSelectPopupEditor_FJ)Editor).OnlyBJG.ToString(), TGSPDataType.dtString);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // CreateSelectDetailFrame must have run first, or _detailFrame is still null here.
            _detailFrame.SetOnlyBJGDataSource(dsSubModule);
            dsSubModule.Active();
            GEPSDBUtils.AddFilterParameter(smModule, "OnlyBJG", "@dsSubModule.OnlyBJG", GEPDataType.Logical, true);
            pcQuery.SelectedTabPage = tsQuery;
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            _detailFrame = new GEPSDWMultiSelectDetailFrame { SelectPopupFrame = this };
            return _detailFrame;
        }

        protected override void ChangeDetailFrameSetting(string ATableName, string AFileName, string ACanSelectExpr)
        {
            GEPSDWMultiSelectDetailFrame detailFrame = (GEPSDWMultiSelectDetailFrame)PopupSelectDetailFrame;
            detailFrame.ChangeFrameSetting(ATableName, AFileName, ACanSelectExpr);
            // Switches back to the tsQuery tab after each table change, as OnInit does on setup.
            pcQuery.SelectedTabPage = tsQuery;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The handler is built only once, so the same instance is passed to the installer on
            // every load.
            if (_afterUpdateOnlyBJGHandler == null)
            {
                _afterUpdateOnlyBJGHandler = new TGSPAfterUpdateFieldHandler(AfterUpdateOnlyBJG);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(dsSubModule.CurrentRecord.Table, "OnlyBJG", _afterUpdateOnlyBJGHandler, true, true);
        }

        private void AfterUpdateOnlyBJG(IGSPField aField, bool aIsExprUpdate)
        {
            // Any update to OnlyBJG, from an expression or otherwise, rebuilds the popup.
            Rebuild();
        }
    }
}
