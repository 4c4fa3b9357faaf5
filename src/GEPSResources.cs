using System.Resources;

namespace Braletor.GEPS.Business
{
    /// <summary>
    /// Strings and objects of the program's resource file (src/Resources.resx); a missing key gives null.
    /// </summary>
    public static class Resources
    {
        private static readonly ResourceManager FManager = new ResourceManager("Braletor.GEPS.Business.Resources", typeof(Resources).Assembly);

        public static string GetString(string AName)
        {
            return FManager.GetString(AName);
        }

        public static object GetObject(string AName)
        {
            return FManager.GetObject(AName);
        }
    }
}
