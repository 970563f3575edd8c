/*
 * Builds a "data source=" connection string for GeoDB.sqlite in the application databases folder.
 * Before returning, it refreshes that file from the copy beside the executing assembly when the
 * file is missing or its version differs. The check and possible copy run on every call to
 * GetConnectionString.
 */
using System.IO;
using System.Reflection;
using GeoSoilDatabase.DB.SpecialFolders;

namespace GeoSoilDatabase.DB
{
    public class LocationGeoDB
    {
        public static string GetConnectionString()
        {
            return string.Concat("data source=", GetDatabaseFilePath());
        }

        private static string GetDatabaseFilePath()
        {
            string databaseFilePath = Path.Combine(FileUtil.GetApplicationDataBasesFolder(), "GeoDB.sqlite");

            bool copyRequired = !File.Exists(databaseFilePath);

            string executableFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetLoadedModules()[0].FullyQualifiedName);

            string sourceFilePath = Path.Combine(executableFolderPath, "GeoDB.sqlite");

            // The version comparison runs only when the target exists, so a missing file is copied
            // without comparing.
            if (!copyRequired && !GeoDBCompareVersion.EqualDBVersions(sourceFilePath, databaseFilePath))
            {
                copyRequired = true;
            }

            if (copyRequired)
            {
                if (!Directory.Exists(DataHelper.WorkingFolderPath))
                {
                    Directory.CreateDirectory(DataHelper.WorkingFolderPath);
                }

                if (File.Exists(databaseFilePath))
                {
                    // Resetting attributes such as read-only lets the overwriting copy replace the
                    // existing file.
                    File.SetAttributes(databaseFilePath, FileAttributes.Normal);
                }

                File.Copy(sourceFilePath, databaseFilePath, true);
            }

            return databaseFilePath;
        }

    }
}
