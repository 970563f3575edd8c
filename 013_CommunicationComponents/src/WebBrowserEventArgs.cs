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
            Frame = frame;
            StatusCode = statusCode;
            Cancel = cancel;
        }

        public string Url { get; private set; }
        public string Frame { get; private set; }
        public int StatusCode { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A navigation or new window of WebBrowserEx about to start; Cancel stops it.
    /// </summary>
    public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
        {
            Url = url;
            Frame = frame;
        }

        public string Url { get; private set; }
        public string Frame { get; private set; }
    }
}
