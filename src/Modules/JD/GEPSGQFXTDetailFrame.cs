/*
 * Draws a schedule chart for one bill. OnBillChanged collects that bill's task records from the
 * bill's model and sets the scroll height. OnPaint takes the earliest and latest positive date
 * over the four date fields and spreads that span across the width right of the name column. It
 * then draws, per row, the task name, a planned bar and an actual bar. BuildChart just empties the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.JD
{
    /// <summary>
    /// Schedule analysis chart (工期分析图): per task of the current bill a planned bar (JHKS..JHJS) and an actual bar
    /// (SJKS..SJJS, to today while unfinished), drawn with GDI+.
    /// </summary>
    public class GEPSGQFXTDetailFrame : UserControl
    {
        /// <summary>
        /// Filled by OnBillChanged and read by OnPaint; list order is row order.
        /// </summary>
        private readonly List<IGSPRecord> FTasks = new List<IGSPRecord>();
        /// <summary>
        /// Row i sits at CTop + i * CRowHeight, so row 2 starts at 24 + 48 = 72 pixels.
        /// </summary>
        private const int CRowHeight = 24, CNameWidth = 160, CTop = 24;

        public GEPSFrame MasterFrame { get; set; }
        /// <summary>Table of the tasks (records with MC, JHKS, JHJS, SJKS, SJJS and BillID).</summary>
        public string TaskTableName { get; set; } = "JD_RW";

        public GEPSGQFXTDetailFrame()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            AutoScroll = true;
        }

        /// <summary>Prepares the chart (empty until a bill is shown).</summary>
        public void BuildChart()
        {
            FTasks.Clear();
            Invalidate();
        }

        /// <summary>Takes the tasks of ABill (same model, BillID = ABill.ID) and redraws.</summary>
        public void OnBillChanged(IGSPRecord ABill)
        {
            FTasks.Clear();
            IGSPTable LTable = ABill == null || ABill.Table == null || ABill.Table.Model == null ? null : ABill.Table.Model.FindTable(TaskTableName);
            if (LTable != null)
            {
                // If the table has no BillID field, every record of the table is taken.
                bool LHasBill = LTable.TableSchema.FindFieldSchema("BillID") != null;
                for (int i = 0; i < LTable.RecordCount; i++)
                    if (!LHasBill || LTable[i].GetAsInteger("BillID") == ABill.ID)
                        FTasks.Add(LTable[i]);
            }
            // Only the height is set, so there is no horizontal scrolling; 10 tasks give 24 + 240
            // + 8 = 272 pixels.
            AutoScrollMinSize = new Size(0, CTop + FTasks.Count * CRowHeight + 8);
            Invalidate();
        }

        private static double DateOf(IGSPRecord ARecord, string AField)
        {
            // An absent field or a null value gives 0, which OnPaint treats as "no date".
            return ARecord.Table.TableSchema.FindFieldSchema(AField) == null || ARecord.GetIsNull(AField) ? 0 : ARecord.GetAsFloat(AField);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            double LMin = double.MaxValue, LMax = double.MinValue, LToday = DateTime.Today.ToOADate();
            foreach (IGSPRecord LTask in FTasks)
                foreach (string LField in new[] { "JHKS", "JHJS", "SJKS", "SJJS" })
                {
                    double LDate = DateOf(LTask, LField);
                    if (LDate > 0) { LMin = Math.Min(LMin, LDate); LMax = Math.Max(LMax, LDate); }
                }
            // No positive date at all, including no tasks, leaves LMin above LMax, and nothing is
            // drawn.
            if (LMin > LMax)
                return;
            // Widens a single-day span to one day so the scale below never divides by zero.
            LMax = Math.Max(LMax, LMin + 1);
            Graphics LG = e.Graphics;
            // AutoScrollPosition.Y is zero or negative, so rows move up as the control scrolls.
            LG.TranslateTransform(0, AutoScrollPosition.Y);
            // With a client width of 568, there are 400 pixels for the dates; a 20-day span gives
            // 20 pixels per day. The floor is 10 pixels.
            float LScale = (float)(Math.Max(ClientSize.Width - CNameWidth - 8, 10) / (LMax - LMin));
            Func<double, float> LX = d => CNameWidth + (float)(d - LMin) * LScale;
            LG.DrawString(DateTime.FromOADate(LMin).ToShortDateString() + " - " + DateTime.FromOADate(LMax).ToShortDateString(), Font, Brushes.Black, CNameWidth, 4);
            for (int i = 0; i < FTasks.Count; i++)
            {
                IGSPRecord LTask = FTasks[i];
                int LY = CTop + i * CRowHeight;
                LG.DrawString(LTask.GetAsString("MC"), Font, Brushes.Black, new RectangleF(2, LY + 4, CNameWidth - 4, CRowHeight - 4));
                double LJHKS = DateOf(LTask, "JHKS"), LJHJS = DateOf(LTask, "JHJS"), LSJKS = DateOf(LTask, "SJKS"), LSJJS = DateOf(LTask, "SJJS");
                // A missing or earlier planned finish drops the planned bar. Every bar is at least
                // 2 pixels wide.
                if (LJHKS > 0 && LJHJS >= LJHKS)
                    LG.FillRectangle(Brushes.SteelBlue, LX(LJHKS), LY + 3, Math.Max(LX(LJHJS) - LX(LJHKS), 2), 8);
                if (LSJKS > 0)
                {
                    // An unfinished task's bar runs to today, capped at the chart's last date.
                    double LEnd = LSJJS > 0 ? LSJJS : Math.Min(LToday, LMax);
                    // A task is late only when it has a planned finish and its actual finish, or
                    // today while unfinished, is after that finish.
                    bool LLate = LJHJS > 0 && (LSJJS > 0 ? LSJJS : LToday) > LJHJS;
                    LG.FillRectangle(LLate ? Brushes.IndianRed : Brushes.SeaGreen, LX(LSJKS), LY + 12, Math.Max(LX(LEnd) - LX(LSJKS), 2), 8);
                }
            }
        }
    }
}
