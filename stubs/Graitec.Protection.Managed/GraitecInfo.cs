// Stand-in for the maker's licence library, the client of a licence server that cannot be had
// here. It always refuses: no feature is ever checked out, whatever the key, setting or date.
namespace Graitec.Protection.Managed
{
    public class GraitecInfo
    {
        public GraitecInfo(string productKey, string productName)
        {
        }

        public void SetSpecificInfo(string key, int value)
        {
        }

        public void SetDemoASRPath(string path)
        {
        }

        /// <summary>Asks the licence server for a feature; this stand-in always refuses.</summary>
        public bool CheckOut(string featureName, int value, bool flag)
        {
            return false;
        }
    }
}

namespace Graitec.Protection.Managed
{
    /// <summary>Language of the licence library's messages.</summary>
    public enum LanguageCode
    {
        English,
        German,
        French
    }
}
