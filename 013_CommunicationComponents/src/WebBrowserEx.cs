/*
 * Extends the WinForms WebBrowser by listening to the underlying ActiveX object's
 * DWebBrowserEvents2 callbacks and raising them as .NET events. When the base control builds its
 * sink, a private sink object is attached through a connection-point cookie. Each COM callback it
 * receives goes to a protected On* method, which raises the matching event. For navigation and
 * new-window callbacks, the handler's Cancel value is written back into the COM cancel argument.
 * DetachSink disconnects the cookie before the base teardown runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
namespace CommunicationComponents
{
	public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);
	public delegate void WebBrowserDownloadCompleteEventHandler();
	public delegate void WebBrowserRefreshEventHandler();
	public delegate void WebBrowserRefresh2EventHandler(ref object level);
	public class WebBrowserEx : WebBrowser
	{
		/// <summary>
		/// Keeps a back-reference to the owning control and only converts arguments: the variant
		/// url, frame and status code are cast directly to string or int before forwarding.
		/// </summary>
		private class WebBrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
		{
			private WebBrowserEx browser;
			public WebBrowserEventSink(WebBrowserEx browser)
			{
				this.browser = browser;
			}
			public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
			{
				this.browser.OnNavigateError(new WebBrowserNavigateErrorEventArgs((string)url, (string)frame, (int)statusCode, cancel));
			}
			public void BeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
			{
				// The out parameter replaces the incoming cancel value with the Cancel value the
				// event args hold after handlers run.
				this.browser.OnBeforeNavigate((string)url, (string)targetFrameName, out cancel);
			}
			public void DownloadComplete()
			{
				this.browser.OnDownloadComplete();
			}
			public void NewWindow3(ref object ppDisp, ref bool cancel, uint flags, string urlContext, string url)
			{
				// Only the target url is forwarded, so the event args for a new window always
				// carry a null frame.
				this.browser.OnBeforeNewWindow(url, out cancel);
			}
			public void Refresh()
			{
				this.browser.OnRefresh();
			}
			public void Refresh2(ref object level)
			{
				this.browser.OnRefresh2(ref level);
			}
		}
		private AxHost.ConnectionPointCookie cookie;
		private WebBrowserEx.WebBrowserEventSink eventSink;
		public event WebBrowserNavigateErrorEventHandler NavigateError;
		public event WebBrowserDownloadCompleteEventHandler DownloadComplete;
		public event WebBrowserRefreshEventHandler Refresh;
		public event WebBrowserRefresh2EventHandler Refresh2;
		public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNavigate;
		public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNewWindow;
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		protected override void CreateSink()
		{
			base.CreateSink();
			this.eventSink = new WebBrowserEx.WebBrowserEventSink(this);
			// The cookie is kept so DetachSink can later disconnect the sink from this ActiveX
			// instance.
			this.cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, this.eventSink, typeof(DWebBrowserEvents2));
		}
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		protected override void DetachSink()
		{
			// The null check and the reset below mean a second DetachSink call skips Disconnect
			// and goes straight to the base teardown.
			if (this.cookie != null)
			{
				this.cookie.Disconnect();
				this.cookie = null;
			}
			base.DetachSink();
		}
		protected void OnBeforeNewWindow(string url, out bool cancel)
		{
			// Copying the delegate to a local means an unsubscribe after the null check cannot
			// leave a null delegate to invoke. With no subscriber, cancel takes the args' initial
			// Cancel value.
			EventHandler<WebBrowserExtendedNavigatingEventArgs> eventHandler = this.BeforeNewWindow;
			WebBrowserExtendedNavigatingEventArgs webBrowserExtendedNavigatingEventArgs = new WebBrowserExtendedNavigatingEventArgs(url, null);
			if (eventHandler != null)
			{
				eventHandler(this, webBrowserExtendedNavigatingEventArgs);
			}
			cancel = webBrowserExtendedNavigatingEventArgs.Cancel;
		}
		protected void OnBeforeNavigate(string url, string frame, out bool cancel)
		{
			EventHandler<WebBrowserExtendedNavigatingEventArgs> eventHandler = this.BeforeNavigate;
			WebBrowserExtendedNavigatingEventArgs webBrowserExtendedNavigatingEventArgs = new WebBrowserExtendedNavigatingEventArgs(url, frame);
			if (eventHandler != null)
			{
				eventHandler(this, webBrowserExtendedNavigatingEventArgs);
			}
			cancel = webBrowserExtendedNavigatingEventArgs.Cancel;
		}
		protected void OnDownloadComplete()
		{
			if (this.DownloadComplete != null)
			{
				this.DownloadComplete();
			}
		}
		protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
		{
			if (this.NavigateError != null)
			{
				this.NavigateError(this, e);
			}
		}
		protected virtual void OnRefresh()
		{
			if (this.Refresh != null)
			{
				this.Refresh();
			}
		}
		/// <summary>
		/// Passing level by ref lets a handler replace the value that flows back to the sink's ref
		/// parameter.
		/// </summary>
		protected virtual void OnRefresh2(ref object level)
		{
			if (this.Refresh2 != null)
			{
				this.Refresh2(ref level);
			}
		}
		public WebBrowserEx()
		{
		}
	}
}
