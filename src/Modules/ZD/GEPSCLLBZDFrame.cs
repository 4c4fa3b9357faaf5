/*
 * A WinForms editor for a tree of category records in table CL_CLLBZD, where each record points to
 * its parent through CLLBPID and carries an LX value that is kept in step down the tree. After
 * data loads, three triggers are attached: inserting a record, or setting its parent, copies the
 * parent's LX, and changing LX pushes the new value to every descendant. The level-down action
 * also rewrites LX in the database for a whole subtree. Delete, insert-child and level up/down are
 * disabled for records flagged IsLSLB, and Excel import and export go to category-specific
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;

namespace Braletor.GEPS.Business.Modules.ZD
{
    [GEPSTypeRegister(GEPS.ClientFramework.Core.GEPSType.gtBDLBBase,Key = "TGEPSCLLBZDFrame",DisplayName="材料类别字典 ")]
	public class GEPSCLLBZDFrame : GEPSCLJXLBZDBaseFrame
	{
        private GEPSSubModel FExcelExportModule;//Excel模块
        private GSPDatabase FExcelExportDatabase;//EXCEL导出模块数据库

        /// <summary>
        /// Cached so each delegate is created only once across reloads, and OnDetachTriggers
        /// detaches the same instances that OnAfterLoadData attached.
        /// </summary>
        TGSPAfterInsertRecordHandler _afterInsertCLLBHandler;
        TGSPAfterUpdateFieldHandler _afterUpdateCLLBPID;
        TGSPAfterUpdateFieldHandler _afterUpdateLBLX;
        public GEPSCLLBZDFrame()
			: base()
		{
			InitializeComponent(); 
		}

        /// <summary>
        /// The base class decides first; this can only turn the action off, when the current record
        /// has IsLSLB set.
        /// </summary>
        protected override void acDeleteUpdate(object Sender, EventArgs e)
        {
            base.acDeleteUpdate(Sender, e);
            acDelete.Enabled = acDelete.Enabled && !dsData.GetAsBoolean("IsLSLB");     

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            FExcelExportModule = new GEPSSubModel();
            FExcelExportModule.Owner = this;

            FExcelExportDatabase = new GSPDatabase();
        }

        protected override void acInsertChildUpdate(object Sender, EventArgs arg)
        {
            base.acInsertChildUpdate(Sender, arg);
            acInsertChild.Enabled = acInsertChild.Enabled && !dsData.GetAsBoolean("IsLSLB");
        }

        /// <summary>
        /// Wired to acLevelDown's Executing event in InitializeComponent. It takes LX from the
        /// current record's parent and writes it straight to every CL_CLLBZD row whose _LevelCode
        /// starts with the parent's code (Pos(...) = 1 means a prefix match). If there is no parent
        /// it returns early and nothing is logged.
        /// </summary>
        public void acLevelDownExecute(object Sender, EventArgs arg)
        {
            base.acLevelDownUpdate(Sender, arg);
            if (dsData.CurrentRecord != null)
            {
                IGSPRecord tmpRecord = dsData.CurrentRecord.GetMasterRecord("~CLLBPID");
                if (tmpRecord == null) return;
                Object obj = tmpRecord.FindField("LX").Value;
                // A null code becomes empty, and single quotes are doubled so the value stays
                // inside the SQL string literal, e.g. O'1 becomes O''1.
                string levelCode = (tmpRecord.FindField("_LevelCode").AsString ?? string.Empty).Replace("'", "''");
                BizModel.ExecuteSQL(string.Format(@"update CL_CLLBZD Set LX = {0}  where Pos('{1}',_LevelCode) = 1", obj, levelCode));
            }
            LogCommand();
        }

        protected override void acLevelDownUpdate(object Sender, EventArgs arg)
        {
            base.acLevelDownUpdate(Sender, arg);
            acLevelDown.Enabled = acLevelDown.Enabled && !dsData.GetAsBoolean("IsLSLB");         
        }

        protected override void acLevelUpUpdate(object Sender, EventArgs arg)
        {
            base.acLevelUpUpdate(Sender, arg);
            acLevelUp.Enabled = acLevelUp.Enabled && !dsData.GetAsBoolean("IsLSLB");         
        }

        /// <summary>
        /// A record inserted under a parent inherits the parent's LX; a root record (null CLLBPID)
        /// keeps its own.
        /// </summary>
        void DoAfterInsertCLLB(IGSPRecord ARecord)
        {
            if (!ARecord.GetIsNull("CLLBPID"))
            {
                ARecord.SetAsInteger("LX", ARecord.GetMasterRecord("~CLLBPID").GetAsInteger("LX"));
            }
        }

        /// <summary>
        /// Handlers are attached on every load, so they must be detached in OnDetachTriggers to
        /// keep them balanced; the grid is then expanded to the default level.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if(_afterInsertCLLBHandler == null)
            {
                _afterInsertCLLBHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertCLLB);
            }
            if (_afterUpdateCLLBPID == null)
            {
                _afterUpdateCLLBPID = new TGSPAfterUpdateFieldHandler(DoAfterUpdateCLLBPID);
            }
            if (_afterUpdateLBLX == null)
            {
                _afterUpdateLBLX = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBLX);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, _afterInsertCLLBHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "CLLBPID", _afterUpdateCLLBPID, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "LX", _afterUpdateLBLX, true, true);
            ggData.ExpandAll(TreeOrGridOpenParameter.IDefaultLevel);
        }

        protected override void OnDetachTriggers()
        {
            // The detach calls mirror the three attach calls in OnAfterLoadData, and they run
            // before the base teardown.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblData, _afterInsertCLLBHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "CLLBPID", _afterUpdateCLLBPID, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "LX", _afterUpdateLBLX, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Runs when CLLBPID changes; only a non-null parent causes LX to be copied, so clearing
        /// the parent leaves LX as it was.
        /// </summary>
        void DoAfterUpdateCLLBPID(IGSPField AField, bool AIsExprUpdate)
        {
            if (!AField.IsNull)
            {
                AField.Record.SetAsInteger("LX", AField.Record.GetMasterRecord("~CLLBPID").GetAsInteger("LX"));
            }
        }

        /// <summary>
        /// Copies the changed LX to all descendants while model events are paused, and finally
        /// guarantees the pause ends even if a SetValue throws. Example: with A(LX=2) → B → C,
        /// setting A.LX to 3 sets both B and C to 3.
        /// </summary>
        void DoAfterUpdateLBLX(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecordList recordList = null;
            FindAllChildRecord(AField.Record, ref recordList);
            // Null means GetDetailRecords returned no list for this record, so there is nothing to
            // propagate.
            if (recordList == null) return;
            ((GSPModelProvider)smModule).ModelIntf.BeginPauseEvents();
            try
            {
                for (int i = 0; i < recordList.Count; i++)
                {
                    object obj = AField.AsVariant;
                    recordList[i].SetValue("LX", obj);
                }

            }
            finally
            {
                ((GSPModelProvider)smModule).ModelIntf.EndPauseEvents();
            }
            LogCommand();
        }

        /// <summary>
        /// Depth-first collection. On the first call the direct-children list returned by
        /// GetDetailRecords becomes the accumulator itself. Nested calls append each child they
        /// find and then recurse into it.
        /// </summary>
        private void FindAllChildRecord(IGSPRecord ARecord, ref IGSPRecordList recordList)
        {
            IGSPRecordList records = ARecord.GetDetailRecords("CL_CLLBZD", "~CLLBPID", true);
            if (recordList == null)
            {
                recordList = records;
                if (records != null && records.Count != 0)
                {
                    for (int i = 0; i < records.Count; i++)
                    {
                        FindAllChildRecord(records[i], ref recordList);
                    }
                }
            }
            else
            {
                if (records != null && records.Count != 0)
                {
                    for (int i = 0; i < records.Count; i++)
                    {
                        recordList.Add(records[i]);
                        FindAllChildRecord(records[i], ref recordList);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the base export first, then the material-dictionary exporter over both views.
        /// </summary>
        protected override void DoExportLBExcel(IGSPView ALBView, IGSPView ACLView)
        {
            base.DoExportLBExcel(ALBView, ACLView);
            GEPSCLZDExcelExporter.Execute(ALBView, ACLView);
        }
        /// <summary>
        /// Refreshes the data before importing so the template source and the target view reflect
        /// current data; returns the importer's result.
        /// </summary>
        protected override bool DoImportLBExcel()
        {
            bool res = false;
            DoRefresh();
            IGSPModel templateDs = GetReportDataSource();
            res = GEPSLBExcelImport.Execute<GEPSCLLBZDExcelImport>(templateDs, BizModel.ModelIntf, tblData.ViewIntf, null, GEPSLBExcelImportOption.eiLB, "");
            return res;
        }

        /// <summary>
        /// Only direct children linked through ~CLLBPID, not the full subtree.
        /// </summary>
        protected override IGSPRecordList GetChildLBRecords(IGSPRecord ALBRecord)
        {
            IGSPRecordList res = ALBRecord.GetDetailRecords("CL_CLLBZD", "~CLLBPID", true);
            return res;
        }

        protected override string GetDetailTableName()
        {
            string res = "CL_CLZD";
            return res;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this binds the table to CL_CLLBZD, makes level moves reorder by
        /// _SeqNo, and hooks acLevelDownExecute into the level-down action.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLLBZDFrame));
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandGridInsertChild, this.acInsertChild);
            // 
            // acLevelDown
            // 
            this.acLevelDown.OrderFieldName = "_SeqNo";
            ((Braletor.GSP.WinForm.Actions.Action)(this.acLevelDown)).Executing += new System.EventHandler(this.acLevelDownExecute);
            // 
            // acLevelUp
            // 
            this.acLevelUp.OrderFieldName = "_SeqNo";
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.alModule.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.alModule.SetAction(this.c1CommandLevelUp, this.acLevelUp);
            this.alModule.SetAction(this.c1CommandLevelDown, this.acLevelDown);
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            // 
            // tblData
            // 
            this.tblData.TableName = "CL_CLLBZD";
            // 
            // ggData
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            this.ggData.Size = new System.Drawing.Size(855, 402);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportLBExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1pmGrid
            // 
            this.c1pmGrid.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkGridInsert,
            this.c1CommandLinkGridInsertChild,
            this.c1CommandLinkGridMoveUp,
            this.c1CommandLinkGridMoveDown,
            this.c1CommandLinkGridLevelUp,
            this.c1CommandLinkGridLevelDown,
            this.c1CommandLinkGridDelete,
            this.c1CommandLinkSave,
            this.c1CommandLinkCancel,
            this.c1CommandLinkGridImport,
            this.c1CommandLinkGridExport});
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert,
            this.c1CommandLinkInsertChild,
            this.c1CommandLinkDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1btnExpandAll,
            this.c1btnCollapseAll,
            this.c1CommandLinkMoveUp,
            this.c1CommandLinkMoveDown,
            this.c1CommandLinkLevelUp,
            this.c1CommandLinkLevelDown,
            this.c1CommandLinkImportExcel,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandGridInsertChild);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(855, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // GEPSCLLBZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.c1CommandHolder1.SetC1ContextMenu(this, this.c1pmGrid);
            this.Name = "GEPSCLLBZDFrame";
            this.Size = new System.Drawing.Size(855, 450);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
