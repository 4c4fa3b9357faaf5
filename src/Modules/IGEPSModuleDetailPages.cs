using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules
{
    /// <summary>A module frame whose detail frames sit on the pages of PageControl.</summary>
    public interface IGEPSModuleDetailPages
    {
        GEPSTabControl PageControl { get; }
    }
}
