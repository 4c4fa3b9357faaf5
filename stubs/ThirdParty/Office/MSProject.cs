// Stand-in for Microsoft.Office.Interop.MSProject (Microsoft Project automation). There is no
// Microsoft Project here: tasks can be built in memory, but a project file can be neither opened
// nor saved; those calls throw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjSaveType { pjDoNotSave = 0, pjSave = 1, pjPromptSave = 2 }
    public enum PjFileFormat { pjMPP = 0 }
    public enum PjPoolOpen { pjPromptPool = 0, pjPoolReadOnly = 1, pjPoolReadWrite = 2, pjDoNotOpenPool = 3 }

    /// <summary>The Project application: holds the active project.</summary>
    public class ApplicationClass
    {
        private const string CNoProject = "Microsoft Project is not available here: ";

        public Project ActiveProject { get; private set; }

        public void FileNew(object ASummaryInfo, object ATemplate, object AFileNewDialog, object AShowTemplates)
        {
            ActiveProject = new Project();
        }

        /// <summary>Always throws: a project file can't be read without Microsoft Project.</summary>
        public void FileOpen(object AName, object AReadOnly, params object[] AOptions)
        {
            throw new COMException(CNoProject + "the project file " + AName + " can't be opened.");
        }

        /// <summary>Always throws: a project file can't be written without Microsoft Project.</summary>
        public void FileSaveAs(object AName, PjFileFormat AFormat, params object[] AOptions)
        {
            throw new COMException(CNoProject + "the project file " + AName + " can't be saved.");
        }

        public void FileCloseAll(PjSaveType ASave)
        {
            ActiveProject = null;
        }

        public void Quit(PjSaveType ASave)
        {
            ActiveProject = null;
        }
    }

    /// <summary>A project: its tasks.</summary>
    public class Project
    {
        private Tasks FTasks = new Tasks();

        public Tasks Tasks { get { return FTasks; } }
    }

    /// <summary>Tasks of a project; IDs and unique IDs count from 1.</summary>
    public class Tasks : IEnumerable
    {
        private List<Task> FItems = new List<Task>();

        public int Count { get { return FItems.Count; } }

        public Task Add()
        {
            Task LTask = new Task(this, FItems.Count + 1);
            FItems.Add(LTask);
            return LTask;
        }

        public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }

        /// <summary>The nearest task above with a lower outline level.</summary>
        internal Task ParentOf(Task ATask)
        {
            for (int i = FItems.IndexOf(ATask) - 1; i >= 0; i--)
                if (FItems[i].OutlineLevel < ATask.OutlineLevel)
                    return FItems[i];
            return null;
        }
    }

    /// <summary>A task. Dates read back as "NA" while unset, as Project gives them.</summary>
    public class Task
    {
        private Tasks FOwner;

        internal Task(Tasks AOwner, int AID)
        {
            FOwner = AOwner;
            ID = AID;
            UniqueID = AID;
            Start = Finish = ActualStart = ActualFinish = BaselineStart = BaselineFinish = "NA";
            Critical = false;
        }

        public int ID { get; private set; }
        public int UniqueID { get; private set; }
        public string Name { get; set; }
        public string WBS { get; set; }
        public short OutlineLevel { get; set; }
        public bool Estimated { get; set; }
        public object Critical { get; private set; }
        public object Start { get; set; }
        public object Finish { get; set; }
        public object ActualStart { get; set; }
        public object ActualFinish { get; set; }
        public object BaselineStart { get; set; }
        public object BaselineFinish { get; set; }
        public Task OutlineParent { get { return FOwner.ParentOf(this); } }
    }
}
