/*
 * Builds the path of the databases subfolder inside the application's documents folder, creating
 * it on disk first if it is absent, so callers get a directory that exists.
 */
using BIMCommonUtils;
using _BIMCommonUtils;
using System;
using System.IO;

namespace GeoSoilDatabase.DB
{
    public class FileUtil
    {
        //GetApplicationDataBasesFolder
        public static string GetApplicationDataBasesFolder()
        {
            string applicationFolder = CommonFileUtils.GetApplicationDocumentsFolder(ResourceGeoDB.ApplicationFolder);
            string applicationFolderAll = Path.Combine(applicationFolder, ResourceGeoDB.DataBasesFolder);
            // Directory.CreateDirectory also creates any missing parent folders along the path.
            CreateFolder(applicationFolderAll);

            return applicationFolderAll;
        }

        protected static void CreateFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
