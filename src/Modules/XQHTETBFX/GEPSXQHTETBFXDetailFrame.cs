/*
 * Shows a year-over-year pivot of query results next to a web page that gets the same rows. OnInit
 * ties the JGID, NF and JD parameters to the filter frame and opens the page. OnLoadData activates
 * the dataset and binds the pivot, and OnRebuild refreshes it. Both then call UpdateDisplay, which
 * retitles the year columns and passes the year and the rows as JSON to the page's __LoadStoreData
 * script.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Braletor.GEPS.Business.Modules.XQHTETBFX
{
    /// <summary>
    /// 新增合同额同比分析－明细区域框架实现类。
    /// </summary>	
    [ComVisible(true)]
    public partial class GEPSXQHTETBFXDetailFrame : GEPSQueryDetailFrame // GEPSQueryDetailFrame是明细区域框架的基类
    {
        public GEPSXQHTETBFXDetailFrame()
        {
            InitializeComponent();
            // The page's script can then call public members such as GetCurYear and LoadStoreData,
            // which the class's ComVisible attribute allows.
            this.wbDetail.ObjectForScripting = this;
        }

        // 初始化
        // 用来初始化模块专有引用
        protected override void OnInit()
        {
            base.OnInit();
            GEPSDBUtils.AddFilterParameter(this.smData, "JGID", "@BasicFilterFrame.dsFilter.JGID", GEPDataType.Integer, true); //把主表的参数给明细表
            GEPSDBUtils.AddFilterParameter(smData, "NF", "@BasicFilterFrame.dsFilter.NF", GEPDataType.Integer, true);
            GEPSDBUtils.AddFilterParameter(smData, "JD", "@BasicFilterFrame.dsFilter.JD", GEPDataType.Integer, true);
            
            // 设置 URL 地址          
            wbDetail.Navigate(GEPSWebModuleFrame.CreateWebModuleUrl(ModuleFrame.ModuleCode, this.ModuleContext, null));
        }

        // 装载数据
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The dataset is opened before DataMember is set, so the pivot finds the QueryResult
            // table that DataMember names.
            this.dsTBFX.Active();
            this.pgDetail.DataMember = this.tblTBFX.TableName;
            UpdateDisplay();
        }

        protected override void OnRebuild()
        {
            base.OnRebuild();
            this.pgDetail.RefreshData();
            UpdateDisplay();
        }
        
        private void UpdateDisplay()
        {
            // With NF set to 2023, the captions become 2022年 and 2023年.
            int curyear = GetCurYear();
            this.cpGridLastYear.Caption = (curyear - 1).ToString() + "年";
            this.cpGridCurrentYear.Caption = curyear.ToString() + "年";
            try
            {
                // Document is null until the page has loaded, and any script error is swallowed so
                // that the pivot still updates.
                if (this.wbDetail.Document != null)
                {
                    this.wbDetail.Document.InvokeScript("__LoadStoreData", new object[] {curyear,LoadStoreData()});
                }
            }
            catch
            { }
        }

        public int GetCurYear()
        {
            int curyear = GEPSClientUtils.EvalExpr(this.MasterFrame, "=@BasicFilterFrame.dsFilter.NF", GEPDataType.Integer).AsInteger; 
            // A year of 0 is treated as unset and replaced by the current calendar year.
            if (curyear == 0) curyear = DateTime.Today.Year;
            return curyear;
        }

        public string LoadStoreData()
        {
            List<object> lstObj = new List<object>();
            // Each record becomes a map from field name to value, giving a JSON array of objects,
            // or [] for an empty table.
            for (int i = 0; i < tblTBFX.TableIntf.RecordCount; i++)
            {
                IGSPRecord record = tblTBFX.TableIntf.GetRecords(i);
                Dictionary<string,object> dicObj = new Dictionary<string,object>();
                for (int j = 0; j < record.FieldCount; j++)
                {
                    dicObj.Add(record[j].FieldName, record[j].Value);
                }
                lstObj.Add(dicObj);
            }
            string str = JsonConvert.SerializeObject(lstObj);
            return str;
        }
    }
}
