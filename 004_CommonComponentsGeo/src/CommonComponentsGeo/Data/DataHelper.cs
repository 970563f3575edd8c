/*
 * Thin wrappers over SpecialFoldersHelper that fix the working folder name to GEO, so callers get
 * common-folder and GEO-folder paths without passing the name.
 */
namespace CommonComponentsGeo.Data
{
    using CommonControls.SpecialFolders;

    public static class DataHelper
    {
        public static string CommonFolderPath
        {
            get
            {
                return SpecialFoldersHelper.CommonFolderPath;
            }
        }

        /// <summary>
        /// The one place the folder name is set: WorkingFolderPath and
        /// GetPathInRelationToWorkingFolder both read it, so changing it moves every GEO path.
        /// </summary>
        public static string WorkingFolderName
        {
            get
            {
                return "GEO";
            }
        }

        public static string WorkingFolderPath
        {
            get
            {
                return SpecialFoldersHelper.WorkingFolderPath(WorkingFolderName);
            }
        }

        public static string GetPathInRelationToCommonFolder(string path)
        {
            return SpecialFoldersHelper.GetPathInRelationToCommonFolder(path);
        }

        public static string GetPathInRelationToWorkingFolder(string path)
        {
            return SpecialFoldersHelper.GetPathInRelationToWorkingFolder(WorkingFolderName, path);
        }
    }
}
