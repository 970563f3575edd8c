/*
 * Declares an internal class that holds no state and does nothing beyond its empty public
 * constructor.
 */
#pragma warning disable 1591


using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;

internal class ILLicenseModule
{
    public ILLicenseModule()
    {
    }
}
