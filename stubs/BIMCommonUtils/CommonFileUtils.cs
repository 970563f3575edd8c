// Stand-in for the maker's shared library BIMCommonUtils: CommonFileUtils, moved here from the copy
// in 008_GeoSoilDatabaseDB/src/_BIMCommonUtils/CommonFileUtils.cs, plus the CommonPaths it names.
using System;
using System.IO;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils
{
    /*
     *COMPANY_FOLDER
     *   -> APP_FOLDER
     *   -> DATABASE_FOLDER
     */

    public class CommonFileUtils
    {
        // Para windows 7: C:\ProgramData 
        private static string GetCompanyApplicationFolder()
        {
            // Not called by the shown methods, which use the Documents folder instead.
            string companyFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CommonPaths.CompanyName);
            CreateFolder(companyFolder);

            return companyFolder;
        }

        /// <summary>
        /// Pasta da aplicação nos Documentos do utilizador (ver GetApplicationDocumentsFolder)
        /// </summary>
        public static string GetApplicationFolder(string applicationName)
        {
            return GetApplicationDocumentsFolder(applicationName);
        }

        private static string GetCompanyApplicationDocumentsFolder()
        {
            string appFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), CommonPaths.CompanyName);
            CreateFolder(appFolder);

            return appFolder;
        }

        /// <summary>
        /// C:\Users\USERNAME\Documents\EMPRESA\GeoSoilDatabase ou C:\Users\USERNAME\Documents\EMPRESA\BIMGeo
        /// </summary>
        public static string GetApplicationDocumentsFolder(string applicationName)
        {
            // The company folder is created first, then the application folder inside it, so both
            // exist after the call.
            string appFolder = Path.Combine(GetCompanyApplicationDocumentsFolder(), applicationName);
            CreateFolder(appFolder);

            return appFolder;
        }

        /// <summary>
        /// Create the folder if it doesnt exist
        /// </summary>
        public static void CreateFolder(string path)
        {
            // The check is not needed for correctness, because CreateDirectory does nothing if the
            // folder already exists.
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}

namespace BIMCommonUtils.Texts
{
    public static class CommonPaths
    {
        /// <summary>Name of the company folder that holds the folders of each application.</summary>
        public const string CompanyName = "QuadeLio";
    }
}
