/*
 * Grid detail frame for the RY_ZS table with a ReadOnly switch. Setting it changes the grid's
 * read-only expression and shows or hides the detail toolbar.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
	[GEPSTypeRegister(GEPSType.ModuleDetail, Key = "TGEPSZYGRMCZSDetailFrame", DisplayName = "自有工人名册--证书明细")]
	[ToolboxItem(false)]
	public partial class GEPSZYGRMCZSDetailFrame : GEPSModuleGridDetailFrame
	{
		public GEPSZYGRMCZSDetailFrame()
			: base()
		{
			InitializeComponent();
		}

		#region ReadOnly
		private bool FReadOnly;

		private void SetReadOnly(bool Value)
		{
			// Setting the value it already holds does nothing, so the grid and toolbar are not
			// touched again.
			if (FReadOnly == Value)
				return;
			FReadOnly = Value;
			// The grid takes an expression string, so the flag is written as "True" or "False".
			this.ggModuleDetail.ReadonlyExpr = FReadOnly ? "True" : "False";
			this.tbxDetailToolbar.Visible = !FReadOnly;
		}

		public bool ReadOnly
		{
			get
			{
				return FReadOnly;
			}
			set
			{
				SetReadOnly(value);
			}
		}

		#endregion

	}
}
