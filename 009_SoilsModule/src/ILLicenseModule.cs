/*
 * An empty internal class whose only member is a non-inlined constructor.
 */
using System.Runtime.CompilerServices;

internal class ILLicenseModule
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ILLicenseModule()
    {
    }
}
