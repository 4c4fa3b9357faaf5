using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>Custom document bills grouped by a kind table (tblKind, named by the subclass): the kinds on the
    /// left, the bills of the current kind on the right. Bills belong to a kind by the kind table's key field; a new
    /// bill takes the current kind (New is enabled only while a kind is current).</summary>
    public class GEPSZDYFLWDDJFrame : GEPSZDYWDDJFrame
    {
        public GSPTable tblKind;
        public GEPSDataSource dsKind;
        public GSPViewProviderItem vpiKind;
        public GEPSGrid ggKind;
        public Panel panelLeft;
        public Panel panelRight;
        public GEPSToolbarDock dkKind;
        public GEPSToolbarDock dkBill;
        public GEPSToolBar tbKind;
        public GEPSToolBar tbBill;
        public SplitContainerControl sccZXDYFLWDDJ;

        public GEPSZDYFLWDDJFrame()
        {
            tblKind = new GSPTable { Name = "tblKind", Owner = this, Database = dbModule };
            dsKind = new GEPSDataSource { Name = "dsKind", Owner = this };
            vpiKind = new GSPViewProviderItem { Name = "vpiKind", ViewProvider = tblKind, Owner = dsKind.ViewProviders };
            dsKind.ViewProviders.Insert(0, vpiKind);
            ggKind = new GEPSGrid { Name = "ggKind", Owner = this, DataSource = dsKind, Dock = DockStyle.Fill, ReadonlyExpr = "true", PersistentValue = "Kind.GSF" };
            tbKind = new GEPSToolBar { Name = "tbKind", CommandHolder = c1CommandHolder1, Dock = DockStyle.Top };
            dkKind = new GEPSToolbarDock { Name = "dkKind", Dock = DockStyle.Top, Height = 24 };
            dkKind.Controls.Add(tbKind);
            panelLeft = new Panel { Name = "panelLeft", Dock = DockStyle.Fill };
            panelLeft.Controls.Add(ggKind);
            panelLeft.Controls.Add(dkKind);
            tbBill = new GEPSToolBar { Name = "tbBill", CommandHolder = c1CommandHolder1, Dock = DockStyle.Top };
            dkBill = new GEPSToolbarDock { Name = "dkBill", Dock = DockStyle.Top, Height = 24 };
            dkBill.Controls.Add(tbBill);
            panelRight = new Panel { Name = "panelRight", Dock = DockStyle.Fill };
            Controls.Remove(spStrech);
            panelRight.Controls.Add(spStrech);
            panelRight.Controls.Add(dkBill);
            sccZXDYFLWDDJ = new SplitContainerControl { Name = "sccZXDYFLWDDJ", Dock = DockStyle.Fill, SplitterPosition = 232 };
            sccZXDYFLWDDJ.Panel1.Controls.Add(panelLeft);
            sccZXDYFLWDDJ.Panel2.Controls.Add(panelRight);
            Controls.Add(sccZXDYFLWDDJ);
            sccZXDYFLWDDJ.BringToFront();
            dsKind.RecordChanged += (s, e) => dsBillList.Rebuild();
            acNew.EnableExpr = "@dsModule.CanAdd and (@dsKind.ID <> null)";
        }

        /// <summary>The key field of the kind table, which the bills carry.</summary>
        protected string KindKey
        {
            get { return tblKind.TableIntf == null ? null : tblKind.TableIntf.TableSchema.PrimaryKey; }
        }

        /// <summary>Index of the kind made current after loading.</summary>
        protected virtual int GetStartPos()
        {
            return 0;
        }

        /// <summary>The bills of the current kind (and of the context's org).</summary>
        protected override string GetCurrentViewFilter()
        {
            string LFilter = base.GetCurrentViewFilter();
            string LKey = KindKey;
            if (LKey == null || tblBillList.TableIntf == null || tblBillList.TableIntf.TableSchema.FieldSchemas.Find(LKey) == null)
                return LFilter;
            string LKind = string.Format("({0} = @dsKind.{0})", LKey);
            return string.IsNullOrEmpty(LFilter) ? LKind : string.Format("({0}) and {1}", LFilter, LKind);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            dsKind.Active();
            ggKind.Active = true;
            if (dsKind.RowNodes.Count > 0)
                dsKind.CurrentRecord = dsKind.RowNodes[System.Math.Min(System.Math.Max(GetStartPos(), 0), dsKind.RowNodes.Count - 1)].RecordIntf;
            dsBillList.Rebuild();
        }

        /// <summary>A new bill belongs to the current kind.</summary>
        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
            string LKey = KindKey;
            if (ACanInsert && LKey != null && dsKind.CurrentRecord != null && ARecord.FindField(LKey) != null && ARecord.GetIsNull(LKey))
                ARecord.SetAsInteger(LKey, dsKind.CurrentRecord.ID);
        }
    }
}
