using System;
using System.Linq.Expressions;

namespace CommonControls.Configuration
{
    /// <summary>
    /// Settings object stored in a configuration file; implemented by <see cref="CommonAppSettings"/>.
    /// </summary>
    public interface ICommonAppSettings
    {
        string VersionInfo { get; }
        void SaveMemberOnly(Expression<Func<object>> propertyNameLambda);
    }
}
