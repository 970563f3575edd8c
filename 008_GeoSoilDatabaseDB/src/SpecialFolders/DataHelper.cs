using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GeoSoilDatabase;
using CommonControls.SpecialFolders;

namespace GeoSoilDatabase.DB.SpecialFolders
{
    /// <summary>
    /// Static facade over SpecialFoldersHelper that fixes the working folder name from
    /// ResourceGeoDB, so callers never pass it themselves.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Path to common Data setting folder: i.e. C:\ Users\All Users\Data_Helper\
        /// </summary>
        public static string CommonFolderPath { get { return SpecialFoldersHelper.CommonFolderPath;}}

        /// <summary>
        /// Name of the working folder.
        /// </summary>        
        public static string WorkingFolderName { get { return ResourceGeoDB.DataHelperFolder;}}

        /// <summary>
        /// Path to working Application setting folder: i.e. C:\ Users\UserName\Data_Helper\
        /// </summary>
        public static string WorkingFolderPath { get { return SpecialFoldersHelper.WorkingFolderPath(WorkingFolderName);}}

        /// <summary>
        /// Get Path in relation to the common folder
        /// <returns>Implement path in relation to the common folder</returns>
        /// </summary>
        /// <param name="path">Path to folder or file</param>
        public static string GetPathInRelationToCommonFolder(string path)
        {
            // No folder name is passed here, unlike the working folder variant below, because the
            // common folder is shared rather than named per helper.
            return SpecialFoldersHelper.GetPathInRelationToCommonFolder(path);
        }

        /// <summary>
        /// Get Path in relation to the working folder
        /// <returns>Implement path in relation to the working folder</returns>
        /// </summary>
        /// <param name="path">Path to folder or file</param>
        public static string GetPathInRelationToWorkingFolder(string path)
        {
            // WorkingFolderName is read from resources on every call, so the resulting path
            // follows the resource value in effect at call time.
            return SpecialFoldersHelper.GetPathInRelationToWorkingFolder(WorkingFolderName, path);
        }
    }
}
