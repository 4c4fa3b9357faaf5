/*
 * Builds a case-insensitive map from registration key to every non-abstract class carrying
 * GEPSTypeRegisterAttribute. The first read of DetailFrameTemplateCenter scans all loaded
 * assemblies and subscribes to AssemblyLoad so that assemblies loaded later are added too, both
 * under FLock. Find takes the first registration for a key, and CreateInstance builds it with
 * Activator from the given constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>
    /// One registered type: a class that carries a <see cref="GEPSTypeRegisterAttribute"/>.
    /// </summary>
    public class GEPSTypeInfo
    {
        public GEPSTypeInfo(Type AType, GEPSTypeRegisterAttribute AAttribute)
        {
            Type = AType;
            // An empty key falls back to the class's short name: a class Foo registered with no
            // key is found under "Foo", without its namespace.
            Key = string.IsNullOrEmpty(AAttribute.Key) ? AType.Name : AAttribute.Key;
            DisplayName = AAttribute.DisplayName;
            RegisterType = AAttribute.RegisterType;
            Order = AAttribute.Order;
        }

        public Type Type { get; }
        public string Key { get; }
        public string DisplayName { get; }
        public object RegisterType { get; }
        public int Order { get; }

        public object CreateInstance(params object[] AArgs)
        {
            // Activator picks the constructor matching AArgs and throws when none does; null AArgs
            // calls the parameterless one.
            return Activator.CreateInstance(Type, AArgs ?? new object[0]);
        }

        public T CreateInstance<T>(params object[] AArgs) where T : class
        {
            // An object that is not a T gives null instead of an exception.
            return CreateInstance(AArgs) as T;
        }
    }

    /// <summary>
    /// The type registry: every class carrying <see cref="GEPSTypeRegisterAttribute"/> in the loaded assemblies,
    /// by registration key (case-insensitive). Parts are created by their key.
    /// </summary>
    public static class GEPSRegisterGroup
    {
        private static Dictionary<string, List<GEPSTypeInfo>> FTypes;
        private static readonly object FLock = new object();

        /// <summary>Registered types by key; a key may have more than one registration (the first wins).</summary>
        public static Dictionary<string, List<GEPSTypeInfo>> DetailFrameTemplateCenter
        {
            get
            {
                lock (FLock)
                {
                    // The map is filled only once, and the handler is subscribed inside this
                    // block, so it is added only once.
                    if (FTypes == null)
                    {
                        FTypes = new Dictionary<string, List<GEPSTypeInfo>>(StringComparer.OrdinalIgnoreCase);
                        foreach (Assembly LAssembly in AppDomain.CurrentDomain.GetAssemblies())
                            Register(LAssembly);
                        // Later assemblies append to the same dictionary object that callers
                        // already hold.
                        AppDomain.CurrentDomain.AssemblyLoad += (ASender, AArgs) => { lock (FLock) Register(AArgs.LoadedAssembly); };
                    }
                    return FTypes;
                }
            }
        }

        private static void Register(Assembly AAssembly)
        {
            // Dynamic assemblies are skipped.
            if (AAssembly.IsDynamic)
                return;
            Type[] LTypes;
            try
            {
                LTypes = AAssembly.GetTypes();
            }
            catch (ReflectionTypeLoadException E)
            {
                // On a partial load the types that failed come back as null in E.Types, which the
                // null check below skips.
                LTypes = E.Types;
            }
            foreach (Type LType in LTypes)
            {
                if (LType == null || LType.IsAbstract)
                    continue;
                // With inherit false a base class's attribute does not register its subclasses; a
                // class carrying several attributes is registered once per attribute, possibly
                // under several keys.
                foreach (GEPSTypeRegisterAttribute LAttr in LType.GetCustomAttributes(typeof(GEPSTypeRegisterAttribute), false))
                {
                    GEPSTypeInfo LInfo = new GEPSTypeInfo(LType, LAttr);
                    List<GEPSTypeInfo> LList;
                    if (!FTypes.TryGetValue(LInfo.Key, out LList))
                        FTypes[LInfo.Key] = LList = new List<GEPSTypeInfo>();
                    // The list keeps scan order, assembly by assembly and type by type; Order is
                    // stored but not used for sorting here.
                    LList.Add(LInfo);
                }
            }
        }

        /// <summary>The first registration under AKey, or null.</summary>
        public static GEPSTypeInfo Find(string AKey)
        {
            List<GEPSTypeInfo> LList;
            // The first call here triggers the scan; an empty or unknown key gives null.
            if (string.IsNullOrEmpty(AKey) || !DetailFrameTemplateCenter.TryGetValue(AKey, out LList) || LList.Count == 0)
                return null;
            return LList[0];
        }

        /// <summary>Creates the part registered under AKey; null when no part has that key.</summary>
        public static object CreateInstance(string AKey, params object[] AArgs)
        {
            GEPSTypeInfo LInfo = Find(AKey);
            return LInfo == null ? null : LInfo.CreateInstance(AArgs);
        }
    }
}
