using System.Xml;

namespace CommonControls.ODBMS
{
    /// <summary>
    /// An object that <see cref="XmlDBState"/> stores: it remembers its node in the database and saves itself.
    /// </summary>
    public interface IXmlDBSerializable
    {
        XmlNode Node { get; set; }
        void Save(bool persistData);
    }
}
