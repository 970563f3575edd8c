/*
 * Holds one shared instance that records which LocalizationNameEnum the database uses, defaulting
 * to GB_044, and maps a CultureInfo to such a value. The instance is created on first read of
 * GetThis, and later reads return the same object, so a DatabaseLanguage change is seen by every
 * caller.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Globalization;

namespace GeoSoilDatabase
{
    /// <summary>
    /// Klasa przechowująca globalne ustawienia bazy danych.
    /// </summary>
    public partial class GeoSettings
    {
        /// <summary>
        /// Obiekt klasy.
        /// </summary>
        private static GeoSettings thisClass;

        /// <summary>
        /// Język bazy danych.
        /// </summary>
        private LocalizationNameEnum databaseLanguage;

        /// <summary>
        /// Hook for another part of this partial class to adjust the new instance.
        /// </summary>
        partial void Initialize(GeoSettings settings);

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        private GeoSettings()
        {
            // The default is set before Initialize runs, so an implementation of Initialize can
            // override it.
            databaseLanguage = LocalizationNameEnum.GB_044;
            Initialize(this);
        }

        /// <summary>
        /// Właściwość udostępniająca obiekt klasy.
        /// </summary>
        public static GeoSettings GetThis
        {
            get
            {
                // The first read creates the instance, and later reads reuse it.
                if (GeoSettings.thisClass == null)
                {
                    GeoSettings.thisClass = new GeoSettings();
                }
                return GeoSettings.thisClass;
            }
        }

        /// <summary>
        /// Właściwość udostępniająca język bazy danych.
        /// </summary>
        public LocalizationNameEnum DatabaseLanguage
        {
            get
            {
                return this.databaseLanguage;
            }
            set
            {
                this.databaseLanguage = value;
            }
        }

        /// <summary>
        /// Zwraca język bazy danych odpowiadający podanej kulturze.
        /// </summary>
        public static LocalizationNameEnum GetEnumDBName(CultureInfo cultureInfo)
        {
            // A null cultureInfo throws here, before any mapping.
            string text = cultureInfo.Name;
            LocalizationNameEnum localizationNameEnum;
            // Maps by exact culture name, so "pl-PL", "fr-FR" and "en-US" get their own values and
            // a null name gives PL_048.
            if (text == null)
            {
                localizationNameEnum = LocalizationNameEnum.PL_048;
            }
            else if (text == "pl-PL")
            {
                localizationNameEnum = LocalizationNameEnum.PL_048;
            }
            else if (text == "")
            {
                // An empty culture name maps to GB_044.
                localizationNameEnum = LocalizationNameEnum.GB_044;
            }
            else if (text == "fr-FR")
            {
                localizationNameEnum = LocalizationNameEnum.FR_033;
            }
            else if (text == "en-US")
            {
                localizationNameEnum = LocalizationNameEnum.US_001;
            }
            else
            {
                // Any unlisted name falls back to Polish, so "de-DE" returns PL_048.
                localizationNameEnum = LocalizationNameEnum.PL_048;
            }
            return localizationNameEnum;
        }
    }
}
