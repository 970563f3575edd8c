// Stand-in for the maker's shared library BIMCommonUtils (not served by any registry), written from
// its callers: the process name of the analysis host, the online help menu, the about window and
// the company name that the program's folder helpers (008 _BIMCommonUtils) use.
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BIMCommonUtils.Resources;

namespace BIMCommonUtils
{
    public static class Constants
    {
        /// <summary>Process name of the Robot structural-analysis program (robot.exe).</summary>
        public const string RobotStructuralAnalysis = "robot";
    }

    public static class HelpOnlineHelper
    {
        /// <summary>Adds a help entry to the menu that opens the help pages of this version in the current language.</summary>
        public static void InitializeHelpOnlineMenu(Menu menu, string version)
        {
            if (menu == null)
            {
                return;
            }
            var item = new MenuItem { Header = "?" };
            item.Click += (s, e) => Process.Start(string.Format("http://help.example/{0}/{1}/index.html", version, CultureInfoResourceManager.CultureInfo.Name));
            menu.Items.Add(item);
        }
    }
}

namespace BIMCommonUtils.Texts
{
    public static class CommonPaths
    {
        /// <summary>Name of the company folder that holds the folders of each application.</summary>
        public const string CompanyName = "QuadeLio";
    }
}

namespace BIMCommonUtils.About
{
    /// <summary>Window with the program name and version.</summary>
    public class AboutDialog : Window
    {
        public AboutDialog(string name, string version, string cultureName)
        {
            Title = name;
            Language = XmlLanguage.GetLanguage(cultureName ?? string.Empty);
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var ok = new Button { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 12, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();
            Content = new StackPanel
            {
                Margin = new Thickness(20),
                Children = { new TextBlock { Text = name, FontWeight = FontWeights.Bold }, new TextBlock { Text = "Version " + version }, ok }
            };
        }
    }
}

namespace WindowAboutQuadeLio.Resources.Strings
{
    /// <summary>Texts of the about window of this program.</summary>
    public static class Texts
    {
        public static string NameMaster => "QuadeLio";
    }
}
