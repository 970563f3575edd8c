using System.Drawing;
using System.Windows.Forms;
using CommonControls.Configuration;
using CommonControls.Containers;
using CommunicationComponents.Configuration.CommonCommunicationSettings;
using CommunicationComponents.Properties;

namespace CommunicationComponents
{
    public static class UpdatesHelper
    {
        /// <summary>
        /// Shows the updates server's page for this version (the settings' UpdatesAddress, with
        /// {0} = the parsed version and {1} = the UI culture), which tells whether a newer version
        /// exists. A server that cannot be reached gives the navigation-problem message.
        /// </summary>
        public static void ShowUpdatesControl(IWin32Window owner, ICommonAppSettings settings, Icon ico)
        {
            ICommonCommunicationSettings communicationSettings = settings as ICommonCommunicationSettings;
            if (communicationSettings == null)
                return;

            ServerBrowser browser = new ServerBrowser(settings, string.Format(communicationSettings.UpdatesAddress, CommonAppSettings.ParsedVersionString(settings.VersionInfo), CommunicationComponentsHelper.GetCurrentCultureUI()));
            browser.NavigateErrorEvent += (sender, e) => MessageBox.Show(Resources.NavigationProblem + e.Url, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

            using (WPFHost<ServerBrowser> host = new WPFHost<ServerBrowser>(browser, Resources.UpdatesTitle, ico))
            {
                host.Width = 800;
                host.Height = 440;
                host.StartPosition = FormStartPosition.CenterScreen;
                host.ShowDialog(owner);
            }
        }
    }
}
