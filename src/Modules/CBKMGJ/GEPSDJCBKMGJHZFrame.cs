/*
 * Shows a grid of records linked to cost accounts and passes account-link changes on at save time.
 * OnLoadConfig reads the link column names and table settings from configuration. OnBeforeLoadData
 * turns the filter values stored by SetFrameProperty, plus those settings, into module filter
 * parameters. DoBeforeSave walks the change log and collects old and new CBKMID values per changed
 * row, along with the configured columns' current values, into save arguments. GJXItems must be
 * filled by OnLoadConfig before a save, because only its names decide which columns are collected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CBKMGJ
{
    /// <summary>
    /// The attribute registers the frame under this key and caption as a template type.
    /// </summary>
    [GEPSTypeRegister("TGEPSDJCBKMGJHZFrame", "物资成本科目挂接汇总", GEPSType.gtProGEPTemplate)]
    public class GEPSDJCBKMGJHZFrame : GEPSModuleGridFrame, IGEPSSetFrameProperty
    {
        /// <summary>
        /// Holds the filter values set through SetFrameProperty; OnBeforeLoadData reads them on
        /// every load.
        /// </summary>
        public GEPSCommonProperty properties;
        /// <summary>
        /// One entry per configured column name; DoBeforeSave gives each entry a fresh Values array
        /// with one slot per changed record.
        /// </summary>
        private List<GEPSGJXItem> gJXItems;

        public List<GEPSGJXItem> GJXItems
        {
            get { return gJXItems; }
            set { gJXItems = value; }
        }
        private string masterName;

        public string MasterName
        {
            get { return masterName; }
            set { masterName = value; }
        }
        private string detailNames;

        public string DetailNames
        {
            get { return detailNames; }
            set { detailNames = value; }
        }
        private string masterFieldName;

        public string MasterFieldName
        {
            get { return masterFieldName; }
            set { masterFieldName = value; }
        }

        /// <summary>
        /// Both objects are created here so SetFrameProperty and OnLoadConfig can fill them without
        /// null checks.
        /// </summary>
        public GEPSDJCBKMGJHZFrame()
        {
            properties = new GEPSCommonProperty();
            gJXItems = new List<GEPSGJXItem>();
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // The two integer flags are always sent, whatever their value.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "RZBZ", this.properties.RZBZ, true);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "KMGJBZ", this.properties.KMGJBZ, true);
            // A missing start date still sends a datetime-typed parameter, carrying the text
            // NullDatetime in place of a date, so the query always gets FSKSRQ.
            if (this.properties.BZKSRQ != null)
                GEPSDBUtils.AddDateTimeFilterParameter(smModule, "FSKSRQ", this.properties.BZKSRQ.Value, true);
            else
                GEPSDBUtils.AddFilterParameter(smModule, "FSKSRQ", "NullDatetime", GEPDataType.kdtDateTime, true);

            if(this.properties.BZJSRQ != null)
                GEPSDBUtils.AddDateTimeFilterParameter(smModule, "FSJSRQ", this.properties.BZJSRQ.Value, true);
            else
                GEPSDBUtils.AddFilterParameter(smModule, "FSJSRQ", "NullDatetime", GEPDataType.kdtDateTime, true);

            // These three names are the ones OnLoadConfig read from configuration.
            GEPSDBUtils.AddStringFilterParameter(smModule, "MasterName", MasterName, false, true);
            GEPSDBUtils.AddStringFilterParameter(smModule, "DetailNames", DetailNames, false, true);
            GEPSDBUtils.AddStringFilterParameter(smModule, "MasterFieldName", MasterFieldName, false, true);
        }

        protected override void DoBeforeSave(GEPSArguments AArguments, ref Boolean ACanSave)
        {
            base.DoBeforeSave(AArguments, ref ACanSave);

            //对需要处理的数据，预先声明数组用于保存
            int iRowsChange = 0;
            // Both ID arrays and every column's Values are sized to all changed records, but only
            // the first iRowsChange slots are filled for them; trailing ID slots stay 0 when some
            // changed rows did not touch CBKMID.
            GEPSChangeLog _ChangeLog = GEPSChangeLogBuilder.BuildFromGSPCommandLog(((GSPDBCommandLog)clModule).CommandLog);
            // A null account is stored as -1, which keeps it apart from the 0 left in slots that
            // are never filled.
            int[] _CBKMNewIDs = new int[_ChangeLog.RecordChangeLogs.Length];
            int[] _CBKMOldIDs = new int[_ChangeLog.RecordChangeLogs.Length];
            for (int i = 0; i < GJXItems.Count; i++)
            {
                // Rebuilding each item keeps only its Name and drops Values from any earlier save.
                GJXItems[i] = new GEPSGJXItem
                {
                    Name = GJXItems[i].Name,
                    Values = new string[_ChangeLog.RecordChangeLogs.Length]
                };
            }

            IGSPRecord currRecord;
            GEPSFieldChangeLog _CBKMFieldLog;
            foreach (GEPSRecordChangeLog _RecordChangeLog in _ChangeLog.RecordChangeLogs)
            {
                // The record is looked up so the configured columns can be read at their current
                // values.
                currRecord = tblData.FindByID(_RecordChangeLog.RecordID);
                _CBKMFieldLog = _RecordChangeLog.Find("CBKMID");
                if (_CBKMFieldLog != null)
                {
                    #region 处理新换的科目
                    if (_CBKMFieldLog.OldValue.IsNull)      //之前没有挂接科目
                    {
                        _CBKMOldIDs[iRowsChange] = -1;
                    }
                    else
                    {
                        _CBKMOldIDs[iRowsChange] = (int)_CBKMFieldLog.OldValue.Value;
                    }
                    if (_CBKMFieldLog.NewValue.IsNull)      //挂接了空数据 即取消挂接科目
                    {
                        _CBKMNewIDs[iRowsChange] = -1;
                    }
                    else
                    {
                        _CBKMNewIDs[iRowsChange] = (int)_CBKMFieldLog.NewValue.Value;
                    }

                    //将每行的数据相应列加入数组
                    for (int k = 0; k < GJXItems.Count; k++)
                    {
                        GJXItems[k].Values[iRowsChange] = currRecord.GetAsString(GJXItems[k].Name);
                    }

                    // The slot index moves on only here. With records A (account changed), B
                    // (other field) and C (account changed), A fills slot 0, B writes slot 1, and
                    // C overwrites slot 1. Slot 2 then keeps 0 in both ID arrays and null in every
                    // Values array.
                    iRowsChange++;
                    #endregion
                } else
                {
                    for (int k = 0; k < GJXItems.Count; k++)
                    {
                        // A row changed without touching CBKMID writes its column values into the
                        // next unused slot, which a later account-changed row takes over.
                        GJXItems[k].Values[iRowsChange] = currRecord.GetAsString(GJXItems[k].Name);
                    }
                }
            }

            //向数据库中更新新的关联
            string[] _GJXItemsNames = new string[GJXItems.Count];
            // Each column's value array is stored under that column's own name, so the receiver
            // needs the same configured names to find them.
            for (int i = 0; i < GJXItems.Count; i++)
            {
                _GJXItemsNames[i] = GJXItems[i].Name;
                AArguments.SetValue<string[]>(GJXItems[i].Name, GJXItems[i].Values);
            }
            AArguments.SetValue<int[]>("CBKMOldID", _CBKMOldIDs);
            AArguments.SetValue<int[]>("CBKMNewID", _CBKMNewIDs);
            // These five values are copied from the module's arguments, not from the frame's
            // fields. MainTableName and ModuleCode have no matching frame field.
            AArguments.SetValue<string>("MainTableName", smModule.Arguments.GetValue<string>("MainTableName"));
            AArguments.SetValue<string>("DetailNames", smModule.Arguments.GetValue<string>("DetailNames"));
            AArguments.SetValue<string>("MasterFieldName", smModule.Arguments.GetValue<string>("MasterFieldName"));
            AArguments.SetValue<string>("ModuleCode", smModule.Arguments.GetValue<string>("ModuleCode"));
            AArguments.SetValue<string>("MasterName", smModule.Arguments.GetValue<string>("MasterName"));

        }
        
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            //配置用于关联的结果列字段名
            TStringDynArray _Items = GSPHelper.ExtractDelimitedStrings(this.GetConfigStrVal("GJXItems"), ';');
            for (int i = 0; i < _Items.Count; i++)
            {
                GJXItems.Add(new GEPSGJXItem { Name = _Items[i] });
            }
            //配置关联科目表的表名、关联字段名、关联主字段
            MasterName = this.GetConfigStrVal("MasterName");
            DetailNames = this.GetConfigStrVal("DetailNames");
            MasterFieldName = this.GetConfigStrVal("MasterFieldName");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Keeps the delete action disabled, so rows can only be edited, never removed.
            acDelete.EnableExpr = "false";
        }

        /// <summary>
        /// The base body is empty; a subclass override is where the link column list would be
        /// reset.
        /// </summary>
        protected virtual void SetGJXItems()
        {
            //留给子类的方法 子类中重新设置需要关联回工程的列
        }

        /// <summary>
        /// The base body is empty; a subclass override is where the account table name and link
        /// field names would be reset.
        /// </summary>
        protected virtual void SetTableInfo()
        {
            //留给子类的方法 子类中重新设置科目表的表名、关联字段名、关联主字段
        }

        /// <summary>
        /// The values only take effect at the next data load. A null date there becomes the
        /// NullDatetime parameter.
        /// </summary>
        public void SetFrameProperty(Int32 ARZBZ, Int32 AKMGJBZ, DateTime? ABZKSRQ, DateTime? ABZJSRQ)
        {
            properties.SetProperties(ARZBZ, AKMGJBZ, ABZKSRQ, ABZJSRQ);
        }
    }
}
