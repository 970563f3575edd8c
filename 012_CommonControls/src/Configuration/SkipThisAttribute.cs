using System;

namespace CommonControls.Configuration
{
    /// <summary>
    /// This attribute causes the <see cref="ControlConfiguration.LoadFromString"/> method
    /// to skip the labeled member in the resulting object instead of trying to load it
    /// from the provided string.
    /// </summary>
    public class SkipThisAttribute : Attribute { }
}
