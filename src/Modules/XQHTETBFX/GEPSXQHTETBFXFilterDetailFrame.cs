/*
 * Filter area that loads the module's filter model and seeds its BasicFilter row when the window
 * opens.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using System;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.XQHTETBFX
{
    /// <summary>
    /// 新增合同额同比分析－过滤区域框架实现类。
    /// </summary>	
    public partial class GEPSXQHTETBFXFilterDetailFrame : GEPSFilterRecordGridDetailFrame
    {
        public GEPSXQHTETBFXFilterDetailFrame()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The model is activated before its interface is handed to FilterModel.
            mdlFilter.Active();
            FilterModel.ModelIntf = mdlFilter.ModelIntf;

            // 默认打开窗口时选取当前年
            mdlFilter.TableByName("BasicFilter", "")[0].SetAsInteger("NF", DateTime.Now.Year);
            // The quarter is cleared to null while the year is set, so no quarter is preselected.
            mdlFilter.TableByName("BasicFilter", "")[0].SetIsNull("JD", true);
        }
    }
}
