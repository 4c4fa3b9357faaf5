/*
 * Runs a popup where users tick XM_DWGC records grouped under Org rows. Org rows are a master
 * level linked to the XM_DWGC rows by XMID. Ticking an Org row sets the check field on its detail
 * Org rows and marks the matching XM_DWGC rows selected through SQL. Ticking an XM_DWGC row
 * recomputes its Org row's check as true, false or null for a partial tick. OnInit passes the
 * existing ids, the date and the owner's OrgID as filter parameters. The Org handler is attached
 * after data loads and detached in OnDone.
 */
using System;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Editors.DWGC
{
	public class GEPSDWGCMultiSelectPopupFrame : GEPSModuleGridMultiCheckBoxPopupFrame
	{
		private Braletor.GSP.WinForm.GSPTable tblOrg;
		private Braletor.GSP.WinForm.GSPViewProviderItem vpiOrg;
		private Braletor.GSP.WinForm.GSPView vwOrg;
        /// <summary>
        /// Kept in a field so the same delegate instance is passed to both the attach and the
        /// detach call.
        /// </summary>
        TGSPAfterUpdateFieldHandler _afterUpdateRQ;

        private DateTime _FTJRQ = DateTime.Now;
        private string FExistDWGCIDs;
        private GEPSModuleContext FOwnerModuleContext;
			
		
		public GEPSDWGCMultiSelectPopupFrame()
		{
			InitializeComponent();
            _afterUpdateRQ = new TGSPAfterUpdateFieldHandler(this.DoCheckOrgFieldAfterUpdate);
		}

        /// <summary>
        /// Only XM_DWGC rows are selectable, with the table name compared case-insensitively; Org
        /// rows only group them.
        /// </summary>
        protected override bool CanSelect(IGSPRecord ACurrentRecord)
        {
            bool Result = false;
            if (ACurrentRecord.Table.Name.ToLower().Equals("XM_DWGC".ToLower()))
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// The owner context is cast with as, so a context of another type leaves
        /// FOwnerModuleContext null, and OnInit later reads its OrgID.
        /// </summary>
        public GEPSDWGCMultiSelectPopupFrame(GEPSEditor AEditor,IGEPSModuleContext AOwnerModuleContext, string ACheckFieldName,
            bool AAutoCheckDetail, string AExistDWGCIDs,DateTime ATJRQ)
            : this()
        {
            this.FExistDWGCIDs = AExistDWGCIDs;
            this.FTJRQ = ATJRQ;
            this.FOwnerModuleContext = AOwnerModuleContext as GEPSModuleContext;
        }

		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData ();
            // Handles ticks on Org rows; XM_DWGC ticks go through the base class's
            // DoCheckFieldAfterUpdate override.
            GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterUpdateFieldTrigger(tblOrg, CheckFieldName, _afterUpdateRQ,false,true);
		}

        /// <summary>
        /// Sets the parent Org row's check from its XM_DWGC siblings with the same XMID. For
        /// example, 0 of 5 checked gives false, 5 of 5 gives true, and 3 of 5 sets it to null.
        /// Model events are paused so this write does not cascade.
        /// </summary>
        protected override void DoCheckFieldAfterUpdate(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord lo_Record = null;
            int li_Count = 0;
            int li_CheckCount = 0;
            smModule.ModelIntf.BeginPauseEvents();
            try
            {
                li_CheckCount = tblData.EvalExpr(
                    string.Format("XM_DWGC.DWGCID[(XMID={0}) and Selected].Count", AField.Record.GetAsInteger("XMID")))
                    .AsInteger;

                li_Count = tblData.EvalExpr(
                    string.Format("XM_DWGC.DWGCID[XMID={0}].Count", AField.Record.GetAsInteger("XMID"))).
                    AsInteger;

                lo_Record =  tblOrg.Locate("XMID", new object[] { AField.Record.GetAsInteger("XMID") });

                if (li_CheckCount == 0)
                {
                    lo_Record.SetAsBoolean(CheckFieldName, false);
                }
                else
                    if (li_Count == li_CheckCount)
                    {
                        lo_Record.SetAsBoolean(CheckFieldName, true);
                    }
                    else
                    {
                        lo_Record.SetIsNull(CheckFieldName, true);
                    }
            }
            finally 
            {
                smModule.ModelIntf.EndPauseEvents();
            }
        }

        /// <summary>
        /// Acts only if the record has an XMID and tblData holds at least one row with it. The
        /// update then sets Selected on every XM_DWGC row with that XMID in one statement.
        /// </summary>
        public void CheckChildrenDWGC(IGSPRecord ARecord, bool AChecked)
        {
            if (!ARecord.GetIsNull("XMID"))
            {
                if (tblData.Locate("XMID", new object[] { ARecord.GetAsInteger("XMID") }) != null)
                {
                    tblData.ModelIntf.ExecuteSQL
                        (
                            String.Format(" Update XM_DWGC Set Selected = {0} where XMID = {1} ",
                            AChecked ? "True" : "False", ARecord.GetAsInteger("XMID")),
                            false);
                }
            }
        }

        /// <summary>
        /// Walks the Org detail rows depth-first, setting each child's check field and updating its
        /// XM_DWGC rows before recursing into the child's own details.
        /// </summary>
        public void CheckChildren(IGSPRecord ARecord, bool AChecked)
        {
            IGSPRecordList lo_CheckedSubMap;
            int li_Index = 0;
            CheckChildrenDWGC(ARecord, AChecked);
            lo_CheckedSubMap = ARecord.GetDetailRecords(tblOrg.TableName, "", false);
            for (li_Index = 0; li_Index <= lo_CheckedSubMap.Count - 1; li_Index++)
            {
                lo_CheckedSubMap[li_Index].SetAsBoolean(CheckFieldName, AChecked);
                CheckChildrenDWGC(lo_CheckedSubMap[li_Index], AChecked);
                CheckChildren(lo_CheckedSubMap[li_Index], AChecked);
            }
        }

        public void DoCheckOrgFieldAfterUpdate(IGSPField AField, bool AIsExprUpdate)
        {
            // Ignores updates made while the model is not in normal command mode, so only ordinary
            // edits cascade.
            if (AField.Record.Table.Model.DoCommandMode != TGSPDoCommandMode.dcmNormal)
                return;
            smModule.ModelIntf.BeginPauseEvents();
            try
            {
                CheckChildren(AField.Record, AField.AsBoolean);
            }
            finally
            {
                smModule.ModelIntf.EndPauseEvents();
            }
        }

		protected override void OnDone()
		{
            base.OnDone();
            GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterUpdateFieldTrigger(tblOrg, CheckFieldName, _afterUpdateRQ, true);
		}

		protected override string FocusFieldName()
		{
			string Result = null;	
			Result = "Name"; 
			return Result;
		}

		/// <summary>
		/// Counts the rows in the data view that pass CanCheck.
		/// </summary>
		protected override int GetCanCheckRecordCount()
		{
			int Result = 0;
			int li_Index = 0;
			Result = 0;
			for (li_Index = 0; li_Index <= vpiData.View.RecordCount - 1; li_Index++)
			{
				if (CanCheck(vpiData.View.GetRecords(li_Index)))
				{
					Result++; 
				}
			}
			return Result;
		}

		/// <summary>
		/// Builds a count of checked Org rows that also meet the Org view provider's filter and
		/// CanCheckExprCheck. dsData.ViewProviders[0] is vpiOrg, inserted at index 0 in
		/// InitializeComponent. The Substring call drops the trailing "+ ". With no filters, the
		/// expression is "Org.&lt;key&gt;[&lt;check field&gt;].Count ".
		/// </summary>
		protected override IGSPExprEvaluator GetCheckedCountEvaluator()
		{
			IGSPExprEvaluator Result = null;
			string ls_Expr = null;
			string ls_Filter = null;
			ls_Expr = "";
			ls_Filter = vpiData.View.Filter;
            if (dsData.ViewProviders[0].Filter != "")
            {
                ls_Filter = String.Format("{0} and {1}",CheckFieldName, dsData.ViewProviders[0].Filter);
            }
            else
            {
                ls_Filter = CheckFieldName;
            }
            if (CanCheckExprCheck != "")
            {
                ls_Filter = String.Format("{0} and {1}", ls_Filter, CanCheckExprCheck);
            }
            ls_Expr += String.Format("{0}.{1}[{2}].Count + ", tblOrg.TableName, tblOrg.TableSchema.PrimaryKey, ls_Filter);
			ls_Expr = ls_Expr.Substring(0, ls_Expr.Length - 2);
			Result = tblData.TableIntf.RegisterExpr(ls_Expr);
			return Result;
		}

        /// <summary>
        /// A stored value whose date formats as 0001-01-01 is replaced by the current time.
        /// </summary>
        public DateTime FTJRQ
        {
            get 
            {
                if (_FTJRQ.ToString("yyyy-MM-dd") == "0001-01-01")
                {
                    return DateTime.Now;
                }
                else 
                {
                    return _FTJRQ;
                }
            }
            set { _FTJRQ = value; }
        }

        /// <summary>
        /// Walks every row node in the dataset and returns only checked XM_DWGC rows, so Org rows
        /// are never returned.
        /// </summary>
        public override IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList Result = null;
            int li_Index = 0;
            Result = GEPSUtils.CreateRecordList();
            for (li_Index = 0; li_Index <= dsData.RowNodes.Count - 1; li_Index++)
            {
                if (dsData.RowNodes[li_Index].RecordIntf.Table.Name.ToLower().Equals("XM_DWGC".ToLower()))
                {
                    if (dsData.RowNodes[li_Index].RecordIntf.GetAsBoolean(CheckFieldName))
                    {
                        Result.Add(dsData.RowNodes[li_Index].RecordIntf);
                    }
                }
            }
            return Result;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The ids string is wrapped in brackets to form an integer list, so "1,2" is passed as
            // "[1,2]".
            GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(this.smModule, "ExistDWGCIDs",
                string.Format("[{0}]", FExistDWGCIDs), GEPDataType.dtListInteger, true);
            GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(this.smModule, "TJRQ",
            Braletor.GEPS.Common.GEPSUtils.QuoteDatetime(this.FTJRQ), GEPDataType.dtDateTime, true);
            GEPS.ClientFramework.Helpers.GEPSDBUtils.AddFilterParameter(this.smModule, "OrgID",
                 FOwnerModuleContext.OrgID.ToString(), GEPDataType.dtInteger, true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.Caption = "选择项目/单位工程";
            this.ModuleCode = "EDITOR.DWGC.MULTI";
            // The designer leaves tblOrg's table name null; both names are set here.
            tblOrg.TableName = "Org";
            tblData.TableName = "XM_DWGC";
        }

		/// <summary>
		/// The CheckAllStateChanging flag stops re-entry while the loops fire field updates. All
		/// XM_DWGC rows are set first. Then only Org rows that carry an XMID are set.
		/// </summary>
		protected override void OnCheckAll( bool AChecked)
		{
            int li_Index;
            if (CheckAllStateChanging)
                return;
            CheckAllStateChanging = true;
            try
            {
                for (li_Index = 0; li_Index <= tblData.RecordCount - 1; li_Index++)
                {
                    tblData[li_Index].SetAsBoolean(CheckFieldName, AChecked);
                }
                for (li_Index = 0; li_Index <= tblOrg.RecordCount - 1; li_Index++)
                {
                     if (!tblOrg[li_Index].GetIsNull("XMID"))
                     {
                         tblOrg[li_Index].SetAsBoolean(CheckFieldName, AChecked);
                     }
                }
            }
            finally
            {
                CheckAllStateChanging = false;
            }
            
		}

		#region Windows 窗体设计器生成的代码
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// vpiOrg is inserted as the first view provider, so Org rows form the top level. vpiData
		/// hangs under it by XMID, and vwOrg shows only Org rows matching the Visible filter.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSDWGCMultiSelectPopupFrame));
			this.tblOrg = new Braletor.GSP.WinForm.GSPTable();
			this.vpiOrg = new Braletor.GSP.WinForm.GSPViewProviderItem();
			this.vwOrg = new Braletor.GSP.WinForm.GSPView();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).BeginInit();
			this.tbxToolDock.SuspendLayout();
			this.tbxToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
			this.SuspendLayout();
			// 
			// c1CommandSelectAll
			// 
			this.alModule.SetAction(this.c1CommandSelectAll, this.acSelectAll);
			this.c1CommandSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectAll.Image")));
			// 
			// c1CommandDeSelectAll
			// 
			this.alModule.SetAction(this.c1CommandDeSelectAll, this.acDeSelectAll);
			this.c1CommandDeSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeSelectAll.Image")));
			// 
			// ggData
			// 
			this.ggData.Size = new System.Drawing.Size(480, 292);
			// 
			// btnCancel
			// 
			this.alModule.SetAction(this.btnCancel, this.acCancel);
			// 
			// btnOK
			// 
			this.alModule.SetAction(this.btnOK, this.acOK);
			// 
			// panel3
			// 
			this.panel3.Location = new System.Drawing.Point(0, 24);
			this.panel3.Size = new System.Drawing.Size(480, 292);
			// 
			// tbxToolDock
			// 
			this.tbxToolDock.Size = new System.Drawing.Size(480, 24);
			// 
			// dsData
			// 
			this.dsData.ViewProviders.Insert(0, this.vpiOrg);
			// 
			// vpiData
			// 
			this.vpiData.ForeignKeyFieldName = "XMID";
			this.vpiData.IsDefault = false;
			this.vpiData.MasterIndex = 0;
			this.vpiData.MasterPrimaryKeyFieldName = "XMID";
			// 
			// tbxToolBar
			// 
			this.tbxToolBar.Border.BottomEdge = false;
			this.tbxToolBar.Border.LeftEdge = false;
			this.tbxToolBar.Border.RightEdge = false;
			this.tbxToolBar.Border.TopEdge = false;
			this.tbxToolBar.Border.Width = 0;
			this.tbxToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1edtFocus,
            this.c1CLFocus,
            this.c1CLSelectAll,
            this.c1CLDeSelectAll});
			// 
			// c1CommandHolder
			// 
			this.c1CommandHolder.Commands.Add(this.c1CommandControlFocus);
			this.c1CommandHolder.Commands.Add(this.clCommandFocus);
			this.c1CommandHolder.Commands.Add(this.c1CommandSelectAll);
			this.c1CommandHolder.Commands.Add(this.c1CommandDeSelectAll);
			// 
			// clCommandFocus
			// 
			this.alModule.SetAction(this.clCommandFocus, this.acFocus);
			// 
			// smModule
			// 
			this.smModule.PersistentValue = "SQLData.sml";
			// 
			// tblOrg
			// 
			this.tblOrg.Database = this.dbModule;
			this.tblOrg.Name = "tblOrg";
			this.tblOrg.Owner = this;
			this.tblOrg.TableName = null;
			// 
			// vpiOrg
			// 
			this.vpiOrg.Filter = "";
			this.vpiOrg.ForeignKeyFieldName = "XMID";
			this.vpiOrg.MasterPrimaryKeyFieldName = "";
			this.vpiOrg.Name = "vpiOrg";
			this.vpiOrg.Owner = this.dsData.ViewProviders;
			this.vpiOrg.ParentKeyFieldName = "";
			this.vpiOrg.PrimaryKeyFieldName = "";
			this.vpiOrg.ViewProvider = this.vwOrg;
			// 
			// vwOrg
			// 
			this.vwOrg.Filter = "Visible";
			this.vwOrg.Name = "vwOrg";
			this.vwOrg.Owner = this;
			this.vwOrg.Table = this.tblOrg;
			// 
			// GEPSDWGCMultiSelectPopupFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSDWGCMultiSelectPopupFrame";
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).EndInit();
			this.tbxToolDock.ResumeLayout(false);
			this.tbxToolBar.ResumeLayout(false);
			this.tbxToolBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
