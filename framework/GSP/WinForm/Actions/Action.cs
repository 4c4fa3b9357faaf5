using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.Core;
using C1.Win.C1Command;

namespace Braletor.GSP.WinForm.Actions
{
    /// <summary>A toolbar of a module: its command links.</summary>
    public interface IGEPSToolbar
    {
        int Count { get; }
        C1CommandLink GetItem(int AIndex);
    }

    /// <summary>Arguments of ActionList.Update.</summary>
    public class ActionEventArgs : EventArgs
    {
        public ActionEventArgs(Action AAction)
        {
            Action = AAction;
        }

        public Action Action { get; private set; }
    }

    /// <summary>A command of a frame: enabled and visible by its expressions (re-evaluated when data changes), run by
    /// the buttons and menu commands its ActionList joins it to. Execute() does the action's own work (ExecuteTarget,
    /// when AutoExecuteTarget), then raises Executing (handlers read Successed; without AutoExecuteTarget they call
    /// ExecuteTarget themselves).</summary>
    public class Action : GSPComponent
    {
        private bool FEnabled = true;
        private string FText;
        private bool FVisible = true;
        private bool FChecked;

        public Action()
        {
            AutoExecuteTarget = true;
            AutoUpdateTarget = true;
            EnableState = true;
        }

        public Action(IContainer AContainer) : this()
        {
            if (AContainer != null)
                AContainer.Add(this);
        }

        public event EventHandler Executing;
        public event EventHandler Updating;

        /// <summary>True when something handles Executing.</summary>
        public bool HasExecutingHandler
        {
            get { return Executing != null; }
        }

        /// <summary>The caption; a change after the first value (e.g. by an Updating handler) shows on the commands joined.</summary>
        public string Text
        {
            get { return FText; }
            set
            {
                bool LShown = FText != null && FText != value;
                FText = value;
                if (LShown && ActionList != null)
                    ActionList.UpdateTargets(this, true);
            }
        }
        public string ToolTipText { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public string ConfirmMsg { get; set; }
        /// <summary>Condition for Enabled (empty: always); bare field names read the data source's current record.</summary>
        public string EnableExpr { get; set; }
        public string VisibleExpr { get; set; }
        /// <summary>Result of the last evaluation of EnableExpr (and of the action's own condition).</summary>
        public bool EnableState { get; protected set; }
        /// <summary>Execute() runs ExecuteTarget before the Executing handlers (else the handlers call it).</summary>
        public bool AutoExecuteTarget { get; set; }
        /// <summary>Update() sets Enabled from EnableState (else the Updating handlers set it).</summary>
        public bool AutoUpdateTarget { get; set; }
        public bool CheckOnClick { get; set; }
        /// <summary>True when the last Execute() ran to its end.</summary>
        public bool Successed { get; protected set; }
        /// <summary>The list that shows this action on its commands.</summary>
        public ActionList ActionList { get; internal set; }

        public bool Enabled
        {
            get { return FEnabled; }
            set { if (FEnabled != value) { FEnabled = value; Changed(); } }
        }

        public bool Visible
        {
            get { return FVisible; }
            set { if (FVisible != value) { FVisible = value; Changed(); } }
        }

        public bool Checked
        {
            get { return FChecked; }
            set { if (FChecked != value) { FChecked = value; Changed(); } }
        }

        public CheckState CheckState
        {
            get { return FChecked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value != CheckState.Unchecked; }
        }

        private void Changed()
        {
            if (ActionList != null)
                ActionList.UpdateTargets(this);
        }

        /// <summary>Record that bare field names in the expressions read.</summary>
        protected virtual IGSPRecord ExprRecord
        {
            get { return null; }
        }

        /// <summary>The action's own condition besides EnableExpr.</summary>
        protected virtual bool CanExecuteTarget()
        {
            return true;
        }

        /// <summary>Evaluates AExpr for this action (null or empty: true); false when it cannot be evaluated.</summary>
        protected bool Evaluate(string AExpr)
        {
            if (string.IsNullOrWhiteSpace(AExpr))
                return true;
            try
            {
                return GSPExprEngine.EvaluateBool(AExpr, new GSPScopeContext(Owner, ExprRecord, null));
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("{0}: {1}: {2}", Name, AExpr, e.Message));
                return false;
            }
        }

