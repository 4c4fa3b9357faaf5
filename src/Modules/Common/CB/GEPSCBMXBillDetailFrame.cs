/*
 * A bill detail frame that keeps two field pairs on the HSDX table in step with a separate
 * allocation-detail table (FTMX), and adds toolbar commands to select and delete CBKM entries.
 * Each time the mirror model reloads, it registers a sync-table trigger for FTMX and two field
 * triggers on HSDX. Editing BL or JE copies the value into _BL or _JE under a guard flag. A direct
 * edit of _BL or _JE writes the value to the matching FTMX record, and creates that record first
 * if the lookup finds none. Deleting CBKM rows removes their FTMX rows for the current bill, and
 * closing the select editor either fills in or deletes the FTMX rows that have a null HSDXID.
 */
namespace Braletor.GEPS.Business.Modules.Common.CB
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids;
    using System;
    using System.ComponentModel;

    public class GEPSCBMXBillDetailFrame : GEPSCBBillDetailFrame
    {
        /// <summary>
        /// Handler for the _BL/_JE fields, kept in a field so the Exist check and the detach call
        /// use the same delegate instance that was attached.
        /// </summary>
        private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _afterUpdateHSDX_JEAnd_BLFieldHandler;
        /// <summary>
        /// Handler for the BL/JE fields; it is held for the same reason as the handler above.
        /// </summary>
        private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _afterUpdateHSDXJEAndBLFieldHandler;
        /// <summary>
        /// True only while a BL or JE value is being copied into _BL or _JE, so that the _-field
        /// handler ignores that copy instead of pushing it to FTMX.
        /// </summary>
        private bool _syncJEOrBL = false;
        public Braletor.GSP.WinForm.Actions.GSPAction acSelectCBKM;
        public Braletor.GSP.WinForm.Actions.GSPAction acDeleteCBKM;
        private IContainer components = null;
        protected internal C1.Win.C1Command.C1Command c1CommandSelectCBKM;
        protected internal C1.Win.C1Command.C1Command c1CommandDeleteCBKM;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkSelectCBKM;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkDeleteCBKM;

        public GEPSCBMXBillDetailFrame()
        {
            this.InitializeComponent();
        }

        protected virtual string CBKMZDTableName
        {
            get { return "CB_CBKMZD"; }
        }

        protected virtual string HSDXTableName
        {
            get { return "CB_HSDX"; }
        }

        /// <summary>
        /// Empty by default, so FTMXTable throws until a subclass overrides this name.
        /// </summary>
        protected virtual string FTMXTableName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns null when the table name is empty; FTMXTable throws in that case instead.
        /// </summary>
        protected Braletor.GSP.Core.IGSPTable CBKMZDTable
        {
            get
            {
                if (!string.IsNullOrEmpty(this.CBKMZDTableName))
                {
                    return ((GSPModelProvider)this.smData).TableByName(this.CBKMZDTableName, string.Empty);
                }
                return null;
            }
        }

        protected Braletor.GSP.Core.IGSPTable HSDXTable
        {
            get
            {
                if (!string.IsNullOrEmpty(this.HSDXTableName))
                {
                    return ((GSPModelProvider)this.smData).TableByName(this.HSDXTableName, string.Empty);
                }
                return null;
            }
        }

        protected Braletor.GSP.Core.IGSPTable FTMXTable
        {
            get
            {
                if (string.IsNullOrEmpty(this.FTMXTableName))
                {
                    throw new Exception("FTMXTableName不能为空！");
                }
                return ((GSPModelProvider)this.smData).TableByName(this.FTMXTableName, string.Empty);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Forwards grid log-command events to the business model's LogCommand.
            this.ggHSDX.LogCommandEvent += new GSPDBCustomGrid.GSPGridLogCommandHandler(this.OnLogCommand);
        }

        private void OnLogCommand(object sender, GridLogCommandEventArgs e)
        {
            this.BizModel.LogCommand();
        }

        /// <summary>
        /// Builds an FTMX row that links the current CBKMZD row (its ID and JLDW), the given HSDX
        /// id and the current bill, then appends the row and returns it. It returns null only if
        /// FTMXTable is null.
        /// </summary>
        protected virtual Braletor.GSP.Core.IGSPRecord AddFTMXRecord(int hsdxid)
        {
            if (this.FTMXTable != null)
            {
                IGSPRecord newRecord = this.FTMXTable.NewRecord();
                newRecord.SetAsInteger("CBKMID", this.dsCBKMZD.ID);
                newRecord.SetAsInteger("HSDXID", hsdxid);
                newRecord.SetAsString("JLDW", this.dsCBKMZD.CurrentRecord.GetAsString("JLDW"));
                newRecord.SetAsInteger("BillID", base.CurrentBill.ID);
                // The hook runs before Append, so a subclass can fill in further fields before the
                // row joins the table.
                this.OnAfterNewFTMXRecord(newRecord);

                this.FTMXTable.Append(newRecord);
                return newRecord;
            }
            return null;
        }

        protected virtual void OnAfterNewFTMXRecord(IGSPRecord newRecord)
        {
        }

        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            // This runs on every mirror reload; the Exist checks in AttachHSDXFieldTriggers stop
            // repeated reloads from registering the same handler twice.
            base.AttachSyncTableTrigger(this.FTMXTableName);

            AttachModelSyncEvents();
        }

        /// <summary>
        /// 模型同步
        /// </summary>
        protected virtual void AttachModelSyncEvents()
        {
            AttachHSDXFieldTriggers();
        }

        /// <summary>
        /// HSDX表字段同步Trigger
        /// </summary>
        private void AttachHSDXFieldTriggers()
        {

            // The delegate is created once and reused, so later Exist checks and OnDetachTriggers
            // refer to the same instance.
            if (this._afterUpdateHSDX_JEAnd_BLFieldHandler == null)
			{
				this._afterUpdateHSDX_JEAnd_BLFieldHandler = new TGSPAfterUpdateFieldHandler(this.OnAfterUpdateHSDX_JEand_BLField);
			}
			// Attaches only when this handler is not already in the HSDX table's after-update
			// list.
			if (!this.HSDXTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(this._afterUpdateHSDX_JEAnd_BLFieldHandler))
			{
				TriggerInstaller.AttachAfterUpdateFieldTrigger(this.HSDXTable, new string[]
				{
					"_BL",
					"_JE"
				}, this._afterUpdateHSDX_JEAnd_BLFieldHandler, true, true);
			}
			if (this._afterUpdateHSDXJEAndBLFieldHandler == null)
			{
				this._afterUpdateHSDXJEAndBLFieldHandler = new TGSPAfterUpdateFieldHandler(this.OnAfterUpdateHSDXJEAndBLField);
			}
			if (!this.HSDXTable.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(this._afterUpdateHSDXJEAndBLFieldHandler))
			{
				TriggerInstaller.AttachAfterUpdateFieldTrigger(this.HSDXTable, new string[]
				{
					"BL",
					"JE"
				}, this._afterUpdateHSDXJEAndBLFieldHandler, true, true);
			}
        }

        /// <summary>
        /// HSDX表的BL,JE字段联动到_BL,_JE字段
        /// </summary>
        private void OnAfterUpdateHSDXJEAndBLField(IGSPField AField, bool AIsExprUpdate)
        {
            // The flag is raised around the write, because setting _BL or _JE fires the other
            // trigger, which must not treat the copy as a user edit.
            this._syncJEOrBL = true;
            // Prefixes the field name with an underscore; for example, an update to "JE" writes
            // the same value into "_JE" on the same record.
            AField.Record.SetValue("_" + AField.FieldName, AField.AsVariant);
            this._syncJEOrBL = false;
        }

        /// <summary>
        /// HSDX表_BL,_JE字段与分摊明细同步
        /// </summary>
        private void OnAfterUpdateHSDX_JEand_BLField(IGSPField AField, bool AIsExprUpdate)
        {
            // Skips values that arrive through the BL/JE copy above.
            if (this._syncJEOrBL)
            {
                return;
            }
            IGSPRecord ftmxRecord = this.GetFTMXRowKeyRecord(AField.Record);
            object newValue = AField.AsVariant;
            if (ftmxRecord == null)
            {
                // When no FTMX row matches, a new one is appended using this HSDX record's HSDXID.
                // With the base lookup, which returns null, every direct edit reaches this branch.
                ftmxRecord = this.AddFTMXRecord(AField.Record.GetAsInteger("HSDXID"));
            }
            if (ftmxRecord != null)
            {
                // Strips leading underscores, so "_BL" becomes "BL" and the value is stored in
                // FTMX's BL column.
                ftmxRecord.SetValue(AField.FieldName.TrimStart(new char[] { '_' }), newValue);
            }
        }

        /// <summary>
        /// The base lookup finds no row; subclasses override it to locate the FTMX row that belongs
        /// to an HSDX record.
        /// </summary>
        protected virtual Braletor.GSP.Core.IGSPRecord GetFTMXRowKeyRecord(IGSPRecord AHSDXRecord)
        {
            return null;
        }

        protected override void OnDetachTriggers()
        {
            // Detaches only while the data component is active.
            if (((GSPComponent)this.smData).Actived)
            {
                TriggerInstaller.DetachAfterUpdateFieldTrigger(this.HSDXTable, new string[]
				{
					"_BL",
					"_JE"
				}, this._afterUpdateHSDX_JEAnd_BLFieldHandler, true);
                TriggerInstaller.DetachAfterUpdateFieldTrigger(this.HSDXTable, new string[]
				{
					"BL",
					"JE"
				}, this._afterUpdateHSDXJEAndBLFieldHandler, true);
            }

            base.OnDetachTriggers();
        }

        private void acDeleteCBKM_Executing(object sender, EventArgs e)
        {
            this.OnDeleteCBKM();
        }

        /// <summary>
        /// For each selected CBKMZD row with a non-null CBKMID, removes that subject's FTMX rows
        /// for the current bill; for example, CBKMID 12 on bill 5 gives the filter "(CBKMID=12) and
        /// (BillID=5)". It then logs the change and reloads the mirror model, which reattaches the
        /// triggers.
        /// </summary>
        protected virtual void OnDeleteCBKM()
        {
            IGSPRecordList selectedRecords = this.ggCBKMZD.GetSelectedRecords();
            for (int i = 0; i < selectedRecords.Count; i++)
            {
                if (!selectedRecords[i].GetIsNull("CBKMID"))
                {
                    IGSPRecordList records = this.BizModel.TableByName(this.FTMXTableName, string.Empty).CreateRecordList(
                        string.Format("(CBKMID={0}) and (BillID={1})", selectedRecords[i].GetAsInteger("CBKMID"), base.CurrentBill.ID), null);
                    this.BizModel.ModelIntf.BatchRemoveRecord(records);
                }
            }
            base.LogCommand();
            base.ReloadMirrorModel();
        }

        public override void AfterCloseEditor(GEPSCloseEditorType closeEditorType, string editorIdentity)
        {
            // Any other editor returns before the base handler runs.
            if (!string.Equals(editorIdentity, "edtrSelectCBKM"))
            {
                return;
            }
            base.AfterCloseEditor(closeEditorType, editorIdentity);

            //添加过科目后，将之前扩展明细账HSDXID为null的记录，将其赋上对应的值
            IGSPTable kfthsdxTable = this.BizModel.FindTable(string.Empty, "CB_KFTHSDX");
            // If CB_KFTHSDX has any rows, the HSDXID of its first row is written into every FTMX
            // row of this bill whose HSDXID is null; otherwise those rows are deleted.
            if (kfthsdxTable.RecordCount > 0)
            {
                FTMXTable.ExecuteSQL(string.Format("Update {0} Set HSDXID = {1} where (HSDXID is Null) and (BillID = {2})",
                    FTMXTableName, kfthsdxTable.GetRecords(0).GetAsInteger("HSDXID"), base.CurrentBill.ID), false);
            }
            else
            {
                FTMXTable.ExecuteSQL(string.Format("Delete from {0} where (HSDXID is Null) and (BillID = {1})",
                    FTMXTableName, base.CurrentBill.ID), false);
            }
            this.BizModel.LogCommand();
            // LogCommand runs after both outcomes, but the mirror model reloads only when the
            // editor was accepted.
            if (closeEditorType == GEPSCloseEditorType.Accepted)
            {
                base.ReloadMirrorModel();
            }
        }

        /// <summary>
        /// Returns a view over the FTMX rows whose BillID equals the current bill's ID.
        /// </summary>
        public virtual Braletor.GSP.Core.IGSPView GetModifyView()
        {
            return this.BizModel.TableByName(this.FTMXTableName, string.Empty).CreateView(string.Format("BillID ={0}", base.CurrentBill.ID), null);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, and only if one was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCBMXBillDetailFrame));
            this.acSelectCBKM = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDeleteCBKM = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandDeleteCBKM = new C1.Win.C1Command.C1Command();
            this.c1CommandSelectCBKM = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectCBKM = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkDeleteCBKM = new C1.Win.C1Command.C1CommandLink();
            this.pnlDetailFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectCBKM,
            this.c1CommandLinkDeleteCBKM,
            this.c1CommandLinkCKHSDJ});
            // 
            // ggCBKMZD
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMZD, this.pmCBKMZD);
            // 
            // ggHSDX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggHSDX, this.pmCBKMZD);
            // 
            // pmCBKMZD
            // 
            this.pmCBKMZD.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportCBKMZD});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKHSDJ, this.acCKHSDJ);
            this.c1CommandLinkCKHSDJ.SortOrder = 2;
            this.alModuleDetail.Actions.Add(this.acSelectCBKM);
            this.alModuleDetail.Actions.Add(this.acDeleteCBKM);
            this.c1chModuleDetail.Commands.Add(this.pmCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKHSDJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectCBKM);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDeleteCBKM);
            // 
            // acSelectCBKM
            // 
            this.acSelectCBKM.EnableExpr = "@dsModule.CanModify";
            this.acSelectCBKM.Image = ((System.Drawing.Image)(resources.GetObject("acSelectCBKM.Image")));
            this.acSelectCBKM.ImageIndex = 20;
            this.acSelectCBKM.Name = "acSelectCBKM";
            this.acSelectCBKM.Owner = this;
            this.acSelectCBKM.Text = "选择成本科目";
            this.acSelectCBKM.VisibleExpr = null;
            // 
            // acDeleteCBKM
            // 
            this.acDeleteCBKM.EnableExpr = "@dsModule.CanModify and (@dsCBKMZD <> null)";
            this.acDeleteCBKM.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteCBKM.Image")));
            this.acDeleteCBKM.ImageIndex = 7;
            this.acDeleteCBKM.Name = "acDeleteCBKM";
            this.acDeleteCBKM.Owner = this;
            this.acDeleteCBKM.Text = "删除成本科目";
            this.acDeleteCBKM.VisibleExpr = "@dsModule.ManualMode";
            this.acDeleteCBKM.Executing += new System.EventHandler(this.acDeleteCBKM_Executing);
            // 
            // c1CommandDeleteCBKM
            // 
            this.alModuleDetail.SetAction(this.c1CommandDeleteCBKM, this.acDeleteCBKM);
            this.c1CommandDeleteCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteCBKM.Image")));
            this.c1CommandDeleteCBKM.Name = "c1CommandDeleteCBKM";
            this.c1CommandDeleteCBKM.Text = "删除成本科目";
            // 
            // c1CommandSelectCBKM
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectCBKM, this.acSelectCBKM);
            this.c1CommandSelectCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectCBKM.Image")));
            this.c1CommandSelectCBKM.Name = "c1CommandSelectCBKM";
            this.c1CommandSelectCBKM.Text = "选择成本科目";
            // 
            // c1CommandLinkSelectCBKM
            // 
            this.c1CommandLinkSelectCBKM.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectCBKM.Command = this.c1CommandSelectCBKM;
            this.c1CommandLinkSelectCBKM.OwnerDraw = true;
            // 
            // c1CommandLinkDeleteCBKM
            // 
            this.c1CommandLinkDeleteCBKM.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkDeleteCBKM.Command = this.c1CommandDeleteCBKM;
            this.c1CommandLinkDeleteCBKM.OwnerDraw = true;
            this.c1CommandLinkDeleteCBKM.SortOrder = 1;
            // 
            // GEPSCBMXBillDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCBFTBillDetailFrame";
            this.pnlDetailFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
