/*
 * Tags this assembly with ProcessedAttribute and sets its title, version and COM visibility. The
 * attribute keeps three booleans that start false and change only through their paired Get and Set
 * methods. Its static helpers either return fixed values or forward to
 * RuntimeInitializer.Initialize.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: global::AssemblyMarking.ProcessedAttribute()]

[assembly: Guid("cec7ad2f-3f38-43ec-aecd-6816342e4206")]
[assembly: AssemblyTitle("ReportModule")]
[assembly: AssemblyDescription("For coding BIM project.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("bravevia")]
[assembly: AssemblyProduct("ReportModule")]
[assembly: AssemblyCopyright("Copyright ©  2022")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: ComVisible(false)]

namespace AssemblyMarking
{
  /// <summary>
  /// AllowMultiple lets the attribute repeat on one target, and Inherited set to false keeps
  /// derived classes from reporting it.
  /// </summary>
  [ComVisible(true)]
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
  internal sealed class ProcessedAttribute : Attribute
  {
    /// <summary>
    /// Only SetFirstFlag, SetSecondFlag and SetThirdFlag write these, so each reads false until its
    /// setter is called.
    /// </summary>
    private bool firstFlag;
    private bool secondFlag;
    private bool thirdFlag;

    /// <summary>
    /// NoInlining stops the JIT from folding each accessor into its callers, so every get and set
    /// stays a real call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public bool GetFirstFlag()
    {
      return this.firstFlag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public void SetFirstFlag(bool value)
    {
      this.firstFlag = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public bool GetSecondFlag()
    {
      return this.secondFlag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public void SetSecondFlag(bool value)
    {
      this.secondFlag = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public bool GetThirdFlag()
    {
      return this.thirdFlag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public void SetThirdFlag(bool value)
    {
      this.thirdFlag = value;
    }

    /// <summary>
    /// Constant results: IsEnabled is always true and IsDisabled is always false.
    /// </summary>
    internal static bool IsEnabled()
    {
      return true;
    }

    internal static bool IsDisabled()
    {
      return false;
    }

    /// <summary>
    /// NoInlining keeps this a real call, but the Initialize it reaches has an empty body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EnsureInitialized()
    {
      global::RuntimeSupport.RuntimeInitializer.Initialize();
    }
  }
}
