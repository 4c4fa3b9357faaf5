namespace Braletor.GEPS.ClientFramework.Templates
{
    public partial class GEPSFilterDetailFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The layout subclasses reach into: filter model, database and action list.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.smFilter = new Braletor.GEPS.Data.GEPSSubModel(this.components);
            this.dbFilter = new Braletor.GSP.WinForm.GSPDatabase(this.components);
            this.alFilterDetail = new Braletor.GSP.WinForm.Actions.ActionList(this.components);
            this.smFilter.Name = "smFilter";
            this.smFilter.Owner = this;
            this.dbFilter.Name = "dbFilter";
            this.dbFilter.Owner = this;
            this.dbFilter.Model = this.smFilter;
            this.alFilterDetail.Name = "alFilterDetail";
            this.alFilterDetail.Owner = this;
            this.alFilterDetail.ContainerControl = this;
            this.Name = "GEPSFilterDetailFrame";
        }

        protected Braletor.GEPS.Data.GEPSSubModel smFilter;
        protected Braletor.GSP.WinForm.GSPDatabase dbFilter;
        protected Braletor.GSP.WinForm.Actions.ActionList alFilterDetail;
    }
}
