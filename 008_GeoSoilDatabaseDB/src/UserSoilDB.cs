/*
 * Stores a GeoSoilCollection as XML under the root element UserSoilCollection, so a file saved
 * here loads back only while both methods keep that same root name. Errors are reported in a
 * message box instead of being thrown to the caller.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using System.Data.SQLite;

namespace GeoSoilDatabase.DB
{
    public class UserSoilDB
    {
        /// <summary>
        /// Returns the deserialized collection. If the file is not found it returns a new empty
        /// collection without any message; other failures show the message first.
        /// </summary>
        public static GeoSoilCollection LoadUserSoilCollection(string path)
        {

            GeoSoilCollection data = null;

            try
            {
                using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(GeoSoilCollection),
                        new XmlRootAttribute("UserSoilCollection"));

                    data = (GeoSoilCollection)serializer.Deserialize(fs);
                }

                return data;
            }
            catch (FileNotFoundException ex)
            { }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }

            return new GeoSoilCollection();
        }

        public static void SaveUserSoilCollection(string path, GeoSoilCollection data)
        {
            TextWriter writer = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(GeoSoilCollection),
                    new XmlRootAttribute("UserSoilCollection"));

                // Creates the file, or overwrites it if it already exists.
                writer = new StreamWriter(path);

                xs.Serialize(writer, data);
                writer.Close();
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

    }
}
