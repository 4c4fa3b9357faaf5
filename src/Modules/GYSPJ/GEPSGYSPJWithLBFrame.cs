/*
 * Puts a supplier category tree beside the evaluation list. The categories come from their own sub
 * model, and choosing one reloads the frame. OnBeforeLoadData passes the chosen category's ID to
 * the evaluation query as GYSLBID.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.Business.Modules.GYSPJ
{
    /// <summary>Supplier evaluation with the supplier categories beside the bill list (like GEPSGYSCPWithLBFrame for
    /// the preliminary evaluation): choosing a category loads the evaluations of that category (argument GYSLBID).</summary>
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSGYSPJWithLBFrame", DisplayName = "带类别的供应商评价")]
    public class GEPSGYSPJWithLBFrame : GEPSGYSPJFrame
    {
        /// <summary>
        /// Category sub model, its database, table ZY_HZDWLBZD, data source, view provider and
        /// grid; the split container holds the category grid on the left.
        /// </summary>
        protected internal GEPSSubModel smGYSLBModule;
        protected internal GSPDatabase dbGYSLBModule;
        protected internal GSPTable tblGYSLB;
        protected internal GEPSDataSource dsGYSLB;
        protected internal GSPViewProviderItem vpiGYSLB;
        protected internal GEPSGrid ggGYSLB;
        protected internal SplitContainerControl splitContainerControl1;

        public GEPSGYSPJWithLBFrame()
        {
            smGYSLBModule = new GEPSSubModel { Name = "smGYSLBModule", Owner = this, PersistentValue = "HZDWLBZD.sml" };
            dbGYSLBModule = new GSPDatabase { Name = "dbGYSLBModule", Owner = this, Model = smGYSLBModule };
            tblGYSLB = new GSPTable { Name = "tblGYSLB", Owner = this, Database = dbGYSLBModule, TableName = "ZY_HZDWLBZD" };
            dsGYSLB = new GEPSDataSource { Name = "dsGYSLB", Owner = this };
            // HZDWLBID and HZDWLBPID make the category rows a tree.
            vpiGYSLB = new GSPViewProviderItem { Name = "vpiGYSLB", ViewProvider = tblGYSLB, Owner = dsGYSLB.ViewProviders,
                PrimaryKeyFieldName = "HZDWLBID", ParentKeyFieldName = "HZDWLBPID" };
            dsGYSLB.ViewProviders.Insert(0, vpiGYSLB);
            ggGYSLB = new GEPSGrid { Name = "ggGYSLB", Owner = this, DataSource = dsGYSLB, Dock = DockStyle.Fill, ReadonlyExpr = "true", PersistentValue = "GYSLB.GSF" };
            splitContainerControl1 = new SplitContainerControl { Name = "splitContainerControl1", Dock = DockStyle.Fill, SplitterPosition = 200 };
            splitContainerControl1.Panel1.Controls.Add(ggGYSLB);
            // spStrech moves from the frame into the right panel, so the list sits beside the
            // categories.
            Controls.Remove(spStrech);
            splitContainerControl1.Panel2.Controls.Add(spStrech);
            Controls.Add(splitContainerControl1);
            splitContainerControl1.BringToFront();
            // Another category can be chosen only when ConfirmSave returns true; otherwise the
            // current row stays.
            dsGYSLB.RecordChanging += (s, e) => e.AllowChange = ConfirmSave();
            dsGYSLB.RecordChanged += (s, e) => LoadCategory();
        }

        /// <summary>The category list (hidden when the frame shows the evaluations of one supplier).</summary>
        public GEPSGrid GetggGYSLB
        {
            get { return ggGYSLB; }
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // With no category selected, 0 is passed.
            smModule.Arguments.SetValue<int>("GYSLBID", dsGYSLB.CurrentRecord == null ? 0 : dsGYSLB.CurrentRecord.ID);
            // Activates the category grid only while the category sub model is still inactive, so
            // later loads leave it as it is.
            if (!smGYSLBModule.Actived)
                ggGYSLB.Active = true;
        }

        private void LoadCategory()
        {
            // Only an active frame reloads, so category changes before activation cause no load.
            if (Actived)
                Rebuild();
        }
    }
}
