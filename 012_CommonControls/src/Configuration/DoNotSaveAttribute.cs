using System;

namespace CommonControls.Configuration
{
    /// <summary>
    /// This attribute causes the <see cref="ControlConfiguration.SaveToString"/> method
    /// to not store the labeled member in the resulting string.
    /// 
    /// This suppression is only effective for members of substructures which are
    /// part of a <see cref="ControlConfiguration"/> not for the members inside the
    /// <see cref="ControlConfiguration"/> itself.
    /// </summary>
    public class DoNotSaveAttribute : Attribute { }
}
