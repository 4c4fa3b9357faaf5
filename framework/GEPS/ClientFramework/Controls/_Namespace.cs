// Placeholder: gives the namespace a type until GEPSControlUtils (utils part) lands here.
namespace Braletor.GEPS.ClientFramework.Controls
{
    internal static class NamespacePlaceholder
    {
    }
}
