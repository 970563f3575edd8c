/*
 * A WPF user control lets the user pick a license protection mode (trial, nodelocked, network or
 * dongle), save it to the shared settings, and open registration or activation web pages in modal
 * browser dialogs. When the control loads, ShowLicenseMode checks the radio button for the saved
 * mode and calls SetSections, which enables the server-address controls only in network mode. Each
 * link click builds a ServerBrowser and wires its content-provider, logger and navigate-error
 * callbacks to handlers here, which re-raise them as this control's public events. OK and Cancel
 * record a DialogResult on the control and on any WinForms Form that hosts it, then close the
 * window given to SetParentWindow. Dispose clears every event subscriber and drops the held
 * references.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Drawing;

/// <summary>
/// Summary description for LicenseModeWPF.
/// </summary>
namespace CommunicationComponents
{
    public partial class LicenseMode : System.Windows.Controls.UserControl, IDisposable
    {
        #region private/internal members

        /// <summary>
        /// Kept as the general settings interface. The Settings property exposes it only when it
        /// also implements the license settings interface, so every license action below does
        /// nothing when it does not.
        /// </summary>
        private CommonControls.Configuration.ICommonAppSettings settings = null;
        /// <summary>
        /// Cache for the LicenseInfo property, filled on first read.
        /// </summary>
        private LicenseInfoRecord licinfo = null;
        /// <summary>
        /// The WPF window that OK and Cancel close. When SetParentWindow was never called this
        /// stays null, and only the hosting form's DialogResult is set.
        /// </summary>
        private System.Windows.Window win = null;

        /// <summary>
        /// Starts as Cancel and is changed only through CloseForms, so a host that reads it after
        /// the control closes any other way sees Cancel.
        /// </summary>
        public DialogResult DialogResult = DialogResult.Cancel;
        /// <summary>
        /// Fallback icon for browser dialogs, used when the control is not inside a WinForms Form.
        /// </summary>
        private Icon formIcon = null;

        #endregion

        #region c´tor
        /// <summary>
        /// c´tor
        /// </summary>
        /// <param name="_settings">ClientUtility settings</param>
        /// <param name="ico">the form icon</param>
        public LicenseMode(CommonControls.Configuration.ICommonAppSettings _settings, Icon ico)
        {
            formIcon = ico;
            settings = _settings;
            // Generated InitializeComponent returns at once when _contentLoaded is true. Setting
            // it first means the XAML is loaded only by the versioned LoadComponent call below.
            _contentLoaded = true;
            // The assembly name and version are both written into the component URI.
            AssemblyName assemblyName = GetType().Assembly.GetName();
            // The XAML file stands at the root of the assembly.
            string path = GetType().Name;
            // The relative component URI names the assembly by both name and version, so the XAML
            // is loaded from this exact assembly even when the control is hosted from another
            // application's resource context.
            System.Windows.Application.LoadComponent(this, new Uri(string.Format("/{0};v{1};component/{2}.xaml", assemblyName.Name, assemblyName.Version, path), System.UriKind.Relative));
#pragma warning disable CS0436
            // Because _contentLoaded is already true, this call returns without loading the XAML a
            // second time.
            InitializeComponent();
#pragma warning restore CS0436
        }
        #endregion

        #region public properties

        /// <summary>
        /// Enables the buttons to activate a demo/trial license manually.
        /// </summary>
        public bool EnableDemoOrTrial
        {
            get
            {
                // Reads true only when both controls are enabled. If one of them was disabled on
                // its own, the property reads false.
                return this.tbActivateTrial.IsEnabled &&
                this.tbRegisterTrialLink.IsEnabled;
            }
            set
            {
                // The setter always switches both controls together.
                this.tbActivateTrial.IsEnabled = value;
                this.tbRegisterTrialLink.IsEnabled = value;
            }
        }

        /// <summary>
        /// Opens the given server browser in a new modal window
        /// </summary>
        private DialogResult ShowForm(ServerBrowser b, string Title)
        {
            // Takes the icon from the hosting WinForms form when there is one, otherwise the icon
            // given to the constructor. ShowDialog is modal, so the calling click handler waits
            // here until the browser window closes.
            Icon ico = null;

            Form f = GetParentForm();
            if (f != null)
                ico = f.Icon;
            else
                ico = formIcon;

            // WPFHost wraps the WPF browser in a WinForms form. CenterParent places it over its
            // owner.
            CommonControls.Containers.WPFHost<ServerBrowser> form = new CommonControls.Containers.WPFHost<ServerBrowser>(b, Title, ico);
            form.StartPosition = FormStartPosition.CenterParent;
            return form.ShowDialog();
        }

        /// <summary>
        /// Sets the parent window for this WPF control
        /// </summary>
        /// <param name="window">the parent window</param>
        public void SetParentWindow(System.Windows.Window window)
        {
            // Only stored here. CloseConfigWindow closes this window on OK or Cancel.
            win = window;
        }

        #endregion 

        #region private helper methods

        private System.Globalization.CultureInfo GetCultureInfo()
        {
            // A culture set on the resources wins over the thread's UI culture. For example, with
            // Resources.Culture null and a thread UI culture of fr-FR, the result is fr-FR.
            return CommunicationComponents.Properties.Resources.Culture
                ?? System.Threading.Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// This method gets the registration link extended with the current culture
        /// </summary>
        /// <returns>the registration link</returns>
        private string GetRegistrationLink()
        {
            // The culture name is appended as is, for example "de-DE", which gives
            // "...?language=de-DE".
            return "http://www.seldebex.example/en/seldebex-create/reader_forms/evaluation-en/?language=" + GetCultureInfo().ToString();
        }

        /// <summary>
        /// gets the license info from the current project
        /// </summary>
        private LicenseInfoRecord LicenseInfo
        {
            get
            {
                // While GetLicenseInfo returns null the field stays null, so every read queries
                // again until a record arrives.
                if (licinfo==null)
                    licinfo=CommunicationComponents.LicenseInfo.GetLicenseInfo();
                return licinfo;
            }
        }

        #endregion

        #region events

        #region TrialLicenseDelivered
        /// <summary>
        /// Raised with the license string that arrived from a trial page. Despite the parameter
        /// name, no order number is passed.
        /// </summary>
        public delegate void TrialLicenseDeliveredDelegate(string RegisterTrialOrderNumber);
        public event TrialLicenseDeliveredDelegate TrialLicenseDelivered;

        /// <summary>
        /// Answers value requests from the trial browsers. For ORDER_ID it supplies the stored
        /// trial order number and marks the request valid and handled. For LICENSE_STRING it
        /// decodes the value when it looks like base64 and raises TrialLicenseDelivered. Any other
        /// name is left untouched.
        /// </summary>
        private void OrderNumberProvider(ProviderContent cnt)
        {
            string strval = null;
            if (cnt.Name.Equals(Statics.ORDER_ID))
            {
                // Preset to empty, so the request still gets a value when no license settings are
                // available.
                cnt.Value = string.Empty;

                if (Settings != null)
                    cnt.Value = Settings.TrialLicenseOrderNumber;

                cnt.Valid = true;
                cnt.Handled = true;
            }
            else
            if (cnt.Name.Equals(Statics.LICENSE_STRING))
            {
                strval = cnt.Value;

                // A value that does not look like base64 is passed on unchanged.
                if (CommunicationComponentsHelper.IsBase64String(strval))
                    strval = CommunicationComponentsHelper.base64Decode(strval);

                // When nothing is subscribed, the license string is dropped.
                if (TrialLicenseDelivered != null)
                    TrialLicenseDelivered(strval);
            }
        }
        #endregion

        #region NodelockedLicenseDelivered
        /// <summary>
        /// Raised with the license string from the nodelocked page. The parameter is named OrderId,
        /// but it receives that license string.
        /// </summary>
        public delegate void NodelockedLicenseDeliveredDelegate(string OrderId);
        public event NodelockedLicenseDeliveredDelegate NodelockedLicenseDelivered;

        /// <summary>
        /// Content provider for the nodelocked browser. Unlike OrderNumberProvider, it gives no
        /// order number. It marks an ORDER_ID request invalid, without setting a value or Handled.
        /// </summary>
        private void LicenseKeyProvider(ProviderContent cnt)
        {
            string strval = null;
            if (((string)cnt.Name).Equals(Statics.ORDER_ID))
            {
                cnt.Valid = false;
            }
            else
                if (cnt.Name.Equals(Statics.LICENSE_STRING))
            {
                // Same decoding path as the trial provider: base64-looking text is decoded, and
                // anything else is passed on as is.
                strval = cnt.Value;

                if (CommunicationComponentsHelper.IsBase64String(strval))
                    strval = CommunicationComponentsHelper.base64Decode(strval);

                if (NodelockedLicenseDelivered != null)
                    NodelockedLicenseDelivered(strval);
            }
        }
        #endregion

        #region RegisterTrial
        /// <summary>
        /// invoked on click on the hyperlink label to start the registration for a trial license
        /// </summary>
        /// <param name="sender">the link label</param>
        /// <param name="e">the event args</param>
        protected void RegisterTrialHyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Without license settings the click does nothing, and no browser opens.
            if (Settings != null)
            {
                // The randomizer output becomes the last segment of the query, after '&'.
                string rnd = CommunicationComponentsHelper.QueryStringRandomizer();
                // The URL has the form address?INITIAL_URL_ID=registration-link&random. The
                // registration link is inserted as is, without escaping, so its own
                // "?language=..." text lands inside the outer query.
                ServerBrowser registerTrialBrowser

                    = new ServerBrowser(Settings, Settings.RegisterTrialAddress + "?" + Statics.INITIAL_URL_ID + "=" + GetRegistrationLink() + "&" + rnd);

                // All handlers are wired before ShowForm because ShowForm blocks. Anything the
                // browser raises while the dialog is open needs them in place already.
                registerTrialBrowser.NavigateErrorEvent += new ServerBrowser.NavigateErrorDelegate(this.registerTrialBrowser_NavigateErrorEvent);
                registerTrialBrowser.LoggerEvent += new ServerBrowser.LoggerDelegate(this.TriggerRegisterTrialLicenseLoggerEvent);
                registerTrialBrowser.ContentProvider += new ServerBrowser.ContentProviderDelegate(this.OrderNumberProvider);

                ShowForm(registerTrialBrowser, Properties.Resources.LicenseMode_RegisterTrial);
            }
        }
        #endregion

        #region RegisterTrialLicenseNavigateError
        public delegate void RegisterTrialLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public event RegisterTrialLicenseNavigateErrorDelegate RegisterTrialLicenseNavigateError;

        /// <summary>
        /// Passes the browser's navigation errors on unchanged to the public event.
        /// </summary>
        protected void registerTrialBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            if (RegisterTrialLicenseNavigateError != null)
                RegisterTrialLicenseNavigateError(sender, e);
        }
        #endregion

        #region RegisterTrialLicenseLoggerEvent
        public delegate void RegisterTrialLicenseLoggerEventDelegate(string msg);
        public event RegisterTrialLicenseLoggerEventDelegate RegisterTrialLicenseLoggerEvent;

        /// <summary>
        /// Adds a page label to each log message so the logs of the three browser pages can be told
        /// apart.
        /// </summary>
        private void TriggerRegisterTrialLicenseLoggerEvent(string msg)
        {
            if (RegisterTrialLicenseLoggerEvent != null)
                RegisterTrialLicenseLoggerEvent("seldebex Register Trial License Page: " + msg);
        }
        #endregion

        #region ActivateTrial
        /// <summary>
        /// invoked on click on the hyperlink label to get a trial license
        /// </summary>
        /// <param name="sender">the link label</param>
        /// <param name="e">the event args</param>
        protected void ActivateTrialHyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Follows the same steps as the register-trial link, but with the activate-trial
            // address and title. It shares OrderNumberProvider, so this page also receives the
            // stored order number.
            if (Settings != null)
            {
                string rnd = CommunicationComponentsHelper.QueryStringRandomizer();
                ServerBrowser activateTrialBrowser = new ServerBrowser(Settings, Settings.ActivateTrialAddress + "?" + Statics.INITIAL_URL_ID + "=" + GetRegistrationLink() + "&" + rnd);

                activateTrialBrowser.ContentProvider += new ServerBrowser.ContentProviderDelegate(OrderNumberProvider);
                activateTrialBrowser.LoggerEvent += new ServerBrowser.LoggerDelegate(TriggerActivateTrialLicenseLoggerEvent);
                activateTrialBrowser.NavigateErrorEvent += new ServerBrowser.NavigateErrorDelegate(activateTrialBrowser_NavigateErrorEvent);
                ShowForm(activateTrialBrowser, Properties.Resources.LicenseMode_ActivateTrialTitle);
            }
        }
        #endregion

        #region ActivateTrialLicenseNavigateError
        public delegate void ActivateTrialLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public event ActivateTrialLicenseNavigateErrorDelegate ActivateTrialLicenseNavigateError;

        /// <summary>
        /// Forwards navigation errors from the activate-trial browser unchanged.
        /// </summary>
        protected void activateTrialBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            if (ActivateTrialLicenseNavigateError != null)
                ActivateTrialLicenseNavigateError(sender, e);
        }
        #endregion

        #region ActivateTrialLicenseLoggerEvent
        public delegate void ActivateTrialLicenseLoggerEventDelegate(string msg);
        public event ActivateTrialLicenseLoggerEventDelegate ActivateTrialLicenseLoggerEvent;

        /// <summary>
        /// Labels activate-trial log messages before forwarding them.
        /// </summary>
        private void TriggerActivateTrialLicenseLoggerEvent(string msg)
        {
            if (ActivateTrialLicenseLoggerEvent != null)
                ActivateTrialLicenseLoggerEvent ("seldebex Activate Trial License Page: " + msg);
        }
        #endregion

        #region ActivateNodelocked
        /// <summary>
        /// invoked on click on the hyperlink label to get a nodelocked license
        /// </summary>
        /// <param name="sender">the link label</param>
        /// <param name="e">the event args</param>
        protected void ActivateNodelockedHyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The nodelocked page is wired to LicenseKeyProvider, so it is refused an order number
            // but can still deliver a license string.
            if (Settings != null)
            {
                string rnd = CommunicationComponentsHelper.QueryStringRandomizer();
                ServerBrowser activateNodelockedBrowser = new ServerBrowser(Settings, Settings.ActivateNodelockedAddress + "?" + Statics.INITIAL_URL_ID + "=" + GetRegistrationLink() + "&" + rnd);

                activateNodelockedBrowser.LoggerEvent += new ServerBrowser.LoggerDelegate(this.TriggerActivateNodelockedLoggerEvent);
                activateNodelockedBrowser.ContentProvider += new ServerBrowser.ContentProviderDelegate(this.LicenseKeyProvider);
                activateNodelockedBrowser.NavigateErrorEvent += new ServerBrowser.NavigateErrorDelegate(this.activateNodelockedBrowser_NavigateErrorEvent);
                ShowForm(activateNodelockedBrowser, Properties.Resources.LicenseMode_ActivateNodelockedTitle);
            }
        }
        #endregion

        #region ActivateNodelockedLicenseNavigateError
        public delegate void ActivateNodelockedLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public event ActivateNodelockedLicenseNavigateErrorDelegate ActivateNodelockedLicenseNavigateError;

        /// <summary>
        /// Forwards navigation errors from the nodelocked browser unchanged.
        /// </summary>
        protected void activateNodelockedBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            if (ActivateNodelockedLicenseNavigateError != null)
                ActivateNodelockedLicenseNavigateError(sender, e);
        }
        #endregion

        #region ActivateNodelockedLicenseLoggerEvent
        public delegate void ActivateNodelockedLicenseLoggerEventDelegate(string msg);
        public event ActivateNodelockedLicenseLoggerEventDelegate ActivateNodelockedLicenseLoggerEvent;

        /// <summary>
        /// Labels nodelocked log messages before forwarding them.
        /// </summary>
        private void TriggerActivateNodelockedLoggerEvent(string msg)
        {
            if (ActivateNodelockedLicenseLoggerEvent != null)
                ActivateNodelockedLicenseLoggerEvent("seldebex Activate Nodelocked License Page: " + msg);
        }
        #endregion

        #region OK/Cancel and Closing events
        /// <summary>
        /// Only SetNetworkSection enables this button. The address is trimmed, so " srv01 " is
        /// stored as "srv01", and only ServerAddress is persisted.
        /// </summary>
        protected void btnApply_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Settings != null && txtServerAddress != null)
            {
                Settings.ServerAddress = txtServerAddress.Text.Trim();
                // The lambda names the single member SaveMemberOnly writes, so other changed
                // settings are not saved by this call.
                Settings.SaveMemberOnly(() => Settings.ServerAddress);
            }
        }

        /// <summary>
        /// Shows a fixed hint only. ShowLicenseMode and SetNetworkSection both keep this button
        /// disabled.
        /// </summary>
        protected void btnBorrow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show("Check licence borrow instructions please!");
        }

        private void CloseConfigWindow()
        {
            // Does nothing when no parent window was set.
            if (win != null)
            {
                win.Close();
            }
        }

        /// <summary>
        /// Stores the address untrimmed and picks the mode from the first checked radio button,
        /// testing trial, nodelocked, network, then dongle. Only ProtMode is passed to
        /// SaveMemberOnly, so the address change here is not saved by this call.
        /// </summary>
        protected void btnApply2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Settings != null)
            {
                Settings.ServerAddress = txtServerAddress.Text;

                // IsChecked is a nullable bool, so the "== true" test treats an indeterminate
                // state as unchecked. If no button is checked, ProtMode keeps its previous value.
                if (this.rbTrial.IsChecked == true)
                    Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.TrialMode;
                else
                    if (rbNodelocked.IsChecked == true)
                        Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.StandAloneMode;
                    else
                        if (rbNetwork.IsChecked == true)
                            Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.NetworkMode;
                        else
                            if (rbDongle.IsChecked == true)
                                Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.DongleMode;

                Settings.SaveMemberOnly(() => Settings.ProtMode);
            }
        }

        /// <summary>
        /// invoked on click on the OK button
        /// </summary>
        /// <param name="sender">the (OK) button</param>
        /// <param name="e">the event args</param>
        protected void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Like btnApply2, but tests network before nodelocked. Only ProtMode is persisted, and
            // the address change is not saved by this call.
            if (Settings != null)
            {
                Settings.ServerAddress = txtServerAddress.Text;

                if (this.rbTrial.IsChecked == true)
                    Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.TrialMode;
                else
                    if (this.rbNetwork.IsChecked == true)
                        Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.NetworkMode;
                    else
                        if (this.rbNodelocked.IsChecked == true)
                            Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.StandAloneMode;
                        else
                            if (this.rbDongle.IsChecked == true)
                                Settings.ProtMode = CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.DongleMode;

                Settings.SaveMemberOnly(() => Settings.ProtMode);
            }

            // The restart notice is shown even when Settings is null and nothing was saved.
            System.Windows.MessageBox.Show(CommunicationComponents.Properties.Resources.LicenseMode_RestartMessage, CommunicationComponents.Properties.Resources.LicenseMode_Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

            // The hosting form's DialogResult is set before the WPF window closes. Setting
            // DialogResult on a WinForms form shown with ShowDialog ends that dialog.
            CloseForms(System.Windows.Forms.DialogResult.OK);
            CloseConfigWindow();
        }

        /// <summary>
        /// invoked on click on the cancel button
        /// </summary>
        /// <param name="sender">the (Cancel) button</param>
        /// <param name="e">the event args</param>
        protected void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Cancel changes no settings. It only records Cancel and closes.
            CloseForms(DialogResult.Cancel);
            CloseConfigWindow();
        }

        /// <summary>
        /// Closes all forms that belong to the WPF control.
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private bool CloseForms(DialogResult res)
        {
            // Returns true only when a hosting WinForms form was found and given the result. Any
            // exception is shown in a message box, and false is returned.
            try
            {
                // Set before the host lookup, so the control's own field holds the result even
                // when no form is found.
                DialogResult = res;

                Form form = null;

                if ((form = GetParentForm()) != null)
                {
                    form.DialogResult = res;
                    return true;
                }
            }
#pragma warning disable CS0168
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
#pragma warning restore CS0168

            return false;
        }

        /// <summary>
        /// Finds the WinForms Form hosting this control. It takes the HwndSource of this visual,
        /// asks WinForms which control owns that handle, and expects an ElementHost. Then it walks
        /// up the parent chain to the first Form.
        /// </summary>
        private Form GetParentForm()
        {
            System.Windows.Interop.HwndSource hs = null;
            ElementHost eh = null;
            System.Windows.Forms.Control c = null;

            // Returns null when the control is not shown yet (no PresentationSource), sits in a
            // plain WPF window, or the handle's owner is not an ElementHost.
            if ((hs = System.Windows.PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource) != null &&
                (eh = Control.FromChildHandle(hs.Handle) as ElementHost) != null)
            {
                for (c = eh.Parent; c != null; c = c.Parent)
                {
                    if (c is Form)
                    {
                        return (Form) c;
                    }
                }
            }

            return null;
        }

        #endregion

        #region Initialization
        /// <summary>
        /// Runs every time the control is loaded, so the radio buttons and status text are
        /// refreshed from settings each time.
        /// </summary>
        protected void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ShowLicenseMode();
        }

        private CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings Settings
        {
            get
            {
                // Returns null both when no settings were given and when they lack the license
                // interface. Every caller treats null as "do nothing".
                if (settings != null && settings is CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings)
                    return (CommunicationComponents.Configuration.CommonLicenseSettings.ICommonLicenseSettings) settings;

                return null;
            }
        }

        private void UpdateLicenseInfoText()
        {
            // Always asks for a fresh record and does not use the licinfo cache. When the record
            // is null, the status text is left as it was.
            LicenseInfoRecord record = CommunicationComponents.LicenseInfo.GetLicenseInfo();

            if (record != null)
                licenseStatus.Text = record.TextInfo;
        }

        private void ShowLicenseMode()
        {
            this.UpdateLicenseInfoText();

            // Without license settings, only the status text is updated, and no radio button is
            // checked.
            if (Settings == null)
                return;

            // A ProtMode outside these four cases leaves all radio buttons unchanged.
            switch (Settings.ProtMode)
            {
                case CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.TrialMode:
                    this.rbTrial.IsChecked = true;
                    break;
                case CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.NetworkMode:
                    this.rbNetwork.IsChecked = true;
                    break;
                case CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.StandAloneMode:
                    this.rbNodelocked.IsChecked = true;
                    break;
                case CommunicationComponents.Configuration.CommonLicenseSettings.ProtectionMode.DongleMode:
                    this.rbDongle.IsChecked = true;
                    break;
            }

            // These controls are disabled first. SetSections then turns the address box and Apply
            // back on when network mode is checked.
            this.txtServerAddress.IsEnabled = false;
            this.btnApply.IsEnabled = false;
            this.btnBorrow.IsEnabled = false;
            this.SetSections();
        }

        /// <summary>
        /// Each of the four mode radio buttons recomputes all sections when it becomes checked.
        /// </summary>
        protected void rbNetwork_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetSections();
        }

        protected void rbTrial_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetSections();
        }

        protected void rbNodelocked_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetSections();
        }

        protected void rbDongle_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetSections();
        }

        protected void SetDongleSection()
        {
            if (this.IsInitialized && this.Settings != null)
            {
                bool? nodelockedcheck = this.rbNodelocked.IsChecked;
                if (nodelockedcheck != null && (bool)nodelockedcheck == true)
                {
                }
            }
        }

        protected void SetNodelockedSection()
        {
            if (this.IsInitialized && this.Settings != null)
            {
                bool? dongleckeck = this.rbDongle.IsChecked;
                if (dongleckeck != null && (bool)dongleckeck == true)
                {
                }
            }
        }


        // enables the ServerAddress controls only for the network license mode
        protected void SetNetworkSection()
        {
            bool? nwcheck = false;
            
            // The IsInitialized guard skips the work while the control is still initializing and
            // named elements may not be set yet.
            if (this.IsInitialized && Settings != null)
            {
                // The box is refilled from saved settings on every section update. An unsaved
                // address typed in the box is replaced when the user switches modes.
                txtServerAddress.Text = Settings.ServerAddress;

                nwcheck = this.rbNetwork.IsChecked;
                if (nwcheck != null && (bool)nwcheck == true)
                {
                    this.txtServerAddress.IsEnabled = true;
                    this.btnApply.IsEnabled = true;
                }
                else
                {
                    this.txtServerAddress.IsEnabled = false;
                    this.btnApply.IsEnabled = false;
                }
  
                // Borrow stays disabled in every mode.
                btnBorrow.IsEnabled = false;
            }
        }

        protected void SetSections()
        {
            // Runs the dongle and nodelocked checks before the network section, which is the one
            // that changes control states.
            this.SetDongleSection();
            this.SetNodelockedSection();
            this.SetNetworkSection();
        }

        /// <summary>
        /// This method is invoked on click on the hostid button in order to display the host id in the message box
        /// </summary>
        /// <param name="sender">the hostid button</param>
        /// <param name="e">the event args</param>
        protected void btnHostid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Queries the license info afresh. When the record is null, "N.A." is shown in place
            // of the host id.
            LicenseInfoRecord r = CommunicationComponents.LicenseInfo.GetLicenseInfo();
            System.Windows.MessageBox.Show(Properties.Resources.LicenseMode_HostidButton + "\n\n" + (r == null ? "N.A." : r.HostId), Properties.Resources.LicenseMode_HostidButton);
        }

        protected void btnDeactivate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        #endregion
        #endregion

        /// <summary>
        /// Clears all eight public events and the held references. After this, Settings returns
        /// null, so the link and button handlers do nothing.
        /// </summary>
        public void Dispose()
        {
            // Events
            this.TrialLicenseDelivered = null;
            this.NodelockedLicenseDelivered = null;
            this.RegisterTrialLicenseNavigateError = null;
            this.RegisterTrialLicenseLoggerEvent = null;
            this.ActivateTrialLicenseNavigateError = null;
            this.ActivateTrialLicenseLoggerEvent = null;
            this.ActivateNodelockedLicenseNavigateError = null;
            this.ActivateNodelockedLicenseLoggerEvent = null;

            // Private members
            this.settings = null;
            // Clearing the cache means a later LicenseInfo read would query the record again.
            this.licinfo = null;
            this.win = null;
        }
    }
}
