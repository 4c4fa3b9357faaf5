/*
 * Multi-check popup listing material categories from CL_CLLBZD. OnInit adds a CLLBID query
 * parameter when the id is positive. OnInitialize filters rows by category type before base
 * initialization runs. After each data load the grid expands its nodes.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.PopupFrame, Key = "TGEPSCLLBPopupFrame", DisplayName=" 多选材料类别弹出窗体")]
    public class GEPSCLLBPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private int _cllbid;

        private int _cllblx;

        public int CLLBLX
        {
            get
            {
                return this._cllblx;
            }
            set
            {
                this._cllblx = value;
            }
        }

        public int CLLBID
        {
            get
            {
                return this._cllbid;
            }
            set
            {
                this._cllbid = value;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Zero, -1 or other non-positive ids add no parameter, so the query is not narrowed by
            // category.
            if (this._cllbid > 0)
            {
                GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBID", this._cllbid.ToString(), GEPDataType.Integer, true);
            }
        }

        protected override void OnInitialize()
        {
            // Treats CLLBLX as a bit mask. With -1 every row shows. With 8 the filter becomes "(8
            // = -1) or ((LX and 8) > 0)", which keeps LX 9 (8 and 9 is 8) and drops LX 2 (8 and 2
            // is 0).
            this.dsData.ViewProviders[0].Filter = string.Format("({0} = -1) or ((LX and {0}) > 0)", this._cllblx);
            base.OnInitialize();
            // Module code and table name are set after base.OnInitialize, so they replace any
            // values it assigned.
            base.ModuleCode = "EDITOR.CLLB.CHECK";
            this.tblData.TableName = "CL_CLLBZD";
            base.Caption = "选择材料类别";
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.ggData.ExpandAll(1);
        }
    }
}
