/*
 * Defines an attribute that may be applied many times to almost any code element and carries three
 * boolean flags, each exposed through a get and set method pair. The constructor first runs the
 * static EnsureInitialized, which forwards to RuntimeInitializer.Initialize. It then sets all
 * three flags to true and finally passes the finished instance to the partial EnsureInitialized
 * hook.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AttributeSupport
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class |
        AttributeTargets.Struct | AttributeTargets.Enum |
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter |
        AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    [ComVisible(true)]
    sealed partial class ProtectionAttribute : Attribute
    {
        /// <summary>
        /// Backing value for GetFirstFlag and SetFirstFlag; starts true because the constructor
        /// sets it.
        /// </summary>
        private bool firstFlag;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        
        public bool GetFirstFlag()
        {
            return firstFlag;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetFirstFlag(bool v)
        {
            firstFlag = v;
        }
        private bool secondFlag;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        
        public bool GetSecondFlag()
        {
            return secondFlag;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetSecondFlag(bool v)
        {
            secondFlag = v;
        }
        private bool thirdFlag;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        
        public bool GetThirdFlag()
        {
            return thirdFlag;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetThirdFlag(bool v)
        {
            thirdFlag = v;
        }
        /// <summary>
        /// The order matters: runtime setup runs before any field is assigned, and the instance
        /// hook runs only after every flag is true, so the hook sees a fully set object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtectionAttribute()
        {
            EnsureInitialized();
            firstFlag = true;
            secondFlag = true;
            thirdFlag = true;
            EnsureInitialized((object)(this));
        }
        partial void EnsureInitialized(object o);
        /// <summary>
        /// Both helpers return fixed constants and have no side effects.
        /// </summary>
        static internal bool AlwaysTrue()
        {
            return (true);
        }
        static internal bool AlwaysFalse()
        {
            return (false);
        }
        /// <summary>
        /// Forwards to RuntimeInitializer.Initialize, whose body is empty, so the call itself
        /// changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void EnsureInitialized()
        {
            RuntimeSupport.RuntimeInitializer.Initialize();
        }
    }
}
