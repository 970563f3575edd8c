/*
 * Defines an attribute that can be applied many times to nearly any program element and carries
 * three boolean flags, read and written through explicit getter and setter methods. The
 * constructor first runs the static Prepare, which calls StartupHook.Initialize. It then sets
 * every flag to true and finally calls the instance Prepare hook. That hook is a partial method
 * with no implementation, so the compiler removes the call.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Metadata;
using Bootstrap;

namespace Markers {
    [ComVisible(true)]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    internal sealed partial class MarkerAttribute : Attribute {
        /// <summary>
        /// The constructor and the matching setters are the only code that writes these flags, so a
        /// new instance reports true for all three.
        /// </summary>
        private bool flag1;
        private bool flag2;
        private bool flag3;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetFlag1() {
            return this.flag1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetFlag1(bool d) {
            this.flag1 = d;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetFlag2() {
            return this.flag2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetFlag2(bool d) {
            this.flag2 = d;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetFlag3() {
            return this.flag3;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetFlag3(bool d) {
            this.flag3 = d;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarkerAttribute() {
            // Runs before any flag is assigned, so StartupHook's static constructor has already
            // run when the fields are written.
            Prepare();
            this.flag1 = true;
            this.flag2 = true;
            this.flag3 = true;
            Prepare(this);
        }
        /// <summary>
        /// These return fixed results, so any condition built on them always takes the same branch.
        /// </summary>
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
    }
}
