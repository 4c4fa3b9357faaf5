// Stand-in for the native Gantt control of the schedule module (Gantt.dll, an in-process COM
// server): the interfaces the detail frame calls, and a plain managed control that lists the tasks
// (no chart, no native code), which GEPSNativeGanttFactory returns.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.JD
{
    /// <summary>
    /// What a gantt asks of the frame that hosts it.
    /// </summary>
    public interface IGEPSNativeGanttCallBack
    {
        int TitleRowHeight();
        int DefRowHeight();
        string GetOutLineCode(int ATaskIndex);
        void UpdateOutLineCode(int ATaskIndex, string ATaskOutLineCode, int ATaskID);
        void UpdateTopRow(int ATopRow);
    }

    /// <summary>
    /// A gantt: a tree of tasks in outline order, addressed by index (the row node of the detail
    /// grid); dates are OLE automation dates.
    /// </summary>
    public interface IGEPSNativeGantt
    {
        IntPtr ParentWindow { get; set; }
        IGEPSNativeGanttCallBack CallBack { get; set; }
        void SetBounds(int AX, int AY, int AWidth, int AHeight);
        void BeginUpdate();
        void EndUpdate();
        int AddTask(int AParentIndex, string AText);
        int AddChildTask(int AParentIndex, string AText);
        void DeleteTask(int ATaskIndex);
        void ClearTask();
        void SetTaskText(int ATaskIndex, string AText);
        double GetTaskStart(int ATaskIndex);
        void SetTaskStart(int ATaskIndex, double AValue);
        double GetTaskFinish(int ATaskIndex);
        void SetTaskFinish(int ATaskIndex, double AValue);
        void SetTaskBaselineStart(int ATaskIndex, double AValue);
        void SetTaskBaselineFinish(int ATaskIndex, double AValue);
        bool GetTaskCritical(int ATaskIndex);
        void SetTaskCritical(int ATaskIndex, bool AValue);
        void SetTaskExpanded(int ATaskIndex, bool AValue);
        int GetCurOperTask();
        void SetCurOperTask(int ATaskIndex);
        void FocusTask(int ATaskIndex);
        void LevelUp(int ATaskIndex);
        void LevelDown(int ATaskIndex);
        void MoveUp(int ATaskIndex);
        void MoveDown(int ATaskIndex);
        void UpdateOutLineCode(int ATaskIndex);
        int GetTopRow();
        void SetTopRow(int ATopRow);
        void SetProjectStart(double AValue);
        void SetProjectFinish(double AValue);
        void SetProjectStatusDate(double AValue);
    }

    /// <summary>
    /// Creates gantts inside a parent window.
    /// </summary>
    public interface IGEPSNativeGanttFactory
    {
        IGEPSNativeGantt CreateNativeGantt(IntPtr AParentWindow, bool AFullGantt);
    }

    /// <summary>
    /// Creates the managed task list that stands in for the native gantt.
    /// </summary>
    public class GEPSNativeGanttFactory : IGEPSNativeGanttFactory
    {
        public IGEPSNativeGantt CreateNativeGantt(IntPtr AParentWindow, bool AFullGantt)
        {
            GEPSNativeGantt LGantt = new GEPSNativeGantt(AFullGantt);
            LGantt.ParentWindow = AParentWindow;
            return LGantt;
        }
    }

    /// <summary>
    /// Lists the tasks (indented by level, collapsed branches hidden) with their dates; the full
    /// gantt adds the baseline dates. Structural changes report changed outline codes to the frame.
    /// </summary>
    public class GEPSNativeGantt : ListView, IGEPSNativeGantt
    {
        private class TGanttTask
        {
            public string Text;
            public int Level;
            public double Start, Finish, BaselineStart, BaselineFinish;
            public bool Critical;
            public bool Expanded = true;
        }

        private List<TGanttTask> FTasks = new List<TGanttTask>();
        private bool FFull;
        private int FUpdateCount;
        private int FCurTask = -1;
        private double FProjectStart = DateTime.Today.ToOADate();
        private double FProjectFinish = DateTime.Today.AddMonths(12).ToOADate();
        private double FStatusDate = DateTime.Today.ToOADate();

        public GEPSNativeGantt(bool AFullGantt)
        {
            FFull = AFullGantt;
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            MultiSelect = false;
            Columns.Add("任务名称", 220);
            Columns.Add("开始时间", 90);
            Columns.Add("完成时间", 90);
            if (FFull)
            {
                Columns.Add("基线开始", 90);
                Columns.Add("基线完成", 90);
            }
            Columns.Add("关键", 40);
            SelectedIndexChanged += delegate
            {
                if (SelectedItems.Count > 0)
                    FCurTask = (int)SelectedItems[0].Tag;
            };
        }

        public IGEPSNativeGanttCallBack CallBack { get; set; }

        private bool FParentRemade;

        /// <summary>The frame reads its tab page's window before the page sits in a shown form; under Mono such a
        /// page shows none of its children until its window is made again, which is done once, when first shown.</summary>
        protected override void OnVisibleChanged(EventArgs AArgs)
        {
            base.OnVisibleChanged(AArgs);
            Form LForm = FindForm();
            if (FParentRemade || !Visible || Parent == null || LForm == null || !LForm.Visible)
                return;
            FParentRemade = true;
            typeof(Control).GetMethod("RecreateHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Parent, null);
        }

        public IntPtr ParentWindow
        {
            get { return Parent == null ? IntPtr.Zero : Parent.Handle; }
            set { Parent = Control.FromHandle(value); }
        }

        void IGEPSNativeGantt.BeginUpdate()
        {
            FUpdateCount++;
        }

        void IGEPSNativeGantt.EndUpdate()
        {
            if (FUpdateCount > 0 && --FUpdateCount == 0)
                Fill();
        }

        /// <summary>As AddChildTask.</summary>
        public int AddTask(int AParentIndex, string AText)
        {
            return AddChildTask(AParentIndex, AText);
        }

        /// <summary>Adds a task as the last child of a task (-1: at the top level, last); a day from the project start.</summary>
        public int AddChildTask(int AParentIndex, string AText)
        {
            bool LHasParent = AParentIndex >= 0 && AParentIndex < FTasks.Count;
            TGanttTask LTask = new TGanttTask();
            LTask.Text = AText;
            LTask.Level = LHasParent ? FTasks[AParentIndex].Level + 1 : 0;
            LTask.Start = FProjectStart;
            LTask.Finish = FProjectStart + 1;
            int LIndex = LHasParent ? SubtreeEnd(AParentIndex) : FTasks.Count;
            FTasks.Insert(LIndex, LTask);
            Fill();
            return LIndex;
        }

        /// <summary>Removes a task with its children.</summary>
        public void DeleteTask(int ATaskIndex)
        {
            if (!Valid(ATaskIndex))
                return;
            FTasks.RemoveRange(ATaskIndex, SubtreeEnd(ATaskIndex) - ATaskIndex);
            FCurTask = Math.Min(ATaskIndex, FTasks.Count - 1); // the task after it (or the last) is current
            Fill();
        }

        public void ClearTask()
        {
            FTasks.Clear();
            FCurTask = -1;
            Fill();
        }

        public void SetTaskText(int ATaskIndex, string AText) { Change(ATaskIndex, t => t.Text = AText); }
        public double GetTaskStart(int ATaskIndex) { return Valid(ATaskIndex) ? FTasks[ATaskIndex].Start : 0; }
        public void SetTaskStart(int ATaskIndex, double AValue) { Change(ATaskIndex, t => t.Start = AValue); }
        public double GetTaskFinish(int ATaskIndex) { return Valid(ATaskIndex) ? FTasks[ATaskIndex].Finish : 0; }
        public void SetTaskFinish(int ATaskIndex, double AValue) { Change(ATaskIndex, t => t.Finish = AValue); }
        public void SetTaskBaselineStart(int ATaskIndex, double AValue) { Change(ATaskIndex, t => t.BaselineStart = AValue); }
        public void SetTaskBaselineFinish(int ATaskIndex, double AValue) { Change(ATaskIndex, t => t.BaselineFinish = AValue); }
        public bool GetTaskCritical(int ATaskIndex) { return Valid(ATaskIndex) && FTasks[ATaskIndex].Critical; }
        public void SetTaskCritical(int ATaskIndex, bool AValue) { Change(ATaskIndex, t => t.Critical = AValue); }
        public void SetTaskExpanded(int ATaskIndex, bool AValue) { Change(ATaskIndex, t => t.Expanded = AValue); }

        public int GetCurOperTask()
        {
            return Valid(FCurTask) ? FCurTask : -1;
        }

        public void SetCurOperTask(int ATaskIndex)
        {
            FCurTask = Valid(ATaskIndex) ? ATaskIndex : -1;
            Fill();
        }

        /// <summary>Makes a task current, opening its parents, and scrolls to it.</summary>
        public void FocusTask(int ATaskIndex)
        {
            if (!Valid(ATaskIndex))
                return;
            for (int i = ATaskIndex - 1, LLevel = FTasks[ATaskIndex].Level; i >= 0 && LLevel > 0; i--)
                if (FTasks[i].Level < LLevel)
                {
                    FTasks[i].Expanded = true;
                    LLevel = FTasks[i].Level;
                }
            SetCurOperTask(ATaskIndex);
            if (SelectedItems.Count > 0)
                SelectedItems[0].EnsureVisible();
        }

        /// <summary>Moves a task (with its children) one level up, after its parent's other children (as the grid did).</summary>
        public void LevelUp(int ATaskIndex)
        {
            ATaskIndex = Moved(ATaskIndex);
            if (Valid(ATaskIndex) && FTasks[ATaskIndex].Level > 0)
                Restructure(() =>
                {
                    int LParent = ATaskIndex - 1, LNext = SubtreeEnd(ATaskIndex);
                    while (FTasks[LParent].Level >= FTasks[ATaskIndex].Level)
                        LParent--;
                    List<TGanttTask> LRest = FTasks.GetRange(LNext, SubtreeEnd(LParent) - LNext);
                    FTasks.RemoveRange(LNext, LRest.Count);
                    FTasks.InsertRange(ATaskIndex, LRest);
                    ShiftLevel(ATaskIndex + LRest.Count, -1);
                });
        }

        /// <summary>Moves a task (with its children) one level down, under the task above it.</summary>
        public void LevelDown(int ATaskIndex)
        {
            if (Valid(ATaskIndex) && ATaskIndex > 0 && FTasks[ATaskIndex - 1].Level >= FTasks[ATaskIndex].Level)
                Restructure(() => ShiftLevel(ATaskIndex, 1));
        }

        /// <summary>Swaps a task (with its children) with the sibling above it.</summary>
        public void MoveUp(int ATaskIndex)
        {
            ATaskIndex = Moved(ATaskIndex);
            if (!Valid(ATaskIndex))
                return;
            int LPrior = ATaskIndex - 1;
            while (LPrior >= 0 && FTasks[LPrior].Level > FTasks[ATaskIndex].Level)
                LPrior--;
            if (LPrior >= 0 && FTasks[LPrior].Level == FTasks[ATaskIndex].Level)
                Restructure(() => MoveBlock(ATaskIndex, LPrior));
        }

        /// <summary>Swaps a task (with its children) with the sibling below it.</summary>
        public void MoveDown(int ATaskIndex)
        {
            ATaskIndex = Moved(ATaskIndex);
            if (!Valid(ATaskIndex))
                return;
            int LNext = SubtreeEnd(ATaskIndex);
            if (LNext < FTasks.Count && FTasks[LNext].Level == FTasks[ATaskIndex].Level)
                Restructure(() => MoveBlock(LNext, ATaskIndex));
        }

        /// <summary>Tells the frame a task's outline code ("1.2.1") and ID (its row, from 1), and those of the tasks whose row
        /// holds another code (the tasks after a deleted one).</summary>
        public void UpdateOutLineCode(int ATaskIndex)
        {
            if (Valid(ATaskIndex) && CallBack != null)
                CallBack.UpdateOutLineCode(ATaskIndex, OutlineCodes()[ATaskIndex], ATaskIndex + 1);
            ReportCodes();
        }

        public int GetTopRow()
        {
            return TopItem == null ? 0 : TopItem.Index;
        }

        public void SetTopRow(int ATopRow)
        {
            if (ATopRow >= 0 && ATopRow < Items.Count)
                TopItem = Items[ATopRow];
        }

        public void SetProjectStart(double AValue) { FProjectStart = AValue; }
        public void SetProjectFinish(double AValue) { FProjectFinish = AValue; }
        public void SetProjectStatusDate(double AValue) { FStatusDate = AValue; }

        /// <summary>The frame moves a task after its grid did (src's handlers run after the action's work), naming the task's
        /// new row: the task is the one of the outline code that row still holds.</summary>
        private int Moved(int ATaskIndex)
        {
            return CallBack == null ? ATaskIndex : OutlineCodes().IndexOf(CallBack.GetOutLineCode(ATaskIndex));
        }

        private bool Valid(int ATaskIndex)
        {
            return ATaskIndex >= 0 && ATaskIndex < FTasks.Count;
        }

        /// <summary>Index after the last child (at any depth) of a task.</summary>
        private int SubtreeEnd(int ATaskIndex)
        {
            int LEnd = ATaskIndex + 1;
            while (LEnd < FTasks.Count && FTasks[LEnd].Level > FTasks[ATaskIndex].Level)
                LEnd++;
            return LEnd;
        }

        private void ShiftLevel(int ATaskIndex, int ADelta)
        {
            for (int i = ATaskIndex, LEnd = SubtreeEnd(ATaskIndex); i < LEnd; i++)
                FTasks[i].Level += ADelta;
        }

        /// <summary>Moves the task at AFrom with its children to ATo (ATo before AFrom).</summary>
        private void MoveBlock(int AFrom, int ATo)
        {
            int LCount = SubtreeEnd(AFrom) - AFrom;
            List<TGanttTask> LBlock = FTasks.GetRange(AFrom, LCount);
            FTasks.RemoveRange(AFrom, LCount);
            FTasks.InsertRange(ATo, LBlock);
        }

        private List<string> OutlineCodes()
        {
            List<string> LCodes = new List<string>();
            List<int> LNumbers = new List<int>();
            foreach (TGanttTask LTask in FTasks)
            {
                while (LNumbers.Count > LTask.Level + 1)
                    LNumbers.RemoveAt(LNumbers.Count - 1);
                while (LNumbers.Count < LTask.Level + 1)
                    LNumbers.Add(0);
                LNumbers[LTask.Level]++;
                LCodes.Add(string.Join(".", LNumbers));
            }
            return LCodes;
        }

        /// <summary>Runs a change of the outline and reports each task whose outline code its row does not hold.</summary>
        private void Restructure(System.Action AChange)
        {
            AChange();
            Fill();
            ReportCodes();
        }

        private void ReportCodes()
        {
            List<string> LNew = OutlineCodes();
            for (int i = 0; i < LNew.Count && CallBack != null; i++)
                if (LNew[i] != CallBack.GetOutLineCode(i))
                    CallBack.UpdateOutLineCode(i, LNew[i], i + 1);
        }

        private void Change(int ATaskIndex, System.Action<TGanttTask> AChange)
        {
            if (!Valid(ATaskIndex))
                return;
            AChange(FTasks[ATaskIndex]);
            Fill();
        }

        private static string DateText(double AValue)
        {
            return AValue == 0 ? string.Empty : DateTime.FromOADate(AValue).ToString("yyyy-MM-dd");
        }

        /// <summary>Shows the tasks; children of collapsed tasks are hidden.</summary>
        private void Fill()
        {
            if (FUpdateCount > 0)
                return;
            BeginUpdate();
            Items.Clear();
            int LHiddenBelow = int.MaxValue;
            for (int i = 0; i < FTasks.Count; i++)
            {
                TGanttTask LTask = FTasks[i];
                if (LTask.Level > LHiddenBelow)
                    continue;
                bool LParent = SubtreeEnd(i) > i + 1;
                LHiddenBelow = LParent && !LTask.Expanded ? LTask.Level : int.MaxValue;
                ListViewItem LItem = new ListViewItem(new string(' ', 4 * LTask.Level)
                    + (LParent ? (LTask.Expanded ? "- " : "+ ") : "") + LTask.Text);
                LItem.Tag = i;
                LItem.SubItems.Add(DateText(LTask.Start));
                LItem.SubItems.Add(DateText(LTask.Finish));
                if (FFull)
                {
                    LItem.SubItems.Add(DateText(LTask.BaselineStart));
                    LItem.SubItems.Add(DateText(LTask.BaselineFinish));
                }
                LItem.SubItems.Add(LTask.Critical ? "是" : "");
                Items.Add(LItem);
                LItem.Selected = i == FCurTask;
            }
            EndUpdate();
        }
    }
}
