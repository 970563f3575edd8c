using System;
using System.Linq.Expressions;

namespace CommonControls.Configuration
{
    /// <summary>
    /// Settings object stored in a configuration file; implemented by <see cref="CommonAppSettings"/>.
    /// </summary>
    public interface ICommonAppSettings
    {
        ICommonAppSettings ThisReference { get; set; }
        string WorkingFolderName { get; set; }
        string VersionInfo { get; set; }
        string GetConfPath();
        void Load();
        void ReLoad();
        void Save();
        void LoadMemberOnly(Expression<Func<object>> propertyNameLambda);
        void SaveMemberOnly(Expression<Func<object>> propertyNameLambda);
    }
}
