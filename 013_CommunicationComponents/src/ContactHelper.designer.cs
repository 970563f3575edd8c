using CommonControls;
using CommonControls.Containers;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CommunicationComponents.Properties;

namespace CommunicationComponents
{
	public partial class ContactHelper
	{
		private static WPFHost<ContactControl> contactHost;

		// Protector instance hook: it does nothing.
		partial void InitializeInstance(object instance);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShowContactControl(IWin32Window owner, CommonControls.Configuration.ICommonAppSettings settings)
		{
			ShowContactForm(owner, settings, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ShowContactControl(IWin32Window owner, CommonControls.Configuration.ICommonAppSettings settings, Icon ico)
		{
			ShowContactForm(owner, settings, ico);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowContactForm(IWin32Window owner, CommonControls.Configuration.ICommonAppSettings settings, Icon icon)
		{
			if (contactHost == null || contactHost.IsDisposed)
			{
				ContactControl control = new ContactControl(settings);
				contactHost = new WPFHost<ContactControl>(control, Resources.ContactFormTitle, icon);
				contactHost.Width = 800;
				contactHost.Height = 440;
				contactHost.StartPosition = FormStartPosition.CenterScreen;
				contactHost.Padding = new Padding(0);
				contactHost.Show(owner);
			}
			else
			{
				contactHost.BringToFront();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContactHelper()
		{
			InitializeInstance(this);
		}
	}
}
