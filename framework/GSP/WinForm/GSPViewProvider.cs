/*
 * Components that hand records to data sources. GSPViewProvider sends record reads to ViewIntf
 * when it gives a view and otherwise to TableIntf, and reports each change it makes through
 * GSPDataEvents.Notify. GSPTable keeps a view of all records of its engine table and builds it
 * again whenever the table behind TableIntf changes. GSPView binds the @variables of its Filter
 * against its Owner and filters again when a component named in that filter reports a change.
 * GSPTempTable makes its own client-side table in Active when it has no Database, and GSPDataSet
 * forwards Active to its provider.
 */
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>Base of the components that give records to data sources: a table (GSPTable) or a filtered view of one
    /// (GSPView). Record access goes to the view (ViewIntf); TableIntf is the table underneath.</summary>
    public class GSPViewProvider : GSPComponent
    {
        private string FTableName;

        public GSPViewProvider()
        {
        }

        public GSPViewProvider(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPDatabase Database { get; set; }

        public virtual string TableName
        {
            get { return FTableName; }
            set { FTableName = value; }
        }

        public object Tag { get; set; }

        /// <summary>The engine table (null while the model has no such table).</summary>
        public virtual IGSPTable TableIntf
        {
            // Looked up through FindTable on every read, so the result follows the model as tables
            // appear or go.
            get { return Database == null || Database.Model == null || string.IsNullOrEmpty(TableName) ? null : Database.FindTable(TableName); }
        }

        /// <summary>The records this provider gives, in order (set only where a provider takes them from outside).</summary>
        public virtual IGSPView ViewIntf
        {
            // The base gives no view, so Records and RecordCount fall back to TableIntf.
            get { return null; }
            set { }
        }

        public virtual GSPModelProvider Model
        {
            get { return Database == null ? null : Database.Model; }
        }

        public IGSPModel ModelIntf
        {
            get { return Model == null ? null : Model.ModelIntf; }
        }

        public IGSPTableSchema TableSchema
        {
            get { return TableIntf == null ? null : TableIntf.TableSchema; }
        }

        public override bool Actived
        {
            // True only when the model is loaded and it has the named table.
            get { return Model != null && Model.Actived && TableIntf != null; }
        }

        /// <summary>Loads the model if needed.</summary>
        public override void Active()
        {
            if (Model != null)
                Model.Active();
        }

        public virtual void Rebuild()
        {
            if (ViewIntf != null)
                ViewIntf.Rebuild();
        }

        /// <summary>
        /// Prefers the view over the table; when neither exists it throws a GSPException naming
        /// this component and its table.
        /// </summary>
        private IGSPRecordSet Records
        {
            get
            {
                IGSPRecordSet LRecords = (IGSPRecordSet)ViewIntf ?? TableIntf;
                if (LRecords == null)
                    throw new GSPException(string.Format("{0}: table {1} is not loaded", Name, TableName));
                return LRecords;
            }
        }

        public int RecordCount
        {
            // Unlike Records, this gives 0 instead of throwing when there is neither a view nor a
            // table.
            get { IGSPRecordSet LRecords = (IGSPRecordSet)ViewIntf ?? TableIntf; return LRecords == null ? 0 : LRecords.RecordCount; }
        }

        public IGSPRecord this[int AIndex]
        {
            get { return Records[AIndex]; }
        }

        public IGSPRecord GetRecords(int AIndex) { return Records.GetRecords(AIndex); }
        public int IndexOf(IGSPRecord ARecord) { return Records.IndexOf(ARecord); }
        public IGSPRecord Locate(string AFieldNames, params object[] AValues) { return Records.Locate(AFieldNames, AValues); }
        public IGSPRecord LocateEx(string AFilter, int AStart = 0) { return Records.LocateEx(AFilter, AStart); }
        public IGSPRecord LocateEx(string AFilter, ALocatePosition APosition) { return Records.LocateEx(AFilter, APosition); }
        /// <summary>
        /// FindByID, Insert and Remove work on the table underneath and not on the view, so a
        /// record hidden by a filter is still found by its ID.
        /// </summary>
        public IGSPRecord FindByID(int AID) { return TableIntf.FindByID(AID); }
        public IGSPRecordList CreateRecordList() { return Records.CreateRecordList(); }
        public IGSPRecordList CreateRecordList(string AFilter, GSPFilterRecordEvent AFilterEvent = null) { return Records.CreateRecordList(AFilter, AFilterEvent); }
        public IGSPView CreateView(string AFilter, GSPFilterRecordEvent AFilterEvent = null) { return Records.CreateView(AFilter, AFilterEvent); }
        public IGSPView CreateStaticView(string AFilter, GSPFilterRecordEvent AFilterEvent = null) { return Records.CreateStaticView(AFilter, AFilterEvent); }
        public void Sort(string ASortFields) { Records.Sort(ASortFields); }
        public IGSPRecord NewRecord() { return Records.NewRecord(); }
        public IGSPRecord NewRecord(string AFieldNames, object[] AValues) { return Records.NewRecord(AFieldNames, AValues); }
        public IGEPData EvalExpr(string AExpr) { return Records.EvalExpr(AExpr); }
        /// <summary>
        /// Insert and Remove change the engine table and then notify the listeners, so views over
        /// it can filter again.
        /// </summary>
        public void Insert(int AIndex, IGSPRecord ARecord) { TableIntf.Insert(AIndex, ARecord); GSPDataEvents.Notify(this); }
        public void Remove(IGSPRecord ARecord) { TableIntf.Remove(ARecord); GSPDataEvents.Notify(this); }

        public void Append(IGSPRecord ARecord)
        {
            // Append goes through Records, which is the view when there is one.
            Records.Append(ARecord);
            GSPDataEvents.Notify(this);
        }

        public void Clear()
        {
            IGSPRecordSet LRecords = (IGSPRecordSet)ViewIntf ?? TableIntf;
            // A missing table is tolerated here, and the listeners are notified even when nothing
            // was cleared.
            if (LRecords != null)
                LRecords.Clear();
            GSPDataEvents.Notify(this);
        }
    }

    /// <summary>Base of the table components.</summary>
    public class GSPTableProvider : GSPViewProvider
    {
        public GSPTableProvider()
        {
        }

        public GSPTableProvider(IContainer AContainer) : base(AContainer)
        {
        }
    }

    /// <summary>A table of the model, named by TableName inside Database.</summary>
    public class GSPTable : GSPTableProvider
    {
        /// <summary>
        /// The table the cached FView was made for; a different table object means the view must be
        /// made again.
        /// </summary>
        private IGSPTable FViewTable;
        private IGSPView FView;

        public GSPTable()
        {
        }

        public GSPTable(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>A table created in code by a frame (<c>new GSPTable(this)</c>).</summary>
        public GSPTable(object AOwner)
        {
            Owner = AOwner;
        }

        /// <summary>Full name of the table (its table's, else TableName).</summary>
        public string FullName
        {
            get { return TableIntf == null ? TableName : TableIntf.FullName; }
        }

        /// <summary>All records of the table.</summary>
        public override IGSPView ViewIntf
        {
            get
            {
                IGSPTable LTable = TableIntf;
                // Reference comparison: the view is made again when the table first appears, is
                // replaced, or goes away (then null). CreateView("") takes all records.
                if (LTable != FViewTable)
                {
                    FViewTable = LTable;
                    FView = LTable == null ? null : LTable.CreateView("");
                }
                return FView;
            }
        }
    }

    /// <summary>A view of a table: its records for which Filter holds. @variables in the filter are read from the
    /// owner's components; the view follows them (a detail view follows its master's current record).</summary>
    public class GSPView : GSPTable, IGSPDataListener
    {
        private string FFilter;
        private string FBoundFilter;
        /// <summary>
        /// GSPView keeps its own cache; GSPTable's cache stays unused because ViewIntf is
        /// overridden below.
        /// </summary>
        private IGSPTable FViewTable;
        private IGSPView FView;

        public GSPView()
        {
            // Every constructor registers the view so that DataChanged is called. The listener is
            // held weakly and only hears changes made on the thread that created it.
            GSPDataEvents.Listen(this);
        }

        public GSPView(IContainer AContainer) : base(AContainer)
        {
            GSPDataEvents.Listen(this);
        }

        public GSPView(object AOwner) : base(AOwner)
        {
            GSPDataEvents.Listen(this);
        }

        /// <summary>
        /// When set, TableName, Model and TableIntf are taken from this table component instead of
        /// this view's own settings.
        /// </summary>
        public GSPTable Table { get; set; }

        public string Filter
        {
            get { return FFilter; }
            set
            {
                FFilter = value;
                // Before the view exists the filter is only stored; the first ViewIntf read binds
                // it and makes the view.
                if (FView != null)
                    Refilter();
            }
        }

        public override string TableName
        {
            get { return Table != null ? Table.TableName : base.TableName; }
            set { base.TableName = value; }
        }

        public override GSPModelProvider Model
        {
            get { return Table != null ? Table.Model : base.Model; }
        }

        public override IGSPTable TableIntf
        {
            get { return Table != null ? Table.TableIntf : base.TableIntf; }
        }

        public override IGSPView ViewIntf
        {
            get
            {
                IGSPTable LTable = TableIntf;
                if (LTable != FViewTable)
                {
                    FViewTable = LTable;
                    // @variables are read from the Owner's components. A variable that names no
                    // component becomes Null in the bound text.
                    FBoundFilter = LTable == null ? null : GSPScopeContext.BindVariables(FFilter ?? "", Owner);
                    FView = LTable == null ? null : LTable.CreateView(FBoundFilter);
                }
                return FView;
            }
        }

        /// <summary>Evaluates the filter again (with the variables' current values).</summary>
        public override void Rebuild()
        {
            // Does nothing until ViewIntf has made the view; it never creates one.
            if (FView != null)
                Refilter();
        }

        private void Refilter()
        {
            string LFilter = GSPScopeContext.BindVariables(FFilter ?? "", Owner);
            // The engine filter is set again when the bound text differs from the last one, or
            // when the filter has no @variables. Example: Filter "ID = @dsM.ID" bound again to the
            // same "ID = 5" skips the assignment and only rebuilds.
            if (LFilter != FBoundFilter || LFilter == FFilter)
            {
                FBoundFilter = LFilter;
                FView.Filter = LFilter;
            }
            // The view always rebuilds, then notifies, so items and grids over it follow. Notify
            // stops calling listeners when more than 8 calls are nested.
            FView.Rebuild();
            GSPDataEvents.Notify(this);
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            GSPComponent LSender = ASender as GSPComponent;
            // Filters again only for another component whose name appears in an @variable of the
            // filter. Skipping itself matters because Refilter notifies with this view as the
            // sender.
            if (FView != null && LSender != null && LSender != this && GSPScopeContext.Mentions(FFilter, LSender.Name))
                Refilter();
        }
    }

    /// <summary>A client-only table; PersistentValue names its definition.</summary>
    public class GSPTempTable : GSPTable
    {
        public GSPTempTable()
        {
        }

        public GSPTempTable(IContainer AContainer) : base(AContainer)
        {
        }

        private IGSPTable FTable;

        public PersistentStyle PersistentStyle { get; set; }
        public string PersistentValue { get; set; }

        /// <summary>The model's table of that name when Database is set, else the table Active() made.</summary>
        public override IGSPTable TableIntf
        {
            // With a Database the model's table of that name is used; without one, the table made
            // by Active().
            get { return Database != null ? base.TableIntf : FTable; }
        }

        public override bool Actived
        {
            // Needs only a table, not a loaded model, so a table made in memory counts as active.
            get { return TableIntf != null; }
        }

        /// <summary>Makes the client-only table (only an ID field; code adds the others through TableSchema).</summary>
        public override void Active()
        {
            if (Database != null)
                base.Active();
            else if (FTable == null)
            {
                FTable = GSPEngine.Instance().CreateTempTable(string.IsNullOrEmpty(TableName) ? Name : TableName, null, null);
                ((GSPMemTable)FTable).DataChanged += (t, r) => GSPDataEvents.Changed(this); // the grids over it follow its rows
                // Notifies immediately so that views and items over this component see that the
                // table now exists.
                GSPDataEvents.Notify(this);
            }
        }

        public void Deactive()
        {
            // Only drops the table; a later Active() makes a new, empty one, and no listener is
            // told here.
            FTable = null;
        }
    }

    /// <summary>A named data set over a table (query frames hand it to reports).</summary>
    public class GSPDataSet : GSPComponent, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public GSPDataSet()
        {
        }

        public GSPDataSet(IContainer AContainer) : base(AContainer)
        {
        }

        public string DataSetName { get; set; }
        public GSPViewProvider ViewProvider { get; set; }

        /// <summary>
        /// Active is forwarded to the provider; nothing happens when no provider is set.
        /// </summary>
        public override void Active()
        {
            if (ViewProvider != null)
                ViewProvider.Active();
        }
    }
}
