/*
 * Turns integer metadata tokens into runtime type and field handles for the module that holds this
 * class. The static constructor calls StartupHook.Initialize and then stores that module in the
 * shared field. ResolveType and ResolveField read that field, and the runtime runs the static
 * constructor before either can use it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Markers;
using Bootstrap;

namespace Metadata {
    internal partial class MetadataResolver {
        internal static ModuleHandle module;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveType(int token) {
            // Tokens are looked up only in the stored module, so a token from another module does
            // not resolve here.
            return module.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveField(int token) {
            return module.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataResolver() {
            Prepare();
            Prepare(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataResolver() {
            StartupHook.Initialize();
            // Index 0 takes the first module the assembly returns, which is the only one in a
            // single-module assembly.
            module = (TypeFromHandle(typeof(MetadataResolver).TypeHandle)).Assembly.GetModules()[0].ModuleHandle;
        }
        internal static bool AlwaysTrue() {
            return true;
        }
        internal static bool AlwaysFalse() {
            return false;
        }
        // Protector instance hook: it does nothing.
        partial void Prepare(object instance);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Prepare() {
            Bootstrap.StartupHook.Initialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type TypeFromHandle(RuntimeTypeHandle d) {
            return Type.GetTypeFromHandle(d);
        }
    }
}
