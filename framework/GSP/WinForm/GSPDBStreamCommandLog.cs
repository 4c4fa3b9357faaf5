/*
 * Exposes a model provider's engine command log to components and notifies data listeners after
 * changes. GSPCommandLog forwards each member to the log of the model's ModelIntf, and calls
 * GSPDataEvents.Notify with the model after Position is set, Undo, Redo, MakeSavePoint,
 * UndoToSavePoint and Clear, so listening data sources refresh their rows. GSPDBCommandLog holds
 * the target model and builds that wrapper on first use. GSPDBStreamCommandLog only adds a
 * constructor that sets the target.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>The engine command log of a model seen through a component (undo, redo, save points, changes).</summary>
    public class GSPCommandLog : IGSPCommandLog
    {
        private readonly GSPModelProvider FModel;

        public GSPCommandLog(GSPModelProvider AModel)
        {
            FModel = AModel;
        }

        private IGSPCommandLog Log
        {
            // Read on every access, so the wrapper follows whatever log ModelIntf returns at that
            // moment.
            get { return FModel.ModelIntf.CommandLog; }
        }

        public int Position
        {
            get { return Log.Position; }
            set { Log.Position = value; GSPDataEvents.Notify(FModel); }
        }

        public int Count { get { return Log.Count; } }
        public int SavePoint { get { return Log.SavePoint; } }
        public bool CanUndo { get { return Log.CanUndo; } }
        public bool CanRedo { get { return Log.CanRedo; } }
        public bool IsDirty { get { return Log.IsDirty; } }
        /// <summary>
        /// Notify runs after the engine call, so listeners see the log's new state; read-only
        /// members and GetChanges notify nothing.
        /// </summary>
        public void Undo() { Log.Undo(); GSPDataEvents.Notify(FModel); }
        public void Redo() { Log.Redo(); GSPDataEvents.Notify(FModel); }
        public void MakeSavePoint() { Log.MakeSavePoint(); GSPDataEvents.Notify(FModel); }
        public void UndoToSavePoint() { Log.UndoToSavePoint(); GSPDataEvents.Notify(FModel); }
        public void Clear() { Log.Clear(); GSPDataEvents.Notify(FModel); }
        public IList<GSPTableChange> GetChanges() { return Log.GetChanges(); }
    }

    /// <summary>Base of the command log components.</summary>
    public class GSPDBCommandLog : GSPComponent
    {
        private GSPModelProvider FTargetModel;
        private GSPCommandLog FCommandLog;

        public GSPDBCommandLog()
        {
        }

        public GSPDBCommandLog(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>The model whose changes are logged.</summary>
        public GSPModelProvider TargetModel
        {
            get { return FTargetModel; }
            set
            {
                FTargetModel = value;
                // Dropping the wrapper makes CommandLog build a new one for the new model, instead
                // of one still reading the previous model.
                FCommandLog = null;
            }
        }

        public GSPCommandLog CommandLog
        {
            // Null while no target is set; otherwise one wrapper is kept until the target changes.
            get { return FTargetModel == null ? null : FCommandLog ?? (FCommandLog = new GSPCommandLog(FTargetModel)); }
        }
    }

    /// <summary>The command log component of a model (frames' clModule, a model provider's CommandLog).</summary>
    public class GSPDBStreamCommandLog : GSPDBCommandLog
    {
        public GSPDBStreamCommandLog()
        {
        }

        public GSPDBStreamCommandLog(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPDBStreamCommandLog(GSPModelProvider ATargetModel)
        {
            TargetModel = ATargetModel;
        }
    }
}
