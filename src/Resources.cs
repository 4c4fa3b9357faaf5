using System.Resources;

namespace Braletor.GEPS.Business
{
    /// <summary>The program's string resources (Resources.resx beside this file).</summary>
    public static class Resources
    {
        private static readonly ResourceManager FManager = new ResourceManager("Braletor.GEPS.Business.Resources", typeof(Resources).Assembly);

        /// <summary>The string resource AName (null when there is none).</summary>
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
