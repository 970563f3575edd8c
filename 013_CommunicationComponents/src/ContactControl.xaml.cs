using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.IO;
using CommunicationComponents.Configuration.CommonCommunicationSettings;
using CommonControls.Configuration;
using CommunicationComponents.Properties;

namespace CommunicationComponents
{
    /// <summary>
    /// UserControl class ContactControl omvat momenteel een Container waarin het 
    /// embedden van de browserdisplay van de Contactformdomus module wordt 
    /// gedaan.
    /// </summary>
    public partial class ContactControl : UserControl
    {
        // Protector instance hook: it does nothing.
        partial void InitializeInstance(object instance);

        protected void Container_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            ContainerLoadedHandler();
        }

        /// <summary>
        /// Methode voor opbouw van contactformulier.
        /// </summary>
        protected void ContainerLoadedHandler()
        {
            ICommonCommunicationSettings communicationSettings = EvaluateContactAddressGenerated();
            // Without settings that also implement ICommonCommunicationSettings no browser is
            // created and the container stays empty.
            if (communicationSettings == null)
            {
                return;
            }

            string testServer = CommunicationComponentsHelper.QueryStringRandomizer();
            string navigateQuery = communicationSettings.ContactAddress; // lees de string uit van het interface

            // The host callback wins over the configured address, but only when it returns
            // non-null; an empty string still replaces it.
            if (this.GetAddress != null)
            {
                string address = this.GetAddress.Invoke();
                if (address != null)
                {
                    navigateQuery = address;
                }
            }

            // This cast always succeeds, since the settings object came from the
            // ICommonAppSettings field.
            CommonControls.Configuration.ICommonAppSettings localAppSettings = (CommonControls.Configuration.ICommonAppSettings)communicationSettings;
            ServerBrowser browser = null;

            // The address decides the format: when it holds the marker string, culture, random
            // value and Base64 version are appended as query parts; otherwise the address is used
            // as a format string with {0} for the parsed version and {1} for the UI culture.
            if (navigateQuery.Contains(RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(822)))
            {
                browser = new ServerBrowser(localAppSettings, string.Concat(new string[]
                {
                    navigateQuery,
                    RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(852),
                    CommunicationComponentsHelper.GetCultureInfoQueryString(),
                    RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(858),
                    testServer,
                    RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(864),
                    EncodeTo64(CommonControls.Configuration.CommonAppSettings.ParsedVersionString(localAppSettings.VersionInfo))
                }));
            }
            else
            {
                // An address without the marker must be a valid format string; stray braces make
                // string.Format throw here, inside the Loaded handler.
                browser = new ServerBrowser(localAppSettings, string.Format(navigateQuery, CommonControls.Configuration.CommonAppSettings.ParsedVersionString(localAppSettings.VersionInfo), CommunicationComponentsHelper.GetCurrentCultureUI().ToString()));
            }

            // Added the following eventhandler to notify user that the navigation to the page went wrong and to dismiss the fail page from the contactform
            browser.NavigateErrorEvent += new ServerBrowser.NavigateErrorDelegate(browser_NavigateErrorEvent);

            // Voeg de webbrowser toe aan de Container
            this.Container.Children.Add(browser);
        }

        /// <summary>
        /// Ophalen van het settingsobject uit het communicationsettingsobject
        /// </summary>
        /// <returns>ICommonCommunicationSettings</returns>
        private ICommonCommunicationSettings EvaluateContactAddressGenerated()
        { 
            if(this._settings != null && this._settings is ICommonCommunicationSettings)            
                return (ICommonCommunicationSettings)this._settings;
        
            return null;
        }

        /// <summary>
        /// Eventhandle afhandeling wanneer de browser naar een navigate error gaat. Indien het offline 
        /// contactformulier bestaat wordt dat getoond, anders volgt een melding.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void browser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.WebBrowser && EvaluateContactAddressGenerated() != null)
                {
                    System.Windows.Forms.WebBrowser webBrowser = (System.Windows.Forms.WebBrowser)sender;
                    Module module = Assembly.GetExecutingAssembly().GetModules()[0];
                    string randomQuery = CommunicationComponentsHelper.QueryStringRandomizer();
                    string bestandsnaam = EvaluateContactAddressGenerated().OfflineContactFile;
                    // The offline file is looked up next to this assembly, not in the working
                    // directory.
                    string localError = Path.Combine(Path.GetDirectoryName(module.Assembly.Location), bestandsnaam);

                    // Zijn we al op de offline pagina terechtgekomen dan niet opnieuw navigeren
                    if (!localError.ToLower().Equals(e.Url.ToLower()) && File.Exists(localError))
                    {
                        // The random query part gives each navigation a distinct address, so a
                        // cached copy is not reused.
                        webBrowser.Navigate(localError + RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(888) + randomQuery);
                        return;
                    }
                }

                ShowNavigateErrorMessage();
            }
            catch
            {
                ShowNavigateErrorMessage();
            }
        }

        /// <summary>
        /// Callback functie die het adres van het contactformulier levert.
        /// </summary>
        /// <returns>string</returns>
        public delegate string GetAddressDelegate();

        public event GetAddressDelegate GetAddress;

        /// <summary>
        /// Constructor van het contactcontrol.
        /// </summary>
        public ContactControl(CommonControls.Configuration.ICommonAppSettings _settings)
        {
            // _contentLoaded is set before LoadComponent so the later InitializeComponent call
            // does not load the XAML a second time.
            InitializeInstance(this);
            this._settings = _settings;
            _contentLoaded = true;

            AssemblyName ThisAssemblyName = this.GetType().Assembly.GetName();
            String componentPath = RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(742) + this.GetType().Name;

            // The component URI names this assembly's name and version, so the XAML resolves from
            // this assembly even when several versions are loaded.
            Application.LoadComponent(this, new Uri(String.Format(RuntimeSupport.HostUtilities.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(764),
                ThisAssemblyName.Name,
                ThisAssemblyName.Version,
                componentPath), UriKind.Relative));

            InitializeComponent();
        }

        private CommonControls.Configuration.ICommonAppSettings _settings;

        private void ShowNavigateErrorMessage()
        {
            // The message box runs on its own thread so the handler returns without waiting for
            // the user; a failure there is swallowed.
            Thread thread = new Thread(() =>
            {
                try
                {
                    System.Windows.MessageBox.Show(CommunicationComponents.Properties.Resources.ContactFormNavigateErrorMessage, CommunicationComponents.Properties.Resources.ContactFormNavigateErrorMessageTitle,
                                            MessageBoxButton.OK, MessageBoxImage.Information);
                }
                catch
                { ; }
            });
            // A new thread does not take the caller's UI culture, so it is copied for the
            // localized resource strings to match the application language.
            thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            thread.Start();
        }

        public static String EncodeTo64(String toEncode)
        {
            // ASCII turns non-ASCII characters into '?' before encoding; a version string of "1.2"
            // gives "MS4y".
            Byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }
    }
}
