namespace TabModule.Resource
{
    /// <summary>
    /// Texts of the side menu, read by bindings (the resource manager as Source, the key as Path).
    /// The keys of the group and entry titles are hidden names.
    /// </summary>
    public class CommonStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal CommonStrings()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TabModule.Resource.CommonStrings", typeof(CommonStrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>The hidden string of the given id, as the protector's decryptor gives it.</summary>
        internal static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int id)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(id);
        }
    }
}
