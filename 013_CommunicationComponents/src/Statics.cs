namespace CommunicationComponents
{
    /// <summary>
    /// Names shared with the licence portal pages.
    /// </summary>
    public static class Statics
    {
        /// <summary>Value the page asks for: the trial order number.</summary>
        public const string ORDER_ID = "ORDER_ID";
        /// <summary>Value the page delivers: the licence, as text or Base64.</summary>
        public const string LICENSE_STRING = "LICENSE_STRING";
        /// <summary>Query key of the link the portal starts from.</summary>
        public const string INITIAL_URL_ID = "INITIAL_URL_ID";
    }
}
