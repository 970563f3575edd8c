/*
 * Turns metadata tokens into runtime type and field handles for this assembly.
 * MetadataTokenResolver's static constructor first calls RuntimeInitializer.Initialize through
 * EnsureInitialized, then caches the ModuleHandle of the first module of its own assembly. The
 * runtime runs that constructor before any static member is used, so ResolveTypeHandle and
 * ResolveFieldHandle always see the cached handle. RuntimeInitializer's Initialize and Register
 * have empty bodies.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class RuntimeInitializer
    {
        private static bool initialized;

        /// <summary>
        /// A partial method with no body here; when no implementing declaration exists, the
        /// compiler removes every call to it, including the one in the constructor.
        /// </summary>
        static partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register(string value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            RuntimeInitializer.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}

namespace MetadataSupport
{
    internal partial class MetadataTokenResolver
    {
        /// <summary>
        /// Set once by the static constructor; tokens passed to the resolve methods are interpreted
        /// against this module.
        /// </summary>
        internal static ModuleHandle moduleHandle;

        static partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);

        internal static bool IsEnabled()
        {
            return true;
        }

        internal static bool IsDisabled()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            global::RuntimeSupport.RuntimeInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataTokenResolver()
        {
            MetadataTokenResolver.EnsureInitialized();
            // Assembly.GetModules returns Module[], which array covariance lets the code cast to
            // object[] before taking element 0.
            MetadataTokenResolver.moduleHandle = MetadataTokenResolver.GetModuleHandle(((object[])MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
            MetadataTokenResolver.EnsureInitialized();
            MetadataTokenResolver.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        /// <summary>
        /// Same token-to-handle step as ResolveFieldHandle, but for types; both depend on
        /// moduleHandle being set first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Takes and returns object, so callers cast both the argument and the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object assembly)
        {
            return ((Assembly)assembly).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object module)
        {
            return ((Module)module).ModuleHandle;
        }
    }
}
