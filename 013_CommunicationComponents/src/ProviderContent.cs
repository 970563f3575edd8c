namespace CommunicationComponents
{
    /// <summary>
    /// A named value a server page asks for or delivers (see ServerBrowser.ContentProvider).
    /// </summary>
    public class ProviderContent
    {
        public ProviderContent(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Value { get; set; }

        /// <summary>
        /// Set by the handler that gives the page a value it may use.
        /// </summary>
        public bool Valid { get; set; }

        public bool Handled { get; set; }
    }
}
