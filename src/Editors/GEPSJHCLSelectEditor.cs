/*
 * Holds two types: an editor that adds a plan id and a document type to the material selection
 * editor, and a popup frame that lists plans in its kind tab and plan materials in a multi-select
 * detail frame. A category filter frame sits in the query tab. Material code, category type,
 * category id, plan id, document type and contract id come from config in OnLoadConfig or from the
 * full constructor. OnInit writes them into the basic filter record and the module parameters, and
 * adds the contract and category ids from the current bill when the module is a bill module.
 * OnMergeRemoteData sends the same values as remote parameters, opens the remote data and refills
 * the kind table from the table named by JHTableName.
 */
using System;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.C1Extension;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Editors;
using System.Windows.Forms;
using Braletor.GEPS.Business.Filters;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.Common;

namespace Braletor.GEPS.Business.Editors
{
	#region 参考下级计划编辑器
	/// <summary>
	/// Extends the material selection editor with a plan id and a document type, reset to -1 and an
	/// empty string on initialize.
	/// </summary>
	[GEPSTypeRegister(GEPSType.Instance, Key = "TGEPSJHCLSelectEditor", DisplayName = "参考下级计划编辑器")]
	public class GEPSJHCLSelectEditor : GEPSCLSelectEditor
	{
		public int JHID { get; set; }
		public string DJLX { get; set; }

		protected override void OnInitialize()
		{
			base.OnInitialize();

			this.DJLX = "";
			this.JHID = -1;
		}
	}
	#endregion
    #region 材料选择界面
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSJHCLSelectPopupFrame", DisplayName = "参考下级计划弹出窗体")]
    public partial class GEPSJHCLSelectPopupFrame : GEPSSelectWithKindPopupFrame
    {
        /// <summary>
        /// Panel in the query tab that hosts the category filter frame, filling it.
        /// </summary>
        protected System.Windows.Forms.Panel pnlCLLB;
        protected GEPSCLLBFilterDetailFrame CLLBFilterDetailFrame;

        private string _clbm;
        private int _jhid;
        private string _djlx;

        public GEPSJHCLSelectPopupFrame()
        {
            InitializeComponent();
            InitDetailFrame();

            this.pcQuery.SelectedTabPage = this.tsKind;
        }

        /// <summary>
        /// The owner and editor arguments are not stored here. The category type is pushed into the
        /// filter frame at once, and again in OnInitialize.
        /// </summary>
        public GEPSJHCLSelectPopupFrame(IGSPComponent owner, GEPSEditor editor, string ACLBM, int ACLLBID, int ACLLBLX, int AJHID, string ADJLX)
        {
            InitializeComponent();
            InitDetailFrame();

            _clbm = ACLBM;
            this._jhid = AJHID;
            CLLBLX = ACLLBLX;
            CLLBID = ACLLBID;
            CLLBFilterDetailFrame.CLLBLX = this._cllblx;
            this._djlx = ADJLX;
        }
        #region 初始化内部控件
        /// <summary>
        /// 初始化材料类别过滤窗体
        /// </summary>
        private void InitDetailFrame()
        {
            //定义控件
            this.CLLBFilterDetailFrame = new Braletor.GEPS.Business.Filters.GEPSCLLBFilterDetailFrame();
            //定义控件属性
            CLLBFilterDetailFrame.Name = "CLLBFilterDetailFrame";
            CLLBFilterDetailFrame.Owner = this;
            //添加到窗体
            this.pnlCLLB.Controls.Add(this.CLLBFilterDetailFrame);
            //定义控件位置
            this.CLLBFilterDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
        }
        #endregion

        #region 备注标签
        /// <summary>
        /// Contract id, -1 unless config sets it, sent as the CGHTID parameter to both the module
        /// and the remote data.
        /// </summary>
        private int _cghtid;

        private string _captions;

        /// <summary>
        /// 备注标签
        /// </summary>
        public string captions
        {
            get { return _captions; }
            set { _captions = value; }
        }

        private string _jhTableName;

        /// <summary>
        /// 表名//计划表名
        /// </summary>
        public string JHTableName
        {
            get { return this._jhTableName; }
            set { this._jhTableName = value; }
        }

        //材料类别value
        private int _cllbid ;
        protected int CLLBID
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

        //具体哪种材料
        private int _cllblx;
        protected int CLLBLX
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
        #endregion

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        protected override string KindFilter
        {
            // The default filter ties detail rows to the selected plan row through CLJHID; config
            // key KindFilter can replace it.
            get { return base.GetConfigStrVal("KindFilter", "CLJHID = @dsKind.CLJHID"); }
        }

