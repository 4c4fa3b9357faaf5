/*
 * Lets the user pick several records in a GEPSAQZYRYSelectPopupFrame and writes them back into one
 * field of the edited record as a comma-joined string. The editor hands its RYLXs list to the
 * frame it creates. OnSaveData takes the source and target field names from the first field
 * mapping, joins the chosen records' source values and stores the result. Without a modify view it
 * falls back to the base save.
 */
using System;
using System.Collections.Generic;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 安全作业人员选择编辑字段二级窗体
    /// </summary>

    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSAQZYRYModifyFieldEditor", DisplayName = "安全作业人员选择编辑字段二级窗体")]
    internal class GEPSAQZYRYModifyFieldEditor : GEPSModifyFieldEditor
    {
        private List<int> _RYLXs;
        public GEPSAQZYRYModifyFieldEditor()
            : base()
        {
            // Starts empty, so the frame receives a non-null list unless a caller assigns null to
            // RYLXs.
            _RYLXs = new List<int>();
        }
        #region GEPSModifyFieldEditor 重载方法
        protected override GSPUserControl CreateFrame()
        {
            GEPSAQZYRYSelectPopupFrame frame = new GEPSAQZYRYSelectPopupFrame();
            frame.Editor = this;
            // The frame gets the same list instance, so later changes to the list's contents reach
            // it, but assigning a new list after creation does not.
            frame.RYLXs = _RYLXs;
            return frame;
        }
        protected override void OnSaveData()
        {
            String XMList = String.Empty;
            if (ModifyViewEditor == null)
            {
                base.OnSaveData();
                return;
            }
            // Only the first mapping is read, so MappingFields must hold at least one entry here.
            string sourceFieldName = base.MappingFields[0].SourceExpr;
            string targetFieldName = base.MappingFields[0].TargetFieldName;
            if (String.IsNullOrEmpty(sourceFieldName))
            {
                sourceFieldName = "XM";
            }
            IGSPRecordList list = EditorFrame.GetSelectedRecords();
            // For example, the values A, B and C give "A,B,C", and no selection leaves an empty
            // string. An empty first value keeps XMList empty, so the next value is added without
            // a leading comma.
            for (int i = 0; i < list.Count; i++)
            {
                if (String.IsNullOrEmpty(XMList))
                {
                    XMList = list[i].GetAsString(sourceFieldName);
                }
                else
                {
                    XMList = XMList + "," + list[i].GetAsString(sourceFieldName);
                }
            }
            base.EditRecord.SetAsString(targetFieldName, XMList);
        }
        #endregion
        public List<int> RYLXs
        {
            get { return _RYLXs; }
            set { _RYLXs = value; }
        }
    }

}
