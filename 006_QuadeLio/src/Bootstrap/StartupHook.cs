/*
 * Provides empty static entry points that other classes call before their own setup; Initialize
 * and Notify have no bodies, so a call only makes sure the class is loaded.
 */
using System;
using System.Runtime.CompilerServices;
using Metadata;

namespace Bootstrap {
    internal class StartupHook {
        private static bool initialized;
        /// <summary>
        /// NoInlining keeps each call a real call even though the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Notify(String d) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupHook() {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupHook() {
        }
    }
}
