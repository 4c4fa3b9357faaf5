using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Braletor.GSP.WinForm
{
    /// <summary>Base of the data components that designers place: a named component that belongs to an owner (frame,
    /// form or user control); expressions find it by its name among the components of that owner.</summary>
    public class GSPComponent : Component, IGSPComponent
    {
        private static readonly ConditionalWeakTable<object, List<GSPComponent>> FOwned = new ConditionalWeakTable<object, List<GSPComponent>>();
        private string FName;
        private object FOwner;

        public GSPComponent()
        {
        }

        public GSPComponent(IContainer AContainer)
        {
            if (AContainer != null)
                AContainer.Add(this);
        }

        /// <summary>Component name; expressions refer to the component as @Name.</summary>
        public string Name
        {
            get { return FName ?? (Site != null ? Site.Name : null); }
            set { FName = value; }
        }

        /// <summary>The frame, form or user control the component belongs to.</summary>
        public object Owner
        {
            get { return FOwner; }
            set
            {
                if (FOwner == value)
                    return;
                if (FOwner != null)
                    OwnedBy(FOwner).Remove(this);
                FOwner = value;
                if (value != null)
                    OwnedBy(value).Add(this);
                OwnerChanged();
            }
        }

        /// <summary>Loads or binds what the component needs.</summary>
        public virtual void Active()
        {
        }

        public virtual bool Actived
        {
            get { return false; }
        }

        /// <summary>The component was disposed (it follows no data changes any more).</summary>
        internal bool Disposed { get; private set; }

        protected virtual void OwnerChanged()
        {
        }

        /// <summary>The components whose Owner is AOwner.</summary>
        public static List<GSPComponent> OwnedBy(object AOwner)
        {
            return FOwned.GetOrCreateValue(AOwner);
        }

        protected override void Dispose(bool ADisposing)
        {
            if (ADisposing)
            {
                Owner = null;
                Disposed = true;
            }
            base.Dispose(ADisposing);
        }
    }

    /// <summary>List of designer items (view provider items, parameters, field values).</summary>
    public class CollectionBase<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> AItems)
        {
            foreach (T LItem in AItems)
                Add(LItem);
        }
    }

    /// <summary>Where a component keeps its settings; every spelling src uses.</summary>
    public enum PersistentStyle
    {
        None, Default, File, psFile, psByFile, GSF, GSFile, RecordGSF, SSF, DiskFile, ToFile, CommonFileXML, Config,
        ConfigFile, ConfigValue, Value, Expr, TableField, Memory, RuntimeMemory, InAppData, InAppVAR, Temporary, Program,
        AppForm, DesignTime, GridLayout, IniFilePersistence, UseRegistryValue, UserDefine, WorkPlan, CustomPoints,
        NotChange, psAllowed, psPersonal, psProjectDetail, psUserFullValue, gpPersistentAndCustomizable
    }
}
