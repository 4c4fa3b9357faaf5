using System;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>
    /// Registers a frame, editor, detail frame or other part under a key, so that it can be created by that key
    /// (see <see cref="GEPSRegisterGroup"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class GEPSTypeRegisterAttribute : Attribute
    {
        public GEPSTypeRegisterAttribute(object AType)
        {
            RegisterType = AType;
        }

        public GEPSTypeRegisterAttribute(string AKey, object AType)
            : this(AType)
        {
            Key = AKey;
        }

        public GEPSTypeRegisterAttribute(string AKey, string ADisplayName, object AType)
            : this(AKey, AType)
        {
            DisplayName = ADisplayName;
        }

        /// <summary>The kind the part was registered as (a GEPSType or another registration enum).</summary>
        public object RegisterType { get; }

        /// <summary>The registration key; the class name where none is given.</summary>
        public string Key { get; set; }

        public string DisplayName { get; set; }

        public int Order { get; set; }
    }
}
