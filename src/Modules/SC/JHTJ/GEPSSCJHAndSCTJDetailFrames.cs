/*
 * Builds the detail-frame sets for plan (JH) and statistics (TJ) bills. Each set extends
 * GEPSSCJHTJDetailFrames with one extra detail frame, made by a virtual factory that the
 * subclasses override to pick the concrete frame. CreateDetailFrames builds that frame after the
 * base frames, docks it on tsDetail and registers it. Later calls rely on it:
 * AddSelectedHZDataFilter reads the current row of its grid to add filter parameters, and
 * OnModifyRightChanged forwards rights changes to it. The XM subclasses also set which summary
 * actions are visible, and their captions, in OnInit.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSSCJHDetailFrames : GEPSSCJHTJDetailFrames
    {
        /// <summary>
        /// Holds the frame returned by CreateJHDetailFrame. It stays null until CreateDetailFrames
        /// runs, so the filter and rights methods below must not be called before that.
        /// </summary>
        private GEPSSCJHTJDetailFrame _JHDetailFrame;

        /// <summary>
        /// Adds filters taken from the row selected in the plan frame's grid, after the base
        /// filters. With no current row, only the base filters apply. The grid is cast to
        /// GSPDBGrid, so the frame's BillDetailGrid has to be one.
        /// </summary>
        protected override void AddSelectedHZDataFilter(GEPSSubModel ASubModel)
        {
            base.AddSelectedHZDataFilter(ASubModel);
            IGSPRecord record = ((GSPDBGrid)_JHDetailFrame.BillDetailGrid).DataSource.CurrentRecord;
            if (record != null)
            {
                // Rows from a table whose name contains "OrgShow" carry an organisation. SBJGID
                // gets the org that GEPSSCJHTJUtils.GetCanSBOrgID derives from the row, and
                // SelectedJGID gets the row's own OrgID.
                if (record.Table.Name.Contains("OrgShow"))
                {
                    GEPSDBUtils.AddFilterParameter(ASubModel, "SBJGID", GEPSSCJHTJUtils.GetCanSBOrgID(record), GEPDataType.Text, true);
                    GEPSDBUtils.AddFilterParameter(ASubModel, "SelectedJGID", record.GetAsString("OrgID"), GEPDataType.Text, true);
                }
                // FindField gives null when the row has no DWGCID column, so this filter is added
                // only for tables that have one.
                if (record.FindField("DWGCID") != null)
                {
                    GEPSDBUtils.AddFilterParameter(ASubModel, "DWGCID", record.GetAsString("DWGCID"), GEPDataType.Text, true);
                }
            }
        }

        /// <summary>
        /// Returns null by default. CreateDetailFrames sets properties on the result at once, so
        /// every concrete subclass must override this and return a frame.
        /// </summary>
        protected virtual GEPSSCJHTJDetailFrame CreateJHDetailFrame()
        {
            return null;
        }

        public override void CreateDetailFrames()
        {
            // Base frames are built first; the extra frame is then docked to fill tsDetail and
            // registered with AddDetailFrame.
            base.CreateDetailFrames();
            _JHDetailFrame = CreateJHDetailFrame();
            _JHDetailFrame.Parent = tsDetail;
            _JHDetailFrame.Dock = DockStyle.Fill;
            AddDetailFrame(_JHDetailFrame);
        }

        public override void OnModifyRightChanged()
        {
            base.OnModifyRightChanged();
            // Keeps the extra frame's edit rights in step with the base frames.
            _JHDetailFrame.OnModifyRightChanged();
        }
    }

    /// <summary>
    /// for Prj
    /// </summary>
    public class GEPSXMSCJHDetailFrames : GEPSSCJHDetailFrames
    {
        protected override GEPSSCJHTJDetailFrame CreateJHDetailFrame()
        {
            return new GEPSXMSCJHDetailFrame();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The compare ignores case. Only module MODULE.YDSCJH shows the two YS summary
            // actions, with captions for output-value plan data. acHZSelectedData is hidden in
            // every case.
            if (string.Compare(ModuleFrame.ModuleCode, "MODULE.YDSCJH", true) == 0)
            {
                acGenerateYSData.VisibleExpr = "True";
                acHZSelectedYSData.VisibleExpr = "True";
                acGenerateYSData.Text = "汇总产值计划数据";
                acHZSelectedYSData.Text = "汇总选中工程产值计划数据";
            }
            acHZSelectedData.VisibleExpr = "False";
            // acGenerateHZData is hidden unless the context is an enterprise parent project and
            // the JHTJHZFS system option is something other than 2.
            if (!ModuleContext.EntParentProject || GEPSClientRuntime.Session.SystemOption.GetAsInteger("JHTJHZFS") == 2)
            {
                acGenerateHZData.VisibleExpr = "False";
            }
        }
    }

    /// <summary>
    /// for COR
    /// </summary>
    public class GEPSGSSCJHDetailFrames : GEPSSCJHDetailFrames
    {
        protected override GEPSSCJHTJDetailFrame CreateJHDetailFrame()
        {
            return new GEPSGSSCJHTJDetailFrame();
        }
    }

    /// <summary>
    /// for GLP
    /// </summary>
    public class GEPSJTSCJHDetailFrames : GEPSGSSCJHDetailFrames
    {
        protected override GEPSSCJHTJDetailFrame CreateJHDetailFrame()
        {
            return new GEPSJTSCJHTJDetailFrame();
        }
    }

    /// <summary>
    /// Statistics counterpart of GEPSSCJHDetailFrames, with the same flow built around
    /// _TJDetailFrame. Here the factory method is public.
    /// </summary>
    public class GEPSSCTJDetailFrames : GEPSSCJHTJDetailFrames
    {
        private GEPSSCJHTJDetailFrame _TJDetailFrame;

        /// <summary>
        /// Applies the same filters as the plan version, taken from the current row of the
        /// statistics frame's grid.
        /// </summary>
        protected override void AddSelectedHZDataFilter(GEPSSubModel ASubModel)
        {
            base.AddSelectedHZDataFilter(ASubModel);
            IGSPRecord record = ((GSPDBGrid)_TJDetailFrame.BillDetailGrid).DataSource.CurrentRecord;
            if (record != null)
            {
                if (record.Table.Name.Contains("OrgShow"))
                {
                    GEPSDBUtils.AddFilterParameter(ASubModel, "SBJGID", GEPSSCJHTJUtils.GetCanSBOrgID(record), GEPDataType.Text, true);
                    GEPSDBUtils.AddFilterParameter(ASubModel, "SelectedJGID", record.GetAsString("OrgID"), GEPDataType.Text, true);
                }
                if (record.FindField("DWGCID") != null)
                {
                    GEPSDBUtils.AddFilterParameter(ASubModel, "DWGCID", record.GetAsString("DWGCID"), GEPDataType.Text, true);
                }
            }
        }

        /// <summary>
        /// Returns null by default. Subclasses must override, because CreateDetailFrames sets
        /// properties on the result right away.
        /// </summary>
        public virtual GEPSSCJHTJDetailFrame CreateTJDetailFrame()
        {
            return null;
        }

        public override void CreateDetailFrames()
        {
            base.CreateDetailFrames();
            _TJDetailFrame = CreateTJDetailFrame();
            _TJDetailFrame.Parent = tsDetail;
            _TJDetailFrame.Dock = DockStyle.Fill;
            AddDetailFrame(_TJDetailFrame);
        }

        public override void OnModifyRightChanged()
        {
            base.OnModifyRightChanged();
            _TJDetailFrame.OnModifyRightChanged();
        }
    }

    public class GEPSXMSCTJDetailFrames : GEPSSCTJDetailFrames
    {
        public override GEPSSCJHTJDetailFrame CreateTJDetailFrame()
        {
            return new GEPSXMSCTJDetailFrame();
        }

        /// <summary>
        /// Unlike the plan version, the YS summary actions are shown for every module code, with
        /// captions for statistics data. The acGenerateHZData rule matches GEPSXMSCJHDetailFrames.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            acGenerateYSData.VisibleExpr = "True";
            acHZSelectedYSData.VisibleExpr = "True";
            acGenerateYSData.Text = "汇总产值统计数据";
            acHZSelectedYSData.Text = "汇总选中工程产值统计数据";
            acHZSelectedData.VisibleExpr = "False";
            if (!ModuleContext.EntParentProject || GEPSClientRuntime.Session.SystemOption.GetAsInteger("JHTJHZFS") == 2)
            {
                acGenerateHZData.VisibleExpr = "False";
            }
        }
    }

    public class GEPSGSSCTJDetailFrames : GEPSSCTJDetailFrames
    {
        public override GEPSSCJHTJDetailFrame CreateTJDetailFrame()
        {
            return new GEPSGSSCJHTJDetailFrame();
        }
    }

    public class GEPSJTSCTJDetailFrames : GEPSGSSCTJDetailFrames
    {
        public override GEPSSCJHTJDetailFrame CreateTJDetailFrame()
        {
            return new GEPSJTSCJHTJDetailFrame();
        }
    }
}
