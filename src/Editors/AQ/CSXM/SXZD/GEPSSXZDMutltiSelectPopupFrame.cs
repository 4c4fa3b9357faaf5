/*
 * Provides a registered popup frame for picking several property dictionary entries at once,
 * limited to the categories listed in LBMCs. CreateSelectDetailFrame supplies a multi-select
 * detail frame bound to table ZY_SXZD. After the base setup, OnInitialize can replace the caption
 * with RefCaption. It then registers two filter parameters on smModule: MC, bound to the filter
 * frame's MC field, and SXLBMCs, built from LBMCs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.Common;


namespace Braletor.GEPS.Business.Editors.AQ.CSXM.SXZD
{
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSSXZDMutltiSelectPopupFrame", DisplayName = "选择属性字典弹出多选")]
    public class GEPSSXZDMutltiSelectPopupFrame : GEPSSelectPopupFrame
    {
        /// <summary>
        /// Semicolon-separated category list; it must be set before OnInitialize runs, because
        /// GetLBMCs calls Split on it and a null value throws there.
        /// </summary>
        private string _lbmcs;
        private string _refCaption;
        private IContainer components;
        public GEPSSXZDMutltiSelectPopupFrame()
        {
            InitializeComponent();
        }

        public string LBMCs
        {
            get { return _lbmcs; }
            set { _lbmcs = value; }
        }

        public string RefCaption
        {
            get { return _refCaption; }
            set { _refCaption = value; }
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            GEPSMultiSelectDetailFrame result = new GEPSMultiSelectDetailFrame();
            result.tblData.TableName = "ZY_SXZD";
            return result;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // A null or empty RefCaption keeps whatever caption the base initialization set.
            this.Caption = (!string.IsNullOrEmpty(_refCaption) ? _refCaption : this.Caption);
            GEPSDBUtils.AddFilterParameter(smModule, "MC", "@FilterFrame.dsFilter.MC", GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(smModule, "SXLBMCs", GetLBMCs(), GEPDataType.SquareString, true);
        }

        private string GetLBMCs()
        {
            // For example "A; B" splits into "A" and " B", which go through TrimSpaceAllToArray
            // and are then wrapped in square brackets to form the SquareString parameter value.
            string[] strs = GrandStrUtils.TrimSpaceAllToArray(LBMCs.Split(new char[] { ';' }), true);
            return GrandStrUtils.QuoteSquareBracket(strs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
