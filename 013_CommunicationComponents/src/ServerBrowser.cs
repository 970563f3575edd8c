using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using CommonControls.Configuration;

namespace CommunicationComponents
{
    /// <summary>
    /// Shows a server's web page (licence portal, contact form, updates) in a WebBrowserEx. The
    /// page asks for values (the order id) and delivers them (the licence string) by name through
    /// window.external.GetContent(name) / SetContent(name, value), which raise ContentProvider.
    /// A failed navigation raises NavigateErrorEvent with the web browser as sender; each page
    /// reached is reported with its address through LoggerEvent.
    /// </summary>
    public class ServerBrowser : UserControl
    {
        public delegate void NavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public delegate void LoggerDelegate(string msg);
        public delegate void ContentProviderDelegate(ProviderContent content);

        public event NavigateErrorDelegate NavigateErrorEvent;
        public event LoggerDelegate LoggerEvent;
        public event ContentProviderDelegate ContentProvider;

        private readonly WebBrowserEx browser = new WebBrowserEx();

        /// <summary>
        /// Opens the page at url once the control is loaded.
        /// </summary>
        public ServerBrowser(ICommonAppSettings settings, string url)
        {
            browser.ScriptErrorsSuppressed = true;
            browser.ObjectForScripting = new ScriptingBridge(this);
            browser.NavigateError += (sender, e) => { if (NavigateErrorEvent != null) NavigateErrorEvent(sender, e); };
            browser.Navigated += (sender, e) => { if (LoggerEvent != null) LoggerEvent(e.Url.ToString()); };
            Content = new WindowsFormsHost { Child = browser };
            Loaded += (sender, e) => browser.Navigate(url);
        }

        private ProviderContent Provide(string name, string value)
        {
            ProviderContent content = new ProviderContent(name);
            content.Value = value;
            if (ContentProvider != null)
                ContentProvider(content);
            return content;
        }

        /// <summary>
        /// The page's window.external.
        /// </summary>
        [ComVisible(true)]
        public class ScriptingBridge
        {
            private readonly ServerBrowser owner;

            internal ScriptingBridge(ServerBrowser owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// The value of the given name, or null when no handler gave a valid one.
            /// </summary>
            public string GetContent(string name)
            {
                ProviderContent content = owner.Provide(name, null);
                return content.Valid ? content.Value : null;
            }

            public void SetContent(string name, string value)
            {
                owner.Provide(name, value);
            }
        }
    }
}
