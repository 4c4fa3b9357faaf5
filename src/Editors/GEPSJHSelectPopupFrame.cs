/*
 * A single-select popup over plan bills. OnInitialize sets the config paths and reads the detail
 * table name from the JHTableName config key. It then registers filter parameters: OrgID is a
 * fixed value from the module context, and the others are paths into the filter frame's dsFilter.
 * OnInit writes the detail table name into a MasterTable entry of the filter database's _Variables
 * table. Edit opens the bill behind the current row through BrowseBill, and it is enabled only
 * while a current row exists.
 */
using System;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.Common;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 计划选择弹出窗体；增加编辑功能，打开选中的任务单
    /// </summary>
    [GEPSTypeRegister("TGEPSJHSelectPopupFrame", GEPSType.Frame)]
    class GEPSJHSelectPopupFrame : GEPSSingleSelectPopupFrame
    {
        protected override void OnInit()
        {
            base.OnInit();
            // Finds the MasterTable row in the key/value table _Variables, or appends one if none
            // exists, so Value can be set on every OnInit.
            IGSPTable tbl = FilterFrame.FilterDB.TableByName("_Variables");
            IGSPRecord rec = tbl.Locate("Key", "MasterTable");
            if (rec == null)
            {
                rec = tbl.NewRecord();
                rec.SetAsString("key", "MasterTable");
                tbl.Append(rec);
            }
            rec.SetAsString("Value", SingSelectDetailFrame.tblData.TableName);
        }

        //重载初始化事件   添加过滤条件
        protected override void OnInitialize()
        {
            base.OnInitialize();
            //设置过滤窗体的模板代码
            FilterFrame.ConfigPath = "EDITOR.JH";
            SingSelectDetailFrame.ggData.ConfigPath = "Editor.JH";
            //选择记录集窗体
            SingSelectDetailFrame.tblData.TableName = GetConfigStrVal("JHTableName", SingSelectDetailFrame.tblData.TableName);
            //部门
            GEPSDBUtils.AddFilterParameter(
                smModule, "OrgID",
                this.Module.ModuleContext.OrgID.ToString(), GEPDataType.Integer, true);

            //单据编号
            GEPSDBUtils.AddFilterParameter(
                smModule, "DJBH",
                "@FilterFrame.dsFilter.DJBH", GEPDataType.String, true);

            //制单人
            GEPSDBUtils.AddFilterParameter(
                smModule, "BZR",
                "@FilterFrame.dsFilter.BZR", GEPDataType.String, true);

            //制单开始时间
            GEPSDBUtils.AddFilterParameter(
                smModule, "BZKSRQ",
                "@FilterFrame.dsFilter.BZKSRQ", GEPDataType.DateTime, true);

            //制单结束时间
            GEPSDBUtils.AddFilterParameter(
                smModule, "BZJSRQ",
                "@FilterFrame.dsFilter.BZJSRQ", GEPDataType.DateTime, true);

            //单据状态
            GEPSDBUtils.AddFilterParameter(
                smModule, "DisplaySHZT",
                "@FilterFrame.dsFilter.DisplaySHZT", GEPDataType.String, true);

            // AllSHZT collects the IDs of every checked SHZT row. YTJZT and WTJZT keep only
            // checked rows whose ID is 4 or 5 respectively. All three are passed as Binary.
            GEPSDBUtils.AddFilterParameter(
                smModule, "AllSHZT",
                "@FilterFrame.dsFilter.SHZT.ID[Checked]", GEPDataType.Binary, true);

            GEPSDBUtils.AddFilterParameter(
               smModule, "YTJZT",
               "@FilterFrame.dsFilter.SHZT.ID[Checked and (ID = 4)]", GEPDataType.Binary, true);

            GEPSDBUtils.AddFilterParameter(
               smModule, "WTJZT",
               "@FilterFrame.dsFilter.SHZT.ID[Checked and (ID = 5)]", GEPDataType.Binary, true);
        }

        protected override void OnEdit()
        {
            base.OnEdit();
            // EditEnabled is false without a current row. Here the bill type comes from the row's
            // ~DJID master record, and the bill ID is the row's DJID, passed as a one-element
            // array.
            IGSPRecord Ord = SingSelectDetailFrame.DataDatasource.CurrentRecord;
            string djlx = Ord.GetMasterRecord("~DJID").GetAsString("DJLX");
            GEPSModuleUtils.BrowseBill(djlx,new int[] { Ord.GetAsInteger("DJID") }, this.Module.ModuleContext);
        }

        protected override bool EditEnabled
        {
            get
            {
                return SingSelectDetailFrame.DataDatasource.CurrentRecord != null;
            }
        }

        /// <summary>
        /// Always returns false, whatever the state of the frame.
        /// </summary>
        protected override bool NeedReLoadData
        {
            get
            {
                return false;
            }
        }
    }
}
