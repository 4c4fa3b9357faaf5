using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Controls
{
    /// <summary>
    /// A dialog of a module: Active() (or showing it) runs OnBeforeActive (may refuse), OnInitialize (once) and
    /// OnAfterActive; closing asks OnBeforeDeactive (may refuse); OnDispose runs when it goes away. The caller reads
    /// the result (DialogResult and the form's own fields).
    /// </summary>
    public class GEPSSubForm : Form, IGSPComponent
    {
        private bool FInitialized;

        public GEPSSubForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>A sub-form of AOwner (a frame) for module AModule.</summary>
        public GEPSSubForm(IGSPComponent AOwner, IGEPSModule AModule) : this()
        {
            OwnerComponent = AOwner;
            Module = AModule;
        }

        /// <summary>The frame that opened the form.</summary>
        public IGSPComponent OwnerComponent { get; set; }

        public IGEPSModule Module { get; set; }
        public string ConfigPath { get; set; }
        public bool Actived { get; private set; }

        /// <summary>Prepares the form; false when OnBeforeActive refused.</summary>
        public bool Active()
        {
            if (Actived)
                return true;
            CancelEventArgs LArgs = new CancelEventArgs();
            OnBeforeActive(LArgs);
            if (LArgs.Cancel)
                return false;
            if (!FInitialized)
            {
                FInitialized = true;
                OnInitialize();
            }
            Actived = true;
            OnAfterActive();
            return true;
        }

        protected virtual void OnBeforeActive(CancelEventArgs e)
        {
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnAfterActive()
        {
        }

        protected virtual void OnBeforeDeactive(CancelEventArgs e)
        {
        }

        protected virtual void OnDispose()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!Actived && !Active())
            {
                BeginInvoke((MethodInvoker)Close);
                return;
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CancelEventArgs LArgs = new CancelEventArgs();
            OnBeforeDeactive(LArgs);
            e.Cancel = LArgs.Cancel;
            if (!e.Cancel)
                Actived = false;
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                OnDispose();
            base.Dispose(disposing);
        }
    }
}
