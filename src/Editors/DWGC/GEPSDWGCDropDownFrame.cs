/*
 * Builds a drop-down for picking one row of XM_DWGC, filtered to one XMID and, when asked, to rows
 * not already in the editor's list. The editor works out the XMID, reads the current DWGCID
 * foreign key, and passes both with the FilterExists flag into a new frame. The frame registers
 * two module filter parameters: FilterXMID, and ExistDWGCIDs, a bracketed list of DWGCID values
 * read back from the editor's ModifyViewEditor view. If no field mapping is configured, OnInit
 * maps the edited field to MC or DWGCID.
 */
using System;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors.DWGC
{
    // 单位工程单选弹出窗体
    [GEPSTypeRegister("TGEPSDWGCDropDownEditor", GEPSType.Select)]
    class GEPSDWGCDropDownEditor : GEPSModifyFieldEditor
    {
        /// <summary>
        /// Explicit XMID set through FilterXMID; it is used only when greater than zero, so 0 or a
        /// negative value falls back to the lookup in GetFilterXMID.
        /// </summary>
        int FFilterXMID;
        bool FFilterExists;

        /// <summary>
        /// Tries each source in turn and stops at the first one that applies: an explicit
        /// FFilterXMID above zero, then the entity ID for an entity project, then the record's own
        /// XMID field, then the XMID of the ~SSJGID master of the ~DJID master record. Otherwise it
        /// returns -1. For example, with FFilterXMID 0, a non-entity project and a record that has
        /// DJID but no XMID, a master chain ending in XMID 12 yields 12.
        /// </summary>
        int GetFilterXMID()
        {
            int result = -1;
            if (FFilterXMID > 0)
                result = FFilterXMID;
            else
            {
                if (Module.ModuleContext.EntProject)
                    result = Module.ModuleContext.EntID;
                else
                {
                    if (EditRecord.FindField("XMID") != null)
                        result = EditRecord.GetAsInteger("XMID");
                    else if (EditRecord.FindField("DJID") != null)
                    {
                        IGSPRecord djRecord = EditRecord.GetMasterRecord("~DJID");
                        // Both master records are checked, so a broken chain leaves the result at
                        // -1 and no exception is thrown.
                        if (djRecord != null && djRecord.GetMasterRecord("~SSJGID") != null)
                            result = djRecord.GetMasterRecord("~SSJGID").GetAsInteger("XMID");
                    }
                    else
                        result = -1;
                }
            }

            return result;
        }

        protected override GEPSEditorStyle GetEditorStyle()
        {
            return GEPSEditorStyle.Frame;
        }

        protected override GSPUserControl CreateFrame()
        {
            // GetFilterXMID is evaluated when the frame is created, so changing FilterXMID
            // afterwards affects only the next frame.
            return new GEPSDWGCDropDrowFrame(
                null,
                this,
                GEPSClientUtils.TryGetFKValue(EditRecord, "DWGCID"),
                GetFilterXMID(), 
                FFilterExists);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // A default is written only when no mapping is configured: a string FK field maps to
            // MC, the frame's display expression, and any other field maps to DWGCID.
            if (MappingFields.AsString == "")
            {
                if (EditField.FieldKind == TGSPFieldKind.FK
                    && EditField.DataType == TGSPDataType.String)
                    MappingFields.AsString = string.Format("{0}={1}", EditField.FieldName, "MC");
                else
                    MappingFields.AsString = string.Format("{0}={1}", EditField.FieldName, "DWGCID");
            }
        }
        /// <summary>
        /// 过滤XMID
        /// </summary>
        public int FilterXMID
        {
            // Returns the resolved value rather than the stored field, so after setting 0 the
            // getter still reports the fallback lookup.
            get
            {
                return GetFilterXMID();
            }
            set
            {
                FFilterXMID = value;
            }
        }
        /// <summary>
        /// 过滤列表中的内容
        /// </summary>
        public bool FilterExists
        {
            get
            {
                return FFilterExists;
            }
            set
            {
                FFilterExists = value;
            }
        }

    }

    // [对实体分部的XM_DWGC列表中的弹出窗体]
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSDWGCDropDrowFrame", DisplayName = "单位工程弹出单选二级窗体Frame")]
    class GEPSDWGCDropDrowFrame : GEPSModuleTreeDropDownFrame
    {
        // [构造函数]
        public GEPSDWGCDropDrowFrame(IGSPComponent AOwner, GEPSEditor AEditor, int ACurrentDWGCID,int ACurrentXMID, bool AFilterExists)
        {
            Owner = AOwner;
            Editor = AEditor;
            // 设置模块登记表的模块编码(启用模块的各种功能)
            ModuleCode = "EDITOR.XZDWGC.DROPDOWN";
            // 设置表名
            tblData.TableName = "XM_DWGC";
            // 批量添加模块过滤条件(登记表里登记的所有模块过滤条件组里的内容)
            GEPSDBUtils.AddFilterParameter(
                // 模块
                this.smModule,
                // 过滤条件组里的过滤名称
                "FilterXMID",
                // 当前工程ID
                ACurrentXMID.ToString(),
                // 传递的过滤条件的数据类型
                GEPDataType.Integer,
                // 值存在为真
                true);

            // 设置显示字段
            SetDisplayExpr("MC");

            // The parameter always has brackets around it: "[]" when existing rows are not
            // filtered, otherwise something like "[-1,7,9]".
            string existWhere;
            if (AFilterExists)            
                existWhere = GetExistDWGCIDs();            
            else
                existWhere = "";

            existWhere = String.Format("[{0}]", existWhere);
            GEPSDBUtils.AddFilterParameter(smModule, "ExistDWGCIDs", existWhere, GEPDataType.Binary, true);          
        }       

        // 获取单位工程列表中已存在的单位工程ID
        string GetExistDWGCIDs() 
        {
            // Collects the DWGCID values already present in the editor's view. The leading -1
            // keeps the list non-empty, so the result is "-1" when the view has no DWGCID column
            // or only null values. For rows holding 7, null and 9 the result is "-1,7,9".
            IGSPView existView = (Editor as GEPSModifyFieldEditor).ModifyViewEditor;
            string result = "-1";
            if (existView.Table.TableSchema.FieldSchemas.Find("DWGCID") != null)
            {
                for (int i = 0; i < existView.RecordCount; i++ )
                {
                    if (!existView.GetRecords(i).GetIsNull("DWGCID"))
                        result = result + "," + existView.GetRecords(i).GetAsString("DWGCID");
                }
            }
            return result;
        }
    }
} 
