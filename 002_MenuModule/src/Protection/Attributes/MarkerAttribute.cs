/*
 * Defines an attribute that can be applied more than once to nearly any target, where a base
 * class's copy does not carry over to derived classes. It holds three boolean flags, each read and
 * written only through its own get/set method pair. Constructing it first calls
 * InitializeProtection, which forwards to StringDecryptor.Initialize, and then sets all three
 * flags to true. The order matters: the flags are set only after that setup call returns.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MenuModule.Protection.Attributes
{
    // Служебный атрибут-маркер
    [ComVisible(true), AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited=false)]
    internal sealed partial class MarkerAttribute : Attribute
    {
        /// <summary>
        /// Set to true by the constructor and changed afterwards only through SetFirstFlag; the
        /// same holds for the other two flags.
        /// </summary>
        private bool firstFlag;

        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetFirstFlag () { return firstFlag; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFirstFlag (bool e) { firstFlag = e; }

        private bool secondFlag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetSecondFlag() { return secondFlag; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSecondFlag(bool e) { secondFlag = e; }

        private bool thirdFlag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetThirdFlag() { return thirdFlag; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetThirdFlag(bool e) { thirdFlag = e; }

        // Конструктор: устанавливает все флаги
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarkerAttribute()
        {
            // Runs before any flag is assigned, so a failure here leaves no attribute instance.
            InitializeProtection();
            firstFlag = true;
            secondFlag = true;
            thirdFlag = true;
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

		/// <summary>
		/// Constant helpers with no state; AlwaysTrue gives true and AlwaysFalse gives false on
		/// every call.
		/// </summary>
		internal static bool AlwaysTrue() { return true; }
		internal static bool AlwaysFalse() { return false; }

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeProtection()
		{
			// Shared with TokenResolver, which calls the same method before it does its own work.
			MenuModule.Protection.Strings.StringDecryptor.Initialize();
		}
    }
}
