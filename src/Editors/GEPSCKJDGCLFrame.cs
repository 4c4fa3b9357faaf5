/*
 * A single-select popup over table JDGCL under module code EDITOR.CLJDJH.JDGCL. RWID, passed in by
 * the editor, becomes a fixed integer filter parameter. CLBM, CLMC and GGXH are given as
 * "@FilterFrame.dsFilter." paths that point at fields of the filter frame instead of literal
 * values.
 */
using System;
using System.ComponentModel;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 查看节点工程量弹出窗体
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSCKJDGCLFrame", DisplayName = "查看节点工程量弹出窗体")]
    public class GEPSCKJDGCLFrame : GEPSSelectPopupFrame
    {
        public int RWID
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GEPSSingleSelectDetailFrame SingleSelectDetailFrame
        {
            get
            {
                // Is null whenever PopupSelectDetailFrame is not a GEPSSingleSelectDetailFrame.
                return PopupSelectDetailFrame as GEPSSingleSelectDetailFrame;
            }
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSSingleSelectDetailFrame();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ModuleCode = "EDITOR.CLJDJH.JDGCL";
        }

        protected override void OnInit()
        {
            base.OnInit();
            // RWID is read here in OnInit, so it has to be assigned before initialisation; the
            // editor does this in CreateFrame.
            GEPSDBUtils.AddFilterParameter(smModule, "RWID", RWID.ToString(), GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(smModule, "CLBM", "@FilterFrame.dsFilter.CLBM", GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(smModule, "CLMC", "@FilterFrame.dsFilter.CLMC", GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(smModule, "GGXH", "@FilterFrame.dsFilter.GGXH", GEPDataType.String, true);
            PopupSelectDetailFrame.DataTable.TableName = "JDGCL";
        }
    }
}
