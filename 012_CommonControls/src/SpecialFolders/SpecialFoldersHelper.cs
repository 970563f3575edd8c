using System;
using System.IO;

namespace CommonControls.SpecialFolders
{
    /// <summary>
    /// Paths of the folder shared by all users and of a named working folder in the user's documents.
    /// </summary>
    public static class SpecialFoldersHelper
    {
        public static string CommonFolderPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        }

        public static string WorkingFolderPath(string folderName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), folderName);
        }

        public static string GetPathInRelationToCommonFolder(string path)
        {
            return Path.Combine(CommonFolderPath, path);
        }

        public static string GetPathInRelationToWorkingFolder(string folderName, string path)
        {
            return Path.Combine(WorkingFolderPath(folderName), path);
        }
    }
}
