/*
 * Resolves metadata tokens to runtime type and field handles against one module handle cached in a
 * static field. The static constructor runs first, calls the runtime initializer, then finds this
 * class's assembly and stores the handle of its first module in CurrentModule. ResolveTypeHandle
 * and ResolveFieldHandle both read that shared field. Reflection steps are split into small
 * non-inlined helpers that pass values as object and cast them back.
 */
using System;
using System.Runtime.CompilerServices;

namespace ModuleSupport
{
    partial class ModuleTokenResolver
    {
        static internal bool AlwaysTrue()
        {
            return (true);
        }
        static internal bool AlwaysFalse()
        {
            return (false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal Type TypeFromHandle(RuntimeTypeHandle c)
        {
            return Type.GetTypeFromHandle(c);
        }
        partial void EnsureInitialized(object o);
        /// <summary>
        /// Assigned once by the static constructor, so every token resolved here must belong to
        /// that module.
        /// </summary>
        internal static System.ModuleHandle CurrentModule;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void EnsureInitialized()
        {
            RuntimeSupport.RuntimeInitializer.Initialize();
        }
        /// <summary>
        /// The token must name a type in CurrentModule; an invalid token makes the ModuleHandle
        /// call throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal object GetModules(object o3)
        {
            return ((System.Reflection.Assembly)(o3)).GetModules();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal ModuleHandle GetModuleHandle(object o3)
        {
            return ((System.Reflection.Module)(o3)).ModuleHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleTokenResolver()
        {
            EnsureInitialized();
            // Trace: the class's type handle gives its Type, then its Assembly, then GetModules(),
            // and element 0 of that array supplies the module handle.
            CurrentModule = GetModuleHandle(((object[])GetModules((object)(TypeFromHandle(typeof(ModuleTokenResolver).TypeHandle)).Assembly))[0]);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleTokenResolver()
        {
            EnsureInitialized();
            EnsureInitialized((object)(this));
        }
    }
}
