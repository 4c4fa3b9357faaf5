/*
 * A cost-item detail frame that adds two ways to fill the material-specified grid (vwDJSLCLZDFS):
 * picking material categories or picking dictionary materials. Each toolbar action opens a
 * multi-select editor whose callback first copies the picked records, with every ancestor reached
 * through PID, into the grid model's lookup table. The callback then creates one new row per pick
 * with the next _SeqNo, queries a sub-model for each pick's cost subject, batch-inserts the rows
 * and finally fills CBKMID. Excel import in the material-specified mode is routed to a dedicated
 * importer; every other mode falls back to the base frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using C1.Win.C1Command;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Pagers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.Business.Modules.CBCS;

namespace Braletor.GEPS.Business.Modules.YS.BZ.CS
{
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSCSMXDetailFrameEx", DisplayName = "成本科目类型测算编制细表")]
    public class GEPSCSMXDetailFrameEx : GEPSCSMXDetailFrame
    {
        private IContainer components = null;

        public GEPSCSMXDetailFrameEx() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Recurses up the PID chain before copying, so a parent always lands in targetTable ahead
        /// of its child. Recursion stops at a record whose PID field is absent or null. For
        /// example, picking C with PID B, whose PID A is null, copies A, then B, then C.
        /// </summary>
        private void RecurSyncRecord(IGSPRecord sourceRecord, IGSPTable targetTable, String mappingFields)
        {
            if (sourceRecord.FindField("PID") != null && !sourceRecord.GetIsNull("PID"))
            {
                RecurSyncRecord(sourceRecord.GetMasterRecord("~PID"), targetTable, mappingFields);
            }
            // A record already present by ID is skipped, so re-picking an item or sharing an
            // ancestor never adds a duplicate.
            if (targetTable.FindByID(sourceRecord.ID) == null)
            {
                GEPSClientUtils.CopyRecord(sourceRecord, targetTable, mappingFields, null);
            }
        }

        #region 材料类别指定方式
        /// <summary>
        /// Callback for the category editor. It adds one grid row per picked category and pre-fills
        /// each row's cost subject from the category-to-subject mapping for the current
        /// organization.
        /// </summary>
        private void DoHandleCLLBZDSelectedRecords(IGSPRecordList ARecords, Object AParam)
        {
            ChangeMode();
            Dictionary<Int32, Int32> tempCBKM = new Dictionary<int, int>();
            IGSPRecordList tempRecordList = GSPEngine.Instance().CreateRecordList();
            StringBuilder tempCLLBIDs = null;
            Int32 tempMaxSeqNo = 0;

            // Syncing runs before rows are created so that every new row's CLLBID already resolves
            // in the CL_CLLBZD lookup table.
            SyncCLOrCLLB(ARecords, this.ggDJSLCLZDFS.DataSource.ModelIntf.TableByName("CL_CLLBZD"), "!CLLBID; BM; MC;");
            
            if (vwDJSLCLZDFS.RecordCount > 0)
            {
                // The last row's _SeqNo is taken as the current maximum, so new rows continue from
                // it. For example, if the last row holds 7, three picks get 8, 9 and 10; an empty
                // view starts them at 1.
                tempMaxSeqNo = vwDJSLCLZDFS[vwDJSLCLZDFS.RecordCount - 1].GetAsInteger("_SeqNo");
            }
            tempCLLBIDs = new StringBuilder();
            tempCLLBIDs.Append("[");
            for (int i = 0; i < ARecords.Count; i++)
            {
                IGSPRecord tempRecord = vwDJSLCLZDFS.NewRecord();
                GEPSClientUtils.UpdateRecord(ARecords[i], tempRecord, "CLLBID; MC" );
                tempRecord.SetAsInteger("_SeqNo", tempMaxSeqNo + i + 1);
                // New rows inherit the current row's FYXFLID only when it is positive; otherwise
                // the field is left as NewRecord set it.
                if (dsDJSLCLZDFS.CurrentRecord != null)
                {
                    Int32 tempFYXFLID = dsDJSLCLZDFS.CurrentRecord.GetAsInteger("FYXFLID");
                    if (tempFYXFLID > 0)
                    {
                        tempRecord.SetAsInteger("FYXFLID", tempFYXFLID);
                    }
                }
                tempRecordList.Add(tempRecord);
                // Builds the filter text with a trailing comma. For example, IDs 12 and 15 give
                // "[12,15,]", which is passed unchanged as the CLLBIDs parameter.
                tempCLLBIDs.Append(tempRecord.GetAsInteger("CLLBID") + ",");
            }
            tempCLLBIDs.Append("]");
            // With no picks the mapping query is skipped, the dictionary stays empty, and an empty
            // list is batch-inserted.
            if (ARecords.Count > 0)
            {
                // 获取材料的成本科目映射
                GEPSSubModel tempModel = new GEPSSubModel();
                tempModel.Name = "smCBKM";
                tempModel.PersistentValue = "MODULE.CLLBCBKM";
                GEPSDBUtils.AddFilterParameter(tempModel,
                    "CLLBIDs", tempCLLBIDs.ToString(), GEPDataType.gepdtAString, true);
                GEPSDBUtils.AddIntegerFilterParameter(tempModel,
                    "OrgID", ModuleContext.OrgID, true);
                tempModel.Active();

                IGSPTable tempCBKMTable = tempModel.TableByName("CL_CLLBZD");
                for (int j = 0; j < tempCBKMTable.RecordCount; j++)
                {
                    // Rows with a null CBKMID are left out. Dictionary.Add throws if the query
                    // returns the same CLLBID twice.
                    if (!tempCBKMTable[j].GetIsNull("CBKMID"))
                    {
                        tempCBKM.Add(tempCBKMTable[j].GetAsInteger("CLLBID"),
                            tempCBKMTable[j].GetAsInteger("CBKMID"));
                    }
                }
            }
            // CBKMID is assigned only after the batch insert, on the same record objects that were
            // inserted.
            vwDJSLCLZDFS.Model.ModelIntf.BatchInsertRecord(tempRecordList, null);
            SyncCBKMID(tempRecordList, tempCBKM, "CLLBID");
        }
        #endregion

        #region 材料指定方式
        /// <summary>
        /// Mirrors the category handler, but for dictionary materials keyed by CLID, querying
        /// MODULE.CLCBKM and syncing into CL_CLZD. Here the max _SeqNo is read before syncing
        /// rather than after.
        /// </summary>
        private void DoHandleCLZDSelectedRecords(IGSPRecordList ARecords, Object AParam)
        {
            ChangeMode();
            Dictionary<Int32, Int32> tempCBKM = new Dictionary<int, int>();
            IGSPRecordList tempRecordList = GSPEngine.Instance().CreateRecordList();
            StringBuilder tempCLIDs = null;
            Int32 tempMaxSeqNo = 0;

            if (vwDJSLCLZDFS.RecordCount > 0)
            {
                tempMaxSeqNo = vwDJSLCLZDFS[vwDJSLCLZDFS.RecordCount - 1].GetAsInteger("_SeqNo");
            }

            // The mapping copies the code, name, specification, material, unit and CLID of each
            // pick and its ancestors into the lookup table.
            SyncCLOrCLLB(ARecords, this.ggDJSLCLZDFS.DataSource.ModelIntf.TableByName("CL_CLZD"),
                "!CLID; BM; MC; GGXH; CZ; JLDW;");

            tempCLIDs = new StringBuilder();
            tempCLIDs.Append("[");
            for (int i = 0; i < ARecords.Count; i++)
            {
                IGSPRecord tempRecord = vwDJSLCLZDFS.NewRecord();
                GEPSClientUtils.UpdateRecord(ARecords[i], tempRecord, "CLID; MC");
                tempRecord.SetAsInteger("_SeqNo", tempMaxSeqNo + i + 1);
                if (dsDJSLCLZDFS.CurrentRecord != null)
                {
                    Int32 tempFYXFLID = dsDJSLCLZDFS.CurrentRecord.GetAsInteger("FYXFLID");
                    if (tempFYXFLID > 0)
                    {
                        tempRecord.SetAsInteger("FYXFLID", tempFYXFLID);
                    }
                }
                tempRecordList.Add(tempRecord);
                // Produces the same bracketed, comma-terminated list as the category handler, here
                // for the CLIDs parameter.
                tempCLIDs.Append(tempRecord.GetAsInteger("CLID") + ",");
            }
            tempCLIDs.Append("]");
            if (ARecords.Count > 0)
            {
                // 获取材料的成本科目映射
                GEPSSubModel tempModel = new GEPSSubModel();
                tempModel.Name = "smCBKM";
                tempModel.PersistentValue = "MODULE.CLCBKM";
                GEPSDBUtils.AddFilterParameter(tempModel, 
                    "CLIDs", tempCLIDs.ToString(), GEPDataType.gepdtAString, true);
                GEPSDBUtils.AddIntegerFilterParameter(tempModel,
                    "OrgID", ModuleContext.OrgID, true);
                tempModel.Active();

                IGSPTable tempCBKMTable = tempModel.TableByName("CL_CLZD");
                for (int j = 0; j < tempCBKMTable.RecordCount; j++)
                {
                    if (!tempCBKMTable[j].GetIsNull("CBKMID"))
                    {
                        tempCBKM.Add(tempCBKMTable[j].GetAsInteger("CLID"),
                            tempCBKMTable[j].GetAsInteger("CBKMID"));
                    }
                }
            }
            vwDJSLCLZDFS.Model.ModelIntf.BatchInsertRecord(tempRecordList, null);
            SyncCBKMID(tempRecordList, tempCBKM, "CLID");
        }
        #endregion

        #region 选材料和材料类别的通用方法
        /// <summary>
        /// Applies RecurSyncRecord to each source record in order. An ancestor shared by several
        /// picks is copied only once, thanks to the ID check.
        /// </summary>
        private void SyncCLOrCLLB(IGSPRecordList sourceRecords, IGSPTable targetTable, String mappingFields)
        {
            for (int i = 0; i < sourceRecords.Count; i++)
            {
                RecurSyncRecord(sourceRecords[i], targetTable, mappingFields);
            }
        }

        /// <summary>
        /// For each new row, looks up its key field in the mapping. CBKMID is written only when a
        /// non-zero subject is mapped and that subject exists in the grid model's CB_CBKMZD table;
        /// otherwise the row's CBKMID is left untouched.
        /// </summary>
        private void SyncCBKMID(IGSPRecordList AFYXRecords,
            Dictionary<Int32, Int32> ACBKMIDMapping, String AFieldName)
        {
            for (int i = 0; i < AFYXRecords.Count; i++)
            {
                Int32 tempCBKMID = 0;

                if (ACBKMIDMapping.ContainsKey(AFYXRecords[i].GetAsInteger(AFieldName)))
                {
                    tempCBKMID = ACBKMIDMapping[AFYXRecords[i].GetAsInteger(AFieldName)];
                }
                // A mapped subject missing from CB_CBKMZD is ignored, so a row never points at a
                // subject that the frame cannot show.
                if (tempCBKMID != 0 && ggDJSLCLZDFS.DataSource.ModelIntf.TableByName("CB_CBKMZD").
                    FindByID(tempCBKMID) != null)
                {
                    AFYXRecords[i].SetAsInteger("CBKMID", tempCBKMID);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only the material-specified calculation mode gets the custom importer. OnFinisheImport
        /// runs only when Execute reports success, so a failed or cancelled import leaves the grid
        /// without that step.
        /// </summary>
        protected override void OnImportFromExcel(Int32 curCSFS)
        {
            if (curCSFS == GEPSModelTypes.CBLXCSFSOption_CSFS_DJSLCLZDFS)
            {
                GEPSFYXDJSLCLZDFSDBGridExcelFromEx importExcel = new GEPSFYXDJSLCLZDFSDBGridExcelFromEx(
                    CurGrid, Module);
                if (GEPSFYXDBGridFromExcel.Execute(
                    importExcel, acImportExcel.IncludeTitle, acImportExcel.IncludeFixedCol, null, OnBeforeInsert, OnAfterInsert))
                {
                    OnFinisheImport();
                }
            }
            else
            {
                base.OnImportFromExcel(curCSFS);
            }
        }

        /// <summary>
        /// Opens the multi-category picker bound to the material-specified view and routes the
        /// confirmed selection to DoHandleCLLBZDSelectedRecords. The editor is disposed as soon as
        /// Activate returns.
        /// </summary>
        private void acSelectCLLB_Executing(object sender, EventArgs e)
        {
            using (GEPSMultiCLLBPopupSelectEditor tempSelectEditor = 
                GEPSEditor.CreateEditor<GEPSMultiCLLBPopupSelectEditor>(Module, this,
                "EDITOR.CLLB.CHECKANDSYNC"))
            {
                tempSelectEditor.ModifyViewEditor = vwDJSLCLZDFS.ViewIntf;
                tempSelectEditor.CLLBID = -1; //选择所有材料类别的下属类别
                // The five category type constants are summed into one value, so the picker can
                // offer categories of any of these types.
                tempSelectEditor.CLLBLX = GEPSModelTypes.CL_CLLBZD_LX_XHCL + GEPSModelTypes.CL_CLLBZD_LX_ZZCL +
                       GEPSModelTypes.CL_CLLBZD_LX_DZYHP + GEPSModelTypes.CL_CLLBZD_LX_JXPJ +
                       GEPSModelTypes.CL_CLLBZD_LX_SH;
                tempSelectEditor.Caption = "选择材料类别";
                tempSelectEditor.OnHandleSelectedRecords = DoHandleCLLBZDSelectedRecords;
                tempSelectEditor.Activate();
            }
        }

        private void acSelectZDCL_Executing(object sender, EventArgs e)
        {
            using (GEPSCLSelectEditor tempSelectEditor =
                GEPSEditor.CreateEditor<GEPSCLSelectEditor>(Module, this,
                "EDITOR.ZDCL.MULTI"))
            {
                // The view is handed to the editor before Activate, together with the callback set
                // below, so that the editor has its target view and its handler when it opens.
                tempSelectEditor.ModifyViewEditor = vwDJSLCLZDFS.ViewIntf;
                tempSelectEditor.CLLBID = -1; //选择所有材料的下属类别
                tempSelectEditor.CLLBLX = GEPSModelTypes.CL_CLLBZD_LX_XHCL + GEPSModelTypes.CL_CLLBZD_LX_ZZCL +
                       GEPSModelTypes.CL_CLLBZD_LX_DZYHP + GEPSModelTypes.CL_CLLBZD_LX_JXPJ + GEPSModelTypes.CL_CLLBZD_LX_SH;
                // These are the fields the editor maps from each picked material. The callback
                // itself copies only CLID and MC into new rows and reads the rest through the
                // CL_CLZD sync.
                tempSelectEditor.MappingFields.AsString =
                    "CLID; BM; MC; CZ; GGXH; JLDW";
                tempSelectEditor.Caption = "选择字典材料";
                tempSelectEditor.OnHandleSelectedRecords = DoHandleCLZDSelectedRecords;
                tempSelectEditor.Activate();
            }
        }

        /// <summary>
        /// Disposes the components container when it exists, then always lets the base frame
        /// release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCBKMLX.SuspendLayout();
            this.tbdDetail.BeginInit();
            this.tbdDetail.SuspendLayout();
            this.gepsPanel1.BeginInit();
            this.gepsPanel1.SuspendLayout();
            this.tcFYXMX.BeginInit();
            this.tcFYXMX.SuspendLayout();
            this.tpDJSLFS.SuspendLayout();
            this.tpZFFS.SuspendLayout();
            this.tpFYFS.SuspendLayout();
            this.splitContainerControl1.BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.tpDJSLCLZDFS.SuspendLayout();
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            this.SuspendLayout();
            // 
            // ggCBKMLX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMLX, this.pmLXBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            // 
            // tbDetail
            // 
            this.tbDetail.Border.BottomEdge = false;
            this.tbDetail.Border.LeftEdge = false;
            this.tbDetail.Border.RightEdge = false;
            this.tbDetail.Border.TopEdge = false;
            this.tbDetail.Border.Width = 0;
            this.tbDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkAddFL,
            this.c1CommandLinkAddZFL,
            this.c1CommandLinkacSelectCLLB,
            this.c1CommandLinkacSelectZDCL,
            this.c1CommandLinkAdd,
            this.c1CommandLinkDelete,
            this.c1CommandLinkMoveUp,
            this.c1CommandLinkMoveDown,
            this.c1CommandLinkMoveLeft,
            this.c1CommandLinkMoveRight,
            this.c1CommandLinkImportExcel});
            // 
            // tcFYXMX
            // 
            this.tcFYXMX.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tcFYXMX.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.tcFYXMX.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.tcFYXMX.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tcFYXMX.AppearancePage.Header.Options.UseBackColor = true;
            this.tcFYXMX.AppearancePage.Header.Options.UseForeColor = true;
            this.tcFYXMX.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcFYXMX.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcFYXMX.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tcFYXMX.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            // 
            // tpDJSLFS
            // 
            this.tpDJSLFS.Size = new System.Drawing.Size(780, 470);
            // 
            // ggCSFYX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCSFYX, this.pmBillDetail);
            this.ggCSFYX.Size = new System.Drawing.Size(780, 470);
            // 
            // tpZFFS
            // 
            this.tpZFFS.Size = new System.Drawing.Size(780, 470);
            // 
            // ggZFFS
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggZFFS, this.pmBillDetail);
            this.ggZFFS.Size = new System.Drawing.Size(780, 470);
            // 
            // tpFYFS
            // 
            this.tpFYFS.Size = new System.Drawing.Size(780, 470);
            // 
            // ggFYFS
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggFYFS, this.pmBillDetail);
            this.ggFYFS.Size = new System.Drawing.Size(780, 470);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDeleteSpec);
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportSpec);
            this.pmLXBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1LXCommandLink});
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink,
            this.c1ImportCommandLink});
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandLXExportExcel, this.acLXExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandAddFL, this.acAddFL);
            this.alModuleDetail.SetAction(this.c1CommandAddZFL, this.acAddZFL);
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.alModuleDetail.SetAction(this.c1CommandMoveLeft, this.acLevelUp);
            this.alModuleDetail.SetAction(this.c1CommandMoveRight, this.acLevelDown);
            // 
            // tpDJSLCLZDFS
            // 
            this.tpDJSLCLZDFS.Size = new System.Drawing.Size(780, 470);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandacSelectCLLB, this.acSelectCLLB);
            this.alModuleDetail.SetAction(this.c1CommandacSelectZDCL, this.acSelectZDCL);
            // 
            // ggDJSLCLZDFS
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggDJSLCLZDFS, this.pmBillDetail);
            this.ggDJSLCLZDFS.Size = new System.Drawing.Size(780, 470);
            // 
            // acSelectCLLB
            // 
            this.acSelectCLLB.Executing += new System.EventHandler(this.acSelectCLLB_Executing);
            // 
            // acSelectZDCL
            // 
            this.acSelectZDCL.Executing += new System.EventHandler(this.acSelectZDCL_Executing);

            this.c1chModuleDetail.Commands.Add(this.pmLXBillDetail);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddFL);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddZFL);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveLeft);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveRight);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandLXExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacSelectCLLB);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacSelectZDCL);
            // 
            // GEPSCSMXDetailFrameEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCSMXDetailFrameEx";
            this.pnlCBKMLX.ResumeLayout(false);
            this.tbdDetail.EndInit();
            this.tbdDetail.ResumeLayout(false);
            this.gepsPanel1.EndInit();
            this.gepsPanel1.ResumeLayout(false);
            this.tcFYXMX.EndInit();
            this.tcFYXMX.ResumeLayout(false);
            this.tpDJSLFS.ResumeLayout(false);
            this.tpZFFS.ResumeLayout(false);
            this.tpFYFS.ResumeLayout(false);
            this.splitContainerControl1.EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.tpDJSLCLZDFS.ResumeLayout(false);
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
