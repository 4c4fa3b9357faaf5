using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.SearchInfoDataAccess;

namespace Braletor.GEPS.ClientFramework.Controls.Report
{
    /// <summary>
    /// The price platform (module JGPT): a module frame over the prices. DefaultJGLX shows only the prices of
    /// one type (field JGLX); HideJGLX hides the grid's JGLX column.
    /// </summary>
    public class GEPSJGPTFrame : GEPSModuleFrame
    {
        private GEPSPriceType FDefaultJGLX;
        private bool FHideJGLX;

        public GEPSPriceType DefaultJGLX
        {
            get { return FDefaultJGLX; }
            set
            {
                FDefaultJGLX = value;
                if (Grid != null && Grid.DataSource != null && Grid.DataSource.ViewProviders.Count > 0)
                {
                    Grid.DataSource.ViewProviders[0].Filter = "JGLX = " + (int)value;
                    Grid.DataSource.Rebuild();
                }
            }
        }

        public bool HideJGLX
        {
            get { return FHideJGLX; }
            set
            {
                FHideJGLX = value;
                if (Grid == null || Grid.GridSetting.TableSettings.Count == 0)
                    return;
                for (int c = 0; c < Grid.ColumnCount; c++)
                    if (string.Equals(Grid.GridSetting.TableSettings[0].FieldSettings[Grid.GetColSetting(c).Index].EditFieldName, "JGLX", System.StringComparison.OrdinalIgnoreCase))
                        Grid.Columns[c].Visible = !value;
            }
        }
    }
}
