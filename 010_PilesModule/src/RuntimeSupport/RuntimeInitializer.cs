/*
 * Provides the Initialize entry point that the other support classes call before their own setup.
 * Initialize, Trace and the static constructor have empty bodies, so calling them has no effect.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    partial class RuntimeInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Initialize()
        {
        }
        /// <summary>
        /// Accepts a message and discards it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Trace(string message)
        {
        }
        partial void EnsureInitialized(object o);
        static bool isInitialized;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            EnsureInitialized(this);
        }
    }
}
