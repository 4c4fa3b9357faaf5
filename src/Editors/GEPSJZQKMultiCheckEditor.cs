/*
 * Multi-select check-box editor that can open with rows already ticked from a list of names held
 * in InitValue. InitData chooses between the base initialisation and ticking the rows whose MC is
 * in that list. BuildInitValue turns the list into the quoted form that the filter expression
 * needs.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;

using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSJZQKMultiCheckEditor", "多选信息跟踪可初始化选中带Check框的Editor", GEPSType.GEPSEditor)]
    public class GEPSJZQKMultiCheckEditor : GEPSModuleGridMultiCheckBoxEditor
    {
        public string InitValue { get; set; }
        protected override void InitData()
        {
            // With no modify view, neither the base initialisation nor the preset ticking runs.
            if (ModifyViewEditor == null)
                return;
             // The preset names are applied only when the modify view holds a JZQKMC record of
             // "-1"; otherwise the base initialisation runs instead.
             IGSPRecord src = ModifyViewEditor.Locate("JZQKMC", "-1");
             if (src == null)//"-1"信息跟踪内容修改编辑器返回值null or ""
             {
                 base.InitData();
                 return;
             }

            string initValue = BuildInitValue(InitValue);
            if (string.IsNullOrEmpty(initValue))
                return;
            // Each matching row gets its check field set to true, so it shows as ticked.
            IGSPRecordList records = SelectTable.CreateRecordList(string.Format("MC in [{0}]", initValue), null);
            for (int i = 0; i < records.Count; i++)
            {
                records[i].SetAsBoolean(CheckFieldName, true);
            }
        }

        private string BuildInitValue(string initValue)
        { 
            if(string.IsNullOrEmpty(initValue))
                return string.Empty;
        // Outer single quotes are stripped and each comma-separated item is quoted again, so
        // "'a,b'" becomes "'a','b'".
        string ss  = initValue.Trim('\'');
            string[] items = ss.Split(new char[] { ',' });
            StringBuilder sb = new StringBuilder();
            foreach (string item in items)
            {
                sb.Append("'");
                sb.Append(item);
                sb.Append("',");
            }
            return sb.ToString().TrimEnd(',');
        }
    }
}