        /// <summary>Evaluates EnableExpr and VisibleExpr, then raises Updating.</summary>
        public virtual void Update()
        {
            EnableState = CanExecuteTarget() && Evaluate(EnableExpr);
            if (AutoUpdateTarget)
                Enabled = EnableState;
            if (!string.IsNullOrWhiteSpace(VisibleExpr))
                Visible = Evaluate(VisibleExpr);
            Updating?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Asks ConfirmMsg, does the action's work (AutoExecuteTarget), raises Executing; false when not confirmed.</summary>
        public virtual bool Execute()
        {
            Successed = false;
            if (!string.IsNullOrEmpty(ConfirmMsg) && MessageBox.Show(ConfirmMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            bool LChecked = !Checked;  // CheckOnClick: the handlers see the state before the click
            if (AutoExecuteTarget)
            {
                ExecuteTarget(this);
                Successed = true;
            }
            try
            {
                Executing?.Invoke(this, EventArgs.Empty);
            }
            catch
            {
                DiscardOpenCommands();
                throw;
            }
            if (CheckOnClick)
                Checked = LChecked;
            Successed = true;
            GSPDataEvents.Notify(this);
            return true;
        }

        /// <summary>A handler that failed leaves nothing it changed without logging it (its owner's models drop their
        /// open commands: the rows of an import refused midway are not saved).</summary>
        private void DiscardOpenCommands()
        {
            foreach (GSPComponent LComponent in GSPComponent.OwnedBy(Owner))
            {
                GSPModelProvider LModel = LComponent as GSPModelProvider;
                if (LModel != null && LModel.Actived && LModel.ModelIntf.HasCommand())
                    LModel.ModelIntf.DiscardCommand();
            }
        }

        /// <summary>The action's own work (insert, delete, move...); nothing for a plain action.</summary>
        public virtual void ExecuteTarget(object ATarget)
        {
        }
    }

    /// <summary>A frame command whose work is its Executing handlers.</summary>
    public class GSPAction : Action
    {
        public GSPAction()
        {
        }

        public GSPAction(IContainer AContainer) : base(AContainer)
        {
        }
    }

    /// <summary>The actions of an action list.</summary>
    public class ActionCollection : CollectionBase<Action>
    {
        private readonly ActionList FOwner;

        public ActionCollection(ActionList AOwner)
        {
            FOwner = AOwner;
        }

        protected override void InsertItem(int AIndex, Action AItem)
        {
            base.InsertItem(AIndex, AItem);
            AItem.ActionList = FOwner;
        }
    }

    /// <summary>The actions of a frame and the commands (C1 commands, buttons) they run on: SetAction joins a command
    /// to an action, so the command follows the action's Enabled/Visible/Checked and a click executes it. While active,
    /// the list re-evaluates its actions whenever data changes.</summary>
    public class ActionList : GSPComponent, ISupportInitialize, IGSPDataListener
    {
        private readonly Dictionary<object, Action> FLinks = new Dictionary<object, Action>();
        private ActionCollection FActions;
        private bool FActive = true;
        private int FInit;

        public ActionList()
        {
            GSPDataEvents.Listen(this);
        }

        public ActionList(IContainer AContainer) : base(AContainer)
        {
            GSPDataEvents.Listen(this);
        }

        /// <summary>Raised after the actions were updated.</summary>
        public event EventHandler<ActionEventArgs> Update;

        public ActionCollection Actions
        {
            get { return FActions ?? (FActions = new ActionCollection(this)); }
        }

        public ImageList ImageList { get; set; }
        public ContainerControl ContainerControl { get; set; }

        public void BeginInit()
        {
            FInit++;
        }

        public void EndInit()
        {
            FInit--;
        }

        /// <summary>Starts following data changes and updates the actions.</summary>
        public override void Active()
        {
            FActive = true;
            UpdateActions();
        }

        public void Deactive()
        {
            FActive = false;
        }

        /// <summary>Joins ATarget (a C1 command or a control) to AAction (null: unjoins); the action joins this list. A target
        /// moved from another action to AAction shows AAction's text (when it has one).</summary>
        public void SetAction(object ATarget, Action AAction)
        {
            if (ATarget == null)
                return;
            if (!FLinks.ContainsKey(ATarget))
                Hook(ATarget);
            Action LOld = GetAction(ATarget);
            FLinks[ATarget] = AAction;
            if (AAction != null)
            {
                if (!Actions.Contains(AAction))
                    Actions.Add(AAction);
                UpdateTargets(AAction, LOld != null && LOld != AAction && !string.IsNullOrEmpty(AAction.Text));
            }
        }

        /// <summary>The action joined to ATarget, or null.</summary>
        public Action GetAction(object ATarget)
        {
            Action LAction;
            return ATarget != null && FLinks.TryGetValue(ATarget, out LAction) ? LAction : null;
        }

        /// <summary>True when a command or control is joined to AAction.</summary>
        public bool IsShown(Action AAction)
        {
            return FLinks.ContainsValue(AAction);
        }

        /// <summary>Re-evaluates every action, then raises Update.</summary>
        public void UpdateActions()
        {
            foreach (Action LAction in new List<Action>(Actions))
                LAction.Update();
            Update?.Invoke(this, new ActionEventArgs(null));
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            Control LContainer = (Control)ContainerControl ?? Owner as Control;
            if (FActive && FInit == 0 && (LContainer == null || !LContainer.IsDisposed))
                GSPDataEvents.Later(this, UpdateActions);
        }

        /// <summary>Shows the state of AAction on the commands joined to it (and its caption, when AText).</summary>
        public void UpdateTargets(Action AAction, bool AText = false)
        {
            foreach (KeyValuePair<object, Action> LLink in FLinks)
                if (LLink.Value == AAction)
                {
                    ShowState(LLink.Key, AAction);
                    if (AText && LLink.Key is C1Command)
                        ((C1Command)LLink.Key).Text = AAction.Text;
                    else if (AText && LLink.Key is Control)
                        ((Control)LLink.Key).Text = AAction.Text;
                }
        }

        private void Run(object ATarget)
        {
            Action LAction = GetAction(ATarget);
            if (LAction != null && LAction.Enabled)
                LAction.Execute();
        }

        private void Hook(object ATarget)
        {
            Control LControl = ATarget as Control;
            if (LControl != null)
                LControl.Click += (s, e) => Run(s);
            C1Command LCommand = ATarget as C1Command;
            if (LCommand != null)
                LCommand.Click += (s, e) => Run(s);
        }

        /// <summary>The Visible each command was last given here: a command whose Visible code changed since (src hides
        /// JSTZD's c1commandNew) keeps it until code gives it back.</summary>
        private readonly Dictionary<C1Command, bool> FShownVisible = new Dictionary<C1Command, bool>();

        private void ShowState(object ATarget, Action AAction)
        {
            C1Command LCommand = ATarget as C1Command;
            if (LCommand != null)
            {
                LCommand.Enabled = AAction.Enabled;
                bool LShown;
                if (!FShownVisible.TryGetValue(LCommand, out LShown) || LShown == LCommand.Visible)
                    LCommand.Visible = FShownVisible[LCommand] = AAction.Visible;
                LCommand.Checked = AAction.Checked;
            }
            Control LControl = ATarget as Control;
            if (LControl != null)
            {
                LControl.Enabled = AAction.Enabled;
                LControl.Visible = AAction.Visible;
            }
        }
    }
}
