/*
 * Shows a check-box grid of records that are loaded through a sub-module. The grid is filtered by
 * the LBMC text and by any extra "name=value" parameters. OnLoadConfig reads the table, field and
 * flag names, the sub-module ID and the parameters. OnInitialize then passes the sub-module ID and
 * table name to the module and adds the filters. After the data loads, and only when CanDefault is
 * on, rows whose field value matches one of the EditorFieldValue entries get their flag field set
 * to true.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.HTFL
{
    /// <summary>
    /// 合同分类
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSHTFLMultiCheckBoxPopupFrame", DisplayName = "合同分类多选弹出窗体")]
    public class GEPSHTFLMultiCheckBoxPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
    {
        private string _lbmc;
        private string _editorFieldValue = string.Empty; //已选中的合同分类   
        private IGSPRecordList _currentSXs;
        //默认选中
        private bool _canDefault;
        /// <summary>
        /// 是否可勾选，默认为true
        /// </summary>
        public bool CanEdit { get; set; }
        /// <summary>
        /// 已选择的条目值
        /// </summary>
        public string EditorFieldValue
        {
            get { return _editorFieldValue; }
            set { _editorFieldValue = value; }
        }

        /// <summary>
        /// 是否默认
        /// </summary>
        public bool CanDefault
        {
            get { return _canDefault; }
            set { _canDefault = value; }
        }

        /// <summary>
        /// 是否存在主项
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IGSPRecordList CurrentSXs
        {
            get { return _currentSXs; }
            set { _currentSXs = value; }
        }
        /// <summary>
        /// 类别内容
        /// </summary>
        public string LBMC
        {
            get { return _lbmc; }
            set
            {
                _lbmc = value;
                // The caption follows LBMC; for example, LBMC "X" gives "选择X".
                Caption = string.Format("选择{0}", _lbmc);
            }
        }

        public GEPSHTFLMultiCheckBoxPopupFrame()
        {
            CanEdit = true;
            fieldSet = new List<string>();
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            smModule.PersistentValue = SubModelID;
            tblData.TableName = TableName;
            AddExtendFilterParameters();
        }
        /// <summary>
        /// 扩展参数
        /// </summary>
        protected virtual void AddExtendFilterParameters()
        {
            // LBMC is quoted and bracketed before it is added as the LBMCs string filter
            // parameter.
            GEPSDBUtils.AddFilterParameter(this.smModule, "LBMCs", GrandStrUtils.QuoteSquareBracket(GrandStrUtils.QuotedStr(_lbmc)), GEPDataType.ftString);
            //扩展子通用模块参数
            if (SubModelParams != null && SubModelParams.Count > 0)
            {
                foreach (string param in SubModelParams)
                {
                    string[] paramItem = param.Split(new[] { '=' });
                    // An entry that does not split into exactly two parts is skipped silently. For
                    // example, "A=1" adds parameter A with value 1, while "A" or "A=1=2" adds
                    // nothing.
                    if (paramItem.Length == 2)
                    {
                        string paramId = paramItem[0];
                        string paramValue = paramItem[1];
                        GEPSDBUtils.AddFilterParameter(this.smModule, paramId, paramValue);
                    }
                }
            }
        }

        protected override bool CheckAllVisible()
        {
            return CanEdit;
        }
        
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (CanDefault)
            {
                CheckDefaultInfo(TableName, FieldName,FieldFlag);
            }
        }
        private void CheckDefaultInfo(string tableName, string fieldName = "MC", string fieldFlag = "Checked")
        {
            if (string.IsNullOrEmpty(tableName))
                tableName = "ZY_HTFL";
            if (string.IsNullOrEmpty(fieldName))
                fieldName = "MC";
            if (string.IsNullOrEmpty(fieldFlag))
                fieldFlag = "Checked";
            // The lookup uses the frame's own TableName, whatever value the parameter held.
            tableName = this.TableName;
            IGSPRecordList recLst = smModule.TableByName(tableName, "").CreateRecordList();
            List<string> fieldValues = GetFieldValue();
            // Each record is compared with every parsed value. A match sets the flag field to
            // true, and no row is ever unchecked here.
            for (int i = 0; i < recLst.Count; i++)
            {
                string mc = recLst[i].GetAsString(fieldName);
                foreach (string str in fieldValues)
                {
                    if (GrandStrUtils.SameText(str, mc))
                    {
                        recLst[i].SetAsBoolean(fieldFlag, true);
                    }
                }
            }
        }
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            CanEdit = GetConfigBoolVal("CanEdit", CanEdit);
            // Unlike CanEdit, CanDefault and the names below fall back to fixed defaults rather
            // than to their current values.
            CanDefault = GetConfigBoolVal("CanDefault", false);
            TableName = GetConfigStrVal("TableName", "ZY_HTFL");
            FieldName = GetConfigStrVal("FieldName", "MC");
            FieldFlag = GetConfigStrVal("FieldFlag", "CHECKED");
            // An exception while reading SubModelID is swallowed, which leaves the previous value
            // in place.
            try
            {
                SubModelID = GetConfigStrVal("SubModelID");
            }
            catch { }
            ConfigPath = GetConfigStrVal("ConfigPath", ModuleCode);
            //参数
            string para = GetConfigStrVal("Params", string.Empty);
            if (!string.IsNullOrEmpty(para))
            {
                SubModelParams = new List<string>();
                // Params is split on ';', and AddExtendFilterParameters later splits each piece on
                // '='. For example, "A=1;B=2" yields two parameters.
                foreach (string paramValue in para.Split(';'))
                {
                    SubModelParams.Add(paramValue);
                }
            }
        }

        /// <summary>
        /// 是否需要做保存提示
        /// </summary>
        /// <returns></returns>
        public bool DataChanged()
        {
            // Reports whether the command log holds unsaved changes.
            return clModule.CommandLog.IsDirty;
        }
        public string TableName { get; set; }
        public string FieldName { get; set; }
        public string FieldFlag { get; set; }
        public string SubModelID { get; set; }
        public string DataPersistValue { get; set; }
        public IList<string> SubModelParams { get; set; }
        /// <summary>
        /// Created once in the constructor; GetFieldValue appends to it on every call, so repeated
        /// calls accumulate entries.
        /// </summary>
        private List<string> fieldSet;

        private List<string> GetFieldValue()
        {
            // Splits the value on commas, then strips single quotes and square brackets from each
            // piece. For example, "'A',[B]" yields A and B.
            var tmpSets = GrandStrUtils.TrimSpaceAllToArray(EditorFieldValue.Split(','));
            foreach (string str in tmpSets)
            {
                string item = str.Replace("'", "").Replace("[", "").Replace("]", "");
                fieldSet.Add(item);
            }
            return fieldSet;
        }
    }
}
