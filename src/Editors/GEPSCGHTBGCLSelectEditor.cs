/*
 * Lets the user pick records in a selection popup and puts them into the target view. If a
 * selection callback is set, all selected records go to it, and the target is cleared first only
 * when it exists. Otherwise records whose "Type" is "CL" are copied with CLMappingFields and every
 * other record with CLLBMappingFields.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using System;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSCGHTBGCLSelectEditor")]
    public class GEPSCGHTBGCLSelectEditor : GEPSCLSelectEditor
    {
        /// <summary>
        /// Field mapping used when copying records whose Type is exactly "CL".
        /// </summary>
        public string CLMappingFields { get; set; }

        /// <summary>
        /// Field mapping used for every selected record whose Type is not "CL".
        /// </summary>
        public string CLLBMappingFields { get; set; }

        protected override void OnSaveData()
        {
            IGSPRecordList selectedRecords = this.EditorFrame.GetSelectedRecords();
            if (this.OnHandleSelectedRecords != null)
            {
                if (base.ClearBeforeAppendRecords && this.ModifyViewEditor != null)
                {
                    this.ModifyViewEditor.Clear();
                }
                this.OnHandleSelectedRecords.Invoke(selectedRecords, this.GetHandleSelectedRecordsParam());
            }
            else
            {
                if (base.ClearBeforeAppendRecords)
                {
                    this.ModifyViewEditor.Clear();
                }

                IGSPRecordList clList = GSPEngine.Instance().CreateRecordList();
                IGSPRecordList clllbList = GSPEngine.Instance().CreateRecordList();
                for (int i = 0; i < selectedRecords.Count; i++)
                {
                    IGSPRecord tempRecord = selectedRecords[i];
                    // The comparison is ordinal and case-sensitive, so "cl", an empty value or a
                    // null Type all fall into the second group.
                    if (string.Equals(tempRecord.GetAsString("Type"), "CL"))
                    {
                        clList.Add(tempRecord);
                    }
                    else
                    {
                        clllbList.Add(tempRecord);
                    }
                }
                // An empty group is not copied, so its mapping string is never used.
                if (clList.Count > 0)
                {
                    GEPSClientUtils.CopyRecords(clList, this.ModifyViewEditor, this.CLMappingFields);
                }
                if (clllbList.Count > 0)
                {
                    GEPSClientUtils.CopyRecords(clllbList, this.ModifyViewEditor, this.CLLBMappingFields);
                }
            }
        }
    }
}
