using System;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.TALRELIN.ClientFramework.Core
{
    /// <summary>Kind of a part registered with <see cref="TALRELINTypeRegisterAttribute"/>.</summary>
    public enum TALRELINType
    {
        BillInnerFrame, FBJGZD
    }

    /// <summary>Registers a part of the TALRELIN modules in the same type registry as GEPSTypeRegister.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class TALRELINTypeRegisterAttribute : GEPSTypeRegisterAttribute
    {
        public TALRELINTypeRegisterAttribute(TALRELINType AType)
            : base(AType)
        {
        }

        public TALRELINTypeRegisterAttribute(string AKey, TALRELINType AType)
            : base(AKey, AType)
        {
        }
    }
}
