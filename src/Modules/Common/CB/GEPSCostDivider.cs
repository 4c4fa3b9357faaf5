/*
 * Splits each cost-sum record across accounting objects, the rows of CB_HSDX, into a detail table.
 * For each object, a subclass-supplied ratio decides whether a detail row, keyed by HSDXID plus
 * the row key fields, is kept, created or removed. Each mapped source value is then divided among
 * the kept rows, and the rounding remainder goes to the last row. CheckCanDivide gates the whole
 * run, and FHSDXTable is set only for the duration of Divide.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    /// <summary>
    /// Passes -1 to the GEPSException base constructor and adds no state.
    /// </summary>
    public class EGEPSCostDividerWithUnknownOutput : GEPSException
    {
        public EGEPSCostDividerWithUnknownOutput()
            : base(-1)
        { }  //do nothing here
    }

    public abstract class GEPSCostDivider
    {
        /// <summary>
        /// Divide fills this from the detail table's database and resets it to null in its finally
        /// block, so DoDivide works only while a Divide call is running.
        /// </summary>
        IGSPTable FHSDXTable;

        /// <summary>
        /// The base check always allows division and ignores the flag. Subclasses override it to
        /// refuse and, optionally, to tell the user why.
        /// </summary>
        public virtual bool CheckCanDivide(bool ANeedCheckMessage)
        {
            bool Result = true;
            return Result;
        }

        public void Divide(IGSPRecordList ACostSumRecords, IGSPTable ADivideDetailTable, string AMappingFields, string ARowKeyFields)
        {
            if (CheckCanDivide(true))
            {
                int i;
                //检查Result，并制定钱分摊到的核算单位代码
                FHSDXTable = ADivideDetailTable.Database.TableByName("CB_HSDX");
                // Row key fields are separated by ';', and each name is trimmed where it is used,
                // so "XMID; KMID" works.
                string[] _RowKeyFields = ARowKeyFields.Split(';');
                GEPSMappingFields _MappingFields = new GEPSMappingFields(ADivideDetailTable.TableSchema, AMappingFields);
                try
                {
                    for (i = 0; i < ACostSumRecords.Count; i++)
                    {
                        DoDivide(ACostSumRecords[i], ADivideDetailTable, _MappingFields, _RowKeyFields);
                    }
                }
                finally
                {
                    FHSDXTable = null;
                }
            }
        }
        

        abstract protected double GetDivideRatio(int AHSDXID);

        public void DoDivide_DivideIntoDetail(double ASumValue, IGSPRecordList ADetailRecords, double[] ARatios, string AValueField, int APrecision)
        {
            int i;
            double _LastValue = 0;
            // 分摊
            for (i = 0; i <= ADetailRecords.Count - 2; i++)
            {
                ADetailRecords[i].SetAsFloat(AValueField, 0);
                ADetailRecords[i].SetAsFloat(AValueField, ASumValue * ARatios[i]);
                _LastValue += ADetailRecords[i].GetAsFloat(AValueField);
            }
            // 将尾数直接计入最后一条明细中
            if (ADetailRecords.Count > 0)
            {
                ADetailRecords[ADetailRecords.Count - 1].SetAsFloat(AValueField, 0);
                ADetailRecords[ADetailRecords.Count - 1].SetAsFloat(AValueField, ASumValue - _LastValue);
            }
        }

        public void DoDivide_DivideIntoDetail(double ASumValue, IGSPRecordList ADetailRecords, double[] ARatios, string AValueField)
        {
            DoDivide_DivideIntoDetail(ASumValue, ADetailRecords, ARatios, AValueField, -1);
        }

        public void DoDivide_DivideValues(IGSPRecord ACostSumRecord, GEPSMappingFields AMappingFields, IGSPRecordList ADetailRecords, double[] ARatios)
        {
            for (int i = 0; i < AMappingFields.Count; i++)
            {
                var _SourceField = ACostSumRecord.GetFieldByName(AMappingFields[i].SourceExpr);
                // Null source values are skipped, which leaves the matching targets on the detail
                // rows unchanged.
                if (!_SourceField.IsNull)
                {
                    // 长度
                    int _ScalePrecision;

                    // Only float fields pass their schema precision; other types pass -1.
                    if (_SourceField.DataType == TGSPDataType.dtFloat)
                        _ScalePrecision = _SourceField.FieldSchema.Precision;
                    else
                        _ScalePrecision = -1;
                    DoDivide_DivideIntoDetail(_SourceField.AsFloat, ADetailRecords, ARatios, AMappingFields[i].TargetFieldName, _ScalePrecision);
                }
            }
        }

        public IGSPRecord DoDivide_FindDetailRecord(IGSPTable ADivideDetailTable, IGSPRecord ACostSumRecord, int AHSDXID, string[] ARowKeyFields)
        {
            IGSPRecord _Result;
            int j;
            // Builds a compound key such as "HSDXID;XMID;KMID", with the values in the same order
            // and HSDXID first. A null result tells DoDivide to create a new row.
            string _LookupKeyFields = "HSDXID";
            object[] _LookupValues = new object[ARowKeyFields.Length + 1];
            _LookupValues[0] = AHSDXID;
            for (j = 0; j < ARowKeyFields.Length; j++)
            {
                // Key names and the values are both used with trimmed names.
                _LookupKeyFields += ';' + ARowKeyFields[j].Trim();
                _LookupValues[j + 1] = ACostSumRecord.GetValue(ARowKeyFields[j].Trim());
            }
            _Result = ADivideDetailTable.Locate(_LookupKeyFields, _LookupValues);
            return _Result;
        }

        public void DoDivide_AssignRowKeyFields(string[] ARowKeyFields, IGSPRecord ACostSumRecord, IGSPRecord ADetailRecord)
        {
            for (int i = 0; i < ARowKeyFields.Length; i++)
            {
                // Copying the key values makes a new detail row findable by
                // DoDivide_FindDetailRecord on later runs.
                ADetailRecord.SetValue(ARowKeyFields[i].Trim(), ACostSumRecord.GetValue(ARowKeyFields[i].Trim()));
            }
        }

        void DoDivide(IGSPRecord ACostSumRecord, IGSPTable ADivideDetailTable, GEPSMappingFields AMappingFields, string[] ARowKeyFields)
        {
            IGSPRecordList _ToDivideRecords, _ToDeleteRecords, _ToAppendRecords;
            List<double> _ToDivideRatios;
            double i;
            IGSPRecord _FoundDetailRecord;

            // 为了保持ToDivideRecords和ToDivideRatios的同步，只能新创一个
            _ToDivideRecords = GSPEngine.Instance().CreateRecordList();
            _ToAppendRecords = GSPEngine.Instance().CreateRecordList();
            _ToDeleteRecords = GSPEngine.Instance().CreateRecordList();
            _ToDivideRatios = new List<double>();

            for (int j = 0; j < FHSDXTable.RecordCount; j++)
            {
                i = GetDivideRatio(FHSDXTable.GetRecords(j).ID);
                _FoundDetailRecord = DoDivide_FindDetailRecord(ADivideDetailTable, ACostSumRecord, FHSDXTable.GetRecords(j).ID, ARowKeyFields);
                // A zero ratio means the object gets nothing, so any existing detail row for it is
                // queued for removal rather than set to zero.
                if (i == 0)
                {
                    if (_FoundDetailRecord != null)
                    {
                        _ToDeleteRecords.Add(_FoundDetailRecord);
                    }
                }
                else
                {
                    if (_FoundDetailRecord == null)
                    {
                        // 新增
                        _FoundDetailRecord = ADivideDetailTable.NewRecord();
                        //赋值分组字段
                        DoDivide_AssignRowKeyFields(ARowKeyFields, ACostSumRecord, _FoundDetailRecord);
                        _FoundDetailRecord.SetAsInteger("HSDXID", FHSDXTable.GetRecords(j).ID);
                        _ToAppendRecords.Add(_FoundDetailRecord);
                    }
                    _ToDivideRecords.Add(_FoundDetailRecord);
                    _ToDivideRatios.Add(i);
                }
            }

            // New rows are appended and zero-ratio rows are removed before any values are written,
            // so only rows with a nonzero ratio receive amounts.
            ADivideDetailTable.Append(_ToAppendRecords);
            ADivideDetailTable.Model.BatchRemoveRecord(_ToDeleteRecords);
            DoDivide_DivideValues(ACostSumRecord, AMappingFields, _ToDivideRecords, _ToDivideRatios.ToArray());
        }
    }
}
