using System;
using System.ComponentModel;

namespace CommunicationComponents
{
    /// <summary>
    /// A navigation of WebBrowserEx that failed.
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }

    /// <summary>
    /// A navigation or new window of WebBrowserEx about to start; Cancel stops it.
    /// </summary>
    public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
        {
        }
    }
}