        protected override void OnInit()
        {
            base.OnInit();
            BasicFilterRecord.SetAsString("CLBM", this._clbm);
            // The document type is wrapped by QuotedStr before being added as a string parameter,
            // the same way AddRemoteFilterParameter sends it.
            GEPSDBUtils.AddFilterParameter(this.smModule, "DJLX", GrandStrUtils.QuotedStr(this._djlx), GEPDataType.String, true);

            // A category type of 0 means no category type filter. The value is also skipped when
            // the filter record has no CLLBLX field.
            if (this._cllblx != 0)
            {
                if (BasicFilterRecord.FindField("CLLBLX") != null)
                {
                    BasicFilterRecord.SetAsInteger("CLLBLX", this._cllblx);
                }
            }
            if (this.Module is IGEPSBillModule)
            {
                IGSPField htID = (this.Module as IGEPSBillModule).CurrentBill.DataRecord.FindField("CGHTID");
                if (htID != null)
                {
                    // Every module parameter whose code is HTID, compared case-insensitively,
                    // receives the bill's contract id as a string.
                    foreach (GSPDBParam i in base.smModule.Parameters)
                    {
                        if (string.Equals(i.Code, "HTID", StringComparison.CurrentCultureIgnoreCase))
                        {
                            i.Value = htID.AsString;
                        }
                    }
                }

                if (htID != null)
                {
                    // The HTID filter value is set only when the upper-cased module code does not
                    // contain "HT"; for a module code such as "HTBG" it is skipped.
                    if (!this.Editor.Module.ModuleCode.ToUpper().Contains("HT"))
                    {
                        object htIDValue = htID.AsVariant;
                        BasicFilterRecord.SetValue("HTID", htIDValue);
                    }
                }

                // The bill's category id replaces whatever CLLBID the filter record held.
                IGSPField cllbID = (this.Module as IGEPSBillModule).CurrentBill.DataRecord.FindField("CLLBID");
                if (cllbID != null)
                {
                    object value = cllbID.AsVariant;
                    BasicFilterRecord.SetValue("CLLBID", value);
                }
            }

            // An unset plan id marks the CLJHID filter field as null instead of storing -1.
            if (GEPSClientUtils.IsFKValueNull(this._jhid))
            {
                BasicFilterRecord.SetIsNull("CLJHID", true);
            }
            else
            {
                BasicFilterRecord.SetAsInteger("CLJHID", this._jhid);
            }
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "CGHTID", _cghtid, true);
        }

        /// <summary>
        /// Binds the CLLBLX and CLLBID module parameters to the filter record fields. It also
        /// passes the category type to the filter frame, the detail table name set in OnLoadConfig
        /// to the detail frame, and the configured caption to the label.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            //确认数据过滤器正常
            GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBLX", "@FilterFrame.dsFilter.CLLBLX",
                GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(this.smModule, "CLLBID", "@FilterFrame.dsFilter.CLLBID",
                GEPDataType.Integer, true);

            //获取材料类别
            CLLBFilterDetailFrame.CLLBLX = this._cllblx;

            this.PopupSelectDetailFrame.SetTableName(this._detailTableName);

            //赋值，显示标签文本
            this.labcaptions.Text = this._captions;
        }

        /// <summary>
        /// 设置当前选择的详细窗体
        /// </summary>
        /// <returns></returns>
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            // A multi-select detail frame lets several materials be picked in one pass.
            return new GEPSMultiSelectDetailFrame();
        }

        //详情表名
        private string _detailTableName;
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();

            // The detail table name is fixed, while the plan table name comes from config with
            // CLJH as its default.
            this._detailTableName = "XZJHCL";
            this._jhTableName = base.GetConfigStrVal("JHTableName", "CLJH");
            this._captions = base.GetConfigStrVal("captions", "");
            this._clbm = base.GetConfigStrVal("CLBM", "");
            this._cllblx = base.GetConfigIntVal("CLLBLX", GEPSModelTypes.CL_CLLBZD_LX_XHCL + GEPSModelTypes.CL_CLLBZD_LX_ZZCL + GEPSModelTypes.CL_CLLBZD_LX_DZYHP + GEPSModelTypes.CL_CLLBZD_LX_JXPJ);
            this._cllbid = base.GetConfigIntVal("CLLBID", -1);
            this._jhid = base.GetConfigIntVal("JHID", -1);
            this._djlx = base.GetConfigStrVal("DJLX", "");
            this._cghtid = base.GetConfigIntVal("CGHTID", -1);
        }
 

        /// <summary>
        /// 添加材料id、材料类别、计划节点ID和单据类型 过滤参数
        /// </summary>
        protected virtual void AddRemoteFilterParameter()
        {
            // An unset plan id is sent as an empty CLJHID value rather than as -1.
            if (GEPSClientUtils.IsFKValueNull(this._jhid))
            {
                GEPSDBUtils.AddFilterParameter(this.smRemoteData, "CLJHID", "", GEPDataType.Integer, true);
            }
            else
            {
                GEPSDBUtils.AddFilterParameter(this.smRemoteData, "CLJHID", this._jhid.ToString(), GEPDataType.Integer, true);
            }

            // Category type 0 and category id -1 are left out; a category id of 12 is sent as
            // "12".
            if (this._cllblx != 0)
            {
                GEPSDBUtils.AddFilterParameter(this.smRemoteData, "CLLBLX", this._cllblx.ToString(), GEPDataType.Integer, true);
            }

            if ( this._cllbid != -1 )
            {
                GEPSDBUtils.AddFilterParameter(this.smRemoteData, "CLLBID", this._cllbid.ToString(), GEPDataType.Integer, true);
            }
            GEPSDBUtils.AddFilterParameter(this.smRemoteData, "DJLX", GrandStrUtils.QuotedStr(this._djlx), GEPDataType.String, true);
            GEPSDBUtils.AddIntegerFilterParameter(this.smRemoteData, "CGHTID", _cghtid, true);
        }

        /// <summary>
        /// The parameters must be added before smRemoteData is activated. The kind table is
        /// activated and cleared before appending, so plan rows do not pile up across repeated
        /// merges.
        /// </summary>
        protected override void OnMergeRemoteData()
        {
            base.OnMergeRemoteData();

            AddRemoteFilterParameter();

            this.smRemoteData.Active();

            this.tblKind.Active();
            this.tblKind.Clear();
            this.tblKind.TableIntf.AppendFrom(this.smRemoteData.TableByName(this.JHTableName));
        }
    }
    #endregion
}
