using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;
using GSPTable = Braletor.GSP.WinForm.GSPTable;
using GSPView = Braletor.GSP.WinForm.GSPView;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>A part of a query frame's (or popup's) filter area: its own filter tables on dbFilter (client-side,
    /// empty at first), whose values the host's queries read as @FrameName.dsX.Field. The host runs Init, Active and Done.</summary>
    [ToolboxItem(false)]
    public partial class GEPSFilterDetailFrame : GSPUserControl, IGEPSEditorHost
    {
        private bool FInitialized;

        public GEPSFilterDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>The frame that holds this filter (query frame, popup, or another filter frame).</summary>
        [Browsable(false)]
        public Control Owner { get; set; }
        public string Caption { get; set; }
        /// <summary>Settings folder of the filter (e.g. Filter.HT).</summary>
        public string ConfigPath { get; set; }
        /// <summary>Shown only while this expression is true (empty: always).</summary>
        public string VisibleExpr { get; set; }
        /// <summary>True once the filter tables are loaded.</summary>
        [Browsable(false)]
        public bool Actived { get; private set; }

        /// <summary>The module of the host frame.</summary>
        [Browsable(false)]
        public IGEPSModule Module
        {
            get { return FindModule(Owner ?? Parent); }
        }

        internal static IGEPSModule FindModule(Control AControl)
        {
            for (Control LControl = AControl; LControl != null; LControl = LControl.Parent)
            {
                IGEPSModule LModule = LControl as IGEPSModule;
                if (LModule != null)
                    return LModule;
                GEPSFilterDetailFrame LFilter = LControl as GEPSFilterDetailFrame;
                if (LFilter != null && LFilter.Owner != null)
                    return LFilter.Module;
            }
            return null;
        }

        /// <summary>Editors opened by the filter write into the filter tables.</summary>
        object IGEPSEditorHost.Component
        {
            get { return this; }
        }
        GEPSSubModel IGEPSEditorHost.EditModel
        {
            get { return smFilter; }
        }

        /// <summary>Set-up once: OnInit, OnInitialize; embedded filter frames too.</summary>
        public void Init()
        {
            if (FInitialized)
                return;
            FInitialized = true;
            OnInit();
            OnInitialize();
            foreach (GEPSFilterDetailFrame LChild in ChildFilters(this))
                LChild.Init();
        }

        /// <summary>Creates the filter tables and loads the filter (OnLoadData), embedded filter frames first.</summary>
        public void Active()
        {
            Init();
            if (Actived)
                return;
            foreach (GEPSFilterDetailFrame LChild in ChildFilters(this))
                LChild.Active();
            OnLoadData();
            LoadReferredTables(this);
            Actived = true;
            Enabled = true;
            alFilterDetail.Active();
        }

        /// <summary>Detaches the filter's triggers (host closes).</summary>
        public void Done()
        {
            if (Actived)
                OnDetachTriggers();
            foreach (GEPSFilterDetailFrame LChild in ChildFilters(this))
                LChild.Done();
        }

        /// <summary>Writes the values being edited (grids, spin and text boxes) into the filter tables.</summary>
        public virtual void EndEdit()
        {
            EndEdit(this);
        }

        internal static void EndEdit(Control AControl)
        {
            foreach (Control LChild in AControl.Controls)
            {
                DataGridView LGrid = LChild as DataGridView;
                if (LGrid == null)
                    EndEdit(LChild);
                else if (LGrid.IsCurrentCellInEditMode)
                    LGrid.EndEdit();
            }
        }

        /// <summary>Filter frames placed inside AControl (not inside another filter frame).</summary>
        public static List<GEPSFilterDetailFrame> ChildFilters(Control AControl)
        {
            List<GEPSFilterDetailFrame> LResult = new List<GEPSFilterDetailFrame>();
            foreach (Control LChild in AControl.Controls)
            {
                GEPSFilterDetailFrame LFilter = LChild as GEPSFilterDetailFrame;
                if (LFilter != null)
                    LResult.Add(LFilter);
                else
                    LResult.AddRange(ChildFilters(LChild));
            }
            return LResult;
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnInitialize()
        {
        }

        /// <summary>Creates the filter tables of dbFilter (from the schema; one filter record unless seeded).</summary>
        protected virtual void OnLoadData()
        {
            smFilter.Active();
            CreateFilterTables(this, dbFilter);
        }

        protected virtual void OnDetachTriggers()
        {
        }

        /// <summary>Loads into the filter's model the table a reference cell of AOwner's record grids lists (a field that refers
        /// to it, shown as ~Field.X), so the cell drops down its rows by name; record grids of embedded filters load their own.</summary>
        private static void LoadReferredTables(Control AOwner)
        {
            foreach (Control LChild in AOwner.Controls)
            {
                GEPSRecordGrid LGrid = LChild as GEPSRecordGrid;
                if (LGrid == null && !(LChild is GEPSFilterDetailFrame))
                    LoadReferredTables(LChild);
                for (int i = 0; LGrid != null && i < LGrid.RowCount; i++)
                {
                    IGSPField LField = LGrid.FieldOf(1, i);
                    IGSPForeignKeyFieldSchema LSchema = LField == null ? null : LField.FieldSchema as IGSPForeignKeyFieldSchema;
                    IGSPModel LModel = LSchema == null ? null : LField.Record.Table.Model;
                    if (LModel != null && LModel.FindTable(LSchema.MasterTableName) == null && (LGrid.GetFieldSetting(1, i).DisplayExpr ?? "")
                        .TrimStart('=').Trim().StartsWith("~" + LField.FieldName + ".", StringComparison.OrdinalIgnoreCase))
                        GEPSServiceAgent.LoadTable(LModel, LSchema.MasterTableName, null, null);
                }
            }
        }

        /// <summary>Puts the tables of the GSPTables of AOwner on ADatabase into its model when missing, each with its filter record
        /// unless a list grid of AOwner shows it (a list of picked rows).</summary>
        internal static void CreateFilterTables(Control AOwner, GSPDatabase ADatabase)
        {
            Func<Control, IEnumerable<Control>> LAll = null;
            LAll = C => C.Controls.Cast<Control>().SelectMany(X => new[] { X }.Concat(LAll(X)));
            IGSPModel LModel = ADatabase.Model.ModelIntf;
            foreach (GSPComponent LComponent in GSPComponent.OwnedBy(AOwner))
            {
                GSPTable LTable = LComponent as GSPTable;
                if (LTable != null && !(LTable is GSPView) && LTable.Database == ADatabase && !string.IsNullOrEmpty(LTable.TableName)
                    && LModel.FindTable(LTable.TableName) == null && GEPSServiceAgent.Server.Schema.Find(LTable.TableName) != null)
                {
                    IGSPTable LFilter = GEPSServiceAgent.LoadTable(LModel, LTable.TableName, null, null);
                    if (LFilter.RecordCount == 0 && !LAll(AOwner).OfType<GSPDBGrid>().Any(G => G.DataSource != null && G.DataSource.ViewProviders.Any(I => I.ViewProvider == LTable)))
                        LFilter.Append(LFilter.NewRecord());
                }
            }
        }
    }

    /// <summary>A filter frame with a grid of choices (ggFilterDetail).</summary>
    [ToolboxItem(false)]
    public class GEPSFilterGridDetailFrame : GEPSFilterDetailFrame
    {
        protected GEPSGrid ggFilterDetail;

        public GEPSFilterGridDetailFrame()
        {
            ggFilterDetail = new GEPSGrid { Name = "ggFilterDetail", Dock = DockStyle.Fill, Owner = this };
            Controls.Add(ggFilterDetail);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggFilterDetail.Active = true;
        }
    }
}
