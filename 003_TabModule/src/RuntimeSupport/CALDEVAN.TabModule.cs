/*
 * Declares the contracts shared by the tab module's view and view model, an enum of side-menu
 * selection kinds, and three internal support types. ITabView and ITabViewModel point at each
 * other through CurrentViewModel and CurrentView, so either side can reach its partner once both
 * properties are assigned. ModuleTokenResolver captures a module handle in its static constructor
 * and turns integer metadata tokens into runtime type and field handles for that module.
 * MarkerAttribute carries three boolean flags that start out true. Both support classes route
 * their initialization through RuntimeHooks.Initialize, whose body is empty.
 */
using System;
using System.ComponentModel;
using TabModule.View;
using TabModule.ViewModel;

namespace RuntimeSupport
{
    /// <summary>
    /// Every method here has an empty body, so calls from EnsureInitialized return without any side
    /// effect.
    /// </summary>
    internal class RuntimeHooks
    {
        private static bool initialized = false;
        /// <summary>
        /// NoInlining keeps each call to Initialize as a real call at its call site, even though
        /// the body does nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize() { }
        /// <summary>
        /// The message is never read, so any string, including null, is accepted and discarded.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Trace(string message) { }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeHooks()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeHooks()
        {
        }
    }
}

namespace ModuleSupport
{
    internal class ModuleTokenResolver
    {
        /// <summary>
        /// Assigned by the static constructor. The runtime runs that constructor before any static
        /// member is used, so the resolve methods never see an unassigned handle.
        /// </summary>
        internal static global::System.ModuleHandle CurrentModule;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // The token must name a type in CurrentModule, not in some other module; the runtime
            // throws for a token it cannot resolve there.
            return global::ModuleSupport.ModuleTokenResolver.CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            // Same rule as ResolveTypeHandle, but the token must name a field in CurrentModule.
            return global::ModuleSupport.ModuleTokenResolver.CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleTokenResolver()
        {
            // The static constructor has already run before this line, so CurrentModule is set for
            // every instance.
            global::ModuleSupport.ModuleTokenResolver.EnsureInitialized();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleTokenResolver()
        {
            global::ModuleSupport.ModuleTokenResolver.EnsureInitialized();
            // The chain runs from the type handle of this class to its Type, then its Assembly,
            // then that assembly's modules; the first module's handle is stored. The helpers take
            // and return object, and each casts back to the reflection type it needs.
            global::ModuleSupport.ModuleTokenResolver.CurrentModule = global::ModuleSupport.ModuleTokenResolver.GetModuleHandle(((object[])global::ModuleSupport.ModuleTokenResolver.GetModules((object)global::ModuleSupport.ModuleTokenResolver.GetTypeFromHandle(typeof(global::ModuleSupport.ModuleTokenResolver).TypeHandle).Assembly))[0]);
        }
        /// <summary>
        /// Returns a constant result, so any branch on it always takes the same path; AlwaysFalse
        /// below mirrors it.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            global::RuntimeSupport.RuntimeHooks.Initialize();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle)
        {
            return global::System.Type.GetTypeFromHandle(handle);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetModules(object assembly)
        {
            // Throws InvalidCastException if the argument is not an Assembly; the result is a
            // Module array typed as object.
            return ((global::System.Reflection.Assembly)assembly).GetModules();
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.ModuleHandle GetModuleHandle(object module)
        {
            // Throws InvalidCastException if the argument is not a Module.
            return ((global::System.Reflection.Module)module).ModuleHandle;
        }
    }
}

namespace AttributeSupport
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly | global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Parameter | global::System.AttributeTargets.Delegate, AllowMultiple = true, Inherited = false), global::System.Runtime.InteropServices.ComVisible(true)]
    internal sealed partial class MarkerAttribute : global::System.Attribute
    {
        /// <summary>
        /// The constructor sets all three flags to true, and each one changes only through its
        /// setter.
        /// </summary>
        private bool optionA;
        private bool optionB;
        private bool optionC;
        static partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o);
        /// <summary>
        /// Getter and setter pairs give plain read and write access to each flag, with no
        /// validation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
        public bool GetOptionA()
        {
            return this.optionA;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
        public void SetOptionA(bool value)
        {
            this.optionA = value;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
        public bool GetOptionB()
        {
            return this.optionB;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
        public void SetOptionB(bool value)
        {
            this.optionB = value;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
        public bool GetOptionC()
        {
            return this.optionC;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::System.Runtime.CompilerServices.SpecialName]
        public void SetOptionC(bool value)
        {
            this.optionC = value;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarkerAttribute()
        {
            // Initialization runs first, then the flags are set, and only then is the instance
            // handed on.
            global::AttributeSupport.MarkerAttribute.EnsureInitialized();
            this.optionA = true;
            // AlwaysTrue returns true, so optionB is set just like the other two flags.
            if (global::AttributeSupport.MarkerAttribute.AlwaysTrue())
            {
                this.optionB = true;
            }
            this.optionC = true;
            // Receives the instance only after all three flags hold true.
            global::AttributeSupport.MarkerAttribute.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
        }
        internal static bool AlwaysTrue()
        {
            return true;
        }
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            global::RuntimeSupport.RuntimeHooks.Initialize();
        }
    }
}

namespace TabModule.View
{
    /// <summary>
    /// An implementation exposes the tab control's selected index, its items as an ICollectionView,
    /// and RefreshItems; the interface fixes only these signatures, not their behaviour.
    /// </summary>
    public interface ITabView
    {
        /// <summary>
        /// Links to the partner view model, whose CurrentView points back here.
        /// </summary>
        ITabViewModel CurrentViewModel { get; set; }
        int TabControlIndex { get; set; }
        ICollectionView TabControlItems { get; set; }
        void RefreshItems();
    }
}

namespace TabModule.View.SideMenu.Enums
{
    /// <summary>
    /// Empty comes first, so it has the value 0 and is the default for an unassigned field of this
    /// type; Memo is 1 and DataBase is 8.
    /// </summary>
    public enum SelectionTypes
    {
        Empty,
        Memo,
        Piles,
        Soils,
        Results,
        Report,
        Verification,
        Settings,
        DataBase
    }
}

namespace TabModule.ViewModel
{
    /// <summary>
    /// The only member is the back reference to the view, matching ITabView.CurrentViewModel.
    /// </summary>
    public interface ITabViewModel
    {
        ITabView CurrentView { get; set; }
    }
}
