namespace CommunicationComponents.Helpers
{
  using System;
  using CommonControls.Containers;
  using CommunicationComponents.Configuration.CommonLicenseSettings;
  using CommonControls.Configuration;
  using System.Windows.Forms;
  using System.Drawing;
  using CommunicationComponents.Properties;
  using System.IO;

  /// <summary>
  /// Base for product license helpers. A subclass supplies the install folder, and the settings
  /// passed in supply the license folder and file names. The dialog events are wired to the private
  /// handlers below, which write delivered licenses to disk.
  /// </summary>
  public abstract class CommonLicenseHelper
  {
    /// <summary>
    /// The WPF host window of the last show operation
    /// </summary>
    private static WPFHost<LicenseMode> wpfHost;
    /// <summary>
    /// Groups the application settings (registry, file or web) that can be used to read the 
    /// application settings from and also to write the settings to depending on the implementation
    /// </summary>
    private ICommonAppSettings settings;

    /// <summary>
    /// Gets the current installation folder path
    /// </summary>
    public abstract string WorkingFolderPath { get; }

    /// <summary>
    /// Initializes the license helper instance with ICommonAppSettings instance
    /// </summary>
    /// <param name="settings">Groups the application settings (registry, file or web) that can be used to read the application, settings from and also to write the settings to depending on the implementation</param>
    public CommonLicenseHelper(ICommonAppSettings settings)
    {
      // Settings may be null or may not implement ICommonLicenseSettings. The dialog still opens
      // with null license settings, but the path properties then throw.
      this.settings = settings;
    }

    /// <summary>
    /// Shows the license mode dialog
    /// </summary>
    public virtual DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent, Icon ico, bool enableDemoOrTrial)
    {
      return this.showLicenseModeDialogWindow(title, parent, ico, enableDemoOrTrial);
    }

    /// <summary>
    /// Shows the license mode dialog; enables demo and trial as default
    /// </summary>
    public virtual DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent, Icon ico)
    {
      return this.showLicenseModeDialogWindow(title, parent, ico, true);
    }

    /// <summary>
    /// Shows the license mode dialog; enables demo and trial as default
    /// </summary>
    public virtual DialogResult ShowLicenseModeDialogBase(string title, IWin32Window parent)
    {
      return this.showLicenseModeDialogWindow(title, parent, null, true);
    }

    /// <summary>
    /// Shows the license mode dialog; enables demo and trial as default; parent window is kept empty
    /// </summary>
    public virtual DialogResult ShowLicenseModeDialogBase(string title)
    {
      // This calls the public virtual overload, so a subclass override of the four-argument
      // version also applies here. The other overloads go straight to the private window method.
      return this.ShowLicenseModeDialogBase(title, null, null, true);
    }

    /// <summary>
    /// Shows the window version of the license mode dialog
    /// </summary>
    private DialogResult showLicenseModeDialogWindow(string title, IWin32Window parent, Icon ico, bool enableDemoOrTrial)
    {
      LicenseModeWindow licenseModeWindow = null;

      try
      {
        licenseModeWindow = new LicenseModeWindow(this.getLicenseSettingsAsInterface(), title, ico, enableDemoOrTrial);

        // If LicenseControl is null the window is still shown, but no delivery handler is
        // attached, so no license file is written.
        if (licenseModeWindow != null && licenseModeWindow.LicenseControl != null)
        {
          // Handlers are instance methods, so the control holds a reference to this helper until
          // they are removed in the finally block.
          licenseModeWindow.LicenseControl.TrialLicenseDelivered += new LicenseMode.TrialLicenseDeliveredDelegate(licenseControl_TrialLicenseDelivered);
          licenseModeWindow.LicenseControl.NodelockedLicenseDelivered += new LicenseMode.NodelockedLicenseDeliveredDelegate(licenseControl_NodelockedLicenseDelivered);
          licenseModeWindow.LicenseControl.RegisterTrialLicenseLoggerEvent += new LicenseMode.RegisterTrialLicenseLoggerEventDelegate(licenseControl_RegisterTrialLicenseLoggerEvent);
          licenseModeWindow.LicenseControl.RegisterTrialLicenseNavigateError += new LicenseMode.RegisterTrialLicenseNavigateErrorDelegate(licenseControl_RegisterTrialLicenseNavigateError);
          licenseModeWindow.LicenseControl.ActivateTrialLicenseLoggerEvent += new LicenseMode.ActivateTrialLicenseLoggerEventDelegate(licenseControl_ActivateTrialLicenseLoggerEvent);
          licenseModeWindow.LicenseControl.ActivateTrialLicenseNavigateError += new LicenseMode.ActivateTrialLicenseNavigateErrorDelegate(licenseControl_ActivateTrialLicenseNavigateError);
          licenseModeWindow.LicenseControl.ActivateNodelockedLicenseLoggerEvent += new LicenseMode.ActivateNodelockedLicenseLoggerEventDelegate(licenseControl_ActivateNodelockedLicenseLoggerEvent);
          licenseModeWindow.LicenseControl.ActivateNodelockedLicenseNavigateError += new LicenseMode.ActivateNodelockedLicenseNavigateErrorDelegate(licenseControl_ActivateNodelockedLicenseNavigateError);
        }

        // This blocks until the window closes. Deliveries are written by the handlers during this
        // call, not after it returns.
        licenseModeWindow.ShowDialog();

        // DialogResult is a nullable bool on the WPF window. Only an explicit true maps to OK.
        // False, null, or any exception swallowed below yields None.
        if (licenseModeWindow.DialogResult.HasValue == true && licenseModeWindow.DialogResult.Value == true)
          return DialogResult.OK;
      }
      catch { }
      finally
      {
        if (licenseModeWindow != null)
        {
          // Removing with a new delegate works because delegates compare equal by target and
          // method. This detaches the helper from the control before the window is released.
          if (licenseModeWindow.LicenseControl != null)
          {
            //unregistering the license control events
            licenseModeWindow.LicenseControl.TrialLicenseDelivered -= new LicenseMode.TrialLicenseDeliveredDelegate(licenseControl_TrialLicenseDelivered);
            licenseModeWindow.LicenseControl.NodelockedLicenseDelivered -= new LicenseMode.NodelockedLicenseDeliveredDelegate(licenseControl_NodelockedLicenseDelivered);
            licenseModeWindow.LicenseControl.RegisterTrialLicenseLoggerEvent -= new LicenseMode.RegisterTrialLicenseLoggerEventDelegate(licenseControl_RegisterTrialLicenseLoggerEvent);
            licenseModeWindow.LicenseControl.RegisterTrialLicenseNavigateError -= new LicenseMode.RegisterTrialLicenseNavigateErrorDelegate(licenseControl_RegisterTrialLicenseNavigateError);
            licenseModeWindow.LicenseControl.ActivateTrialLicenseLoggerEvent -= new LicenseMode.ActivateTrialLicenseLoggerEventDelegate(licenseControl_ActivateTrialLicenseLoggerEvent);
            licenseModeWindow.LicenseControl.ActivateTrialLicenseNavigateError -= new LicenseMode.ActivateTrialLicenseNavigateErrorDelegate(licenseControl_ActivateTrialLicenseNavigateError);
            licenseModeWindow.LicenseControl.ActivateNodelockedLicenseLoggerEvent -= new LicenseMode.ActivateNodelockedLicenseLoggerEventDelegate(licenseControl_ActivateNodelockedLicenseLoggerEvent);
            licenseModeWindow.LicenseControl.ActivateNodelockedLicenseNavigateError -= new LicenseMode.ActivateNodelockedLicenseNavigateErrorDelegate(licenseControl_ActivateNodelockedLicenseNavigateError);
          }
          // Dispose errors are ignored so a failing cleanup never replaces the dialog result.
          try { licenseModeWindow.Dispose(); }
          catch { }
          licenseModeWindow = null;
        }
      }

      return DialogResult.None;
    }

    /// <summary>
    /// Shows the legacy dialog version of the license mode dialog; enables demo and trial as default
    /// </summary>
    private DialogResult showLicenseModeDialogLegacy(string title, IWin32Window parent, Icon ico)
    {
      return this.showLicenseModeDialogLegacy(title, parent, ico, true);
    }

    /// <summary>
    /// Shows the legacy dialog version of the license mode dialog
    /// </summary>
    private DialogResult showLicenseModeDialogLegacy(string title, IWin32Window parent, Icon ico, bool enableDemoOrTrial)
    {
      LicenseMode licenseMode = null;

      try
      {
        // The host field is static and shared by all helper instances. Any host left from an
        // earlier show is disposed first, so only one exists at a time.
        if (wpfHost != null) 
        {
          try { wpfHost.Dispose(); }
          catch { }
          wpfHost = null;
        }

        if (wpfHost == null || wpfHost.IsDisposed == true)
        {
          // The control receives the same license settings as the window version, and the demo or
          // trial flag is set before it is hosted.
          licenseMode = new LicenseMode(this.getLicenseSettingsAsInterface(), ico);
          licenseMode.EnableDemoOrTrial = enableDemoOrTrial;

          wpfHost = new WPFHost<LicenseMode>(licenseMode, title, ico);

          licenseMode.TrialLicenseDelivered += new LicenseMode.TrialLicenseDeliveredDelegate(licenseControl_TrialLicenseDelivered);
          licenseMode.NodelockedLicenseDelivered += new LicenseMode.NodelockedLicenseDeliveredDelegate(licenseControl_NodelockedLicenseDelivered);
          licenseMode.RegisterTrialLicenseLoggerEvent += new LicenseMode.RegisterTrialLicenseLoggerEventDelegate(licenseControl_RegisterTrialLicenseLoggerEvent);
          licenseMode.RegisterTrialLicenseNavigateError += new LicenseMode.RegisterTrialLicenseNavigateErrorDelegate(licenseControl_RegisterTrialLicenseNavigateError);
          licenseMode.ActivateTrialLicenseLoggerEvent += new LicenseMode.ActivateTrialLicenseLoggerEventDelegate(licenseControl_ActivateTrialLicenseLoggerEvent);
          licenseMode.ActivateTrialLicenseNavigateError += new LicenseMode.ActivateTrialLicenseNavigateErrorDelegate(licenseControl_ActivateTrialLicenseNavigateError);
          licenseMode.ActivateNodelockedLicenseLoggerEvent += new LicenseMode.ActivateNodelockedLicenseLoggerEventDelegate(licenseControl_ActivateNodelockedLicenseLoggerEvent);
          licenseMode.ActivateNodelockedLicenseNavigateError += new LicenseMode.ActivateNodelockedLicenseNavigateErrorDelegate(licenseControl_ActivateNodelockedLicenseNavigateError);

          // The host has a fixed 351 by 580 size. Autoscroll with a 10 pixel margin lets taller
          // content scroll instead of being cut off.
          wpfHost.Width = 351;
          wpfHost.Height = 580;
          wpfHost.AutoScroll = true;
          wpfHost.MaximizeBox = false;
          wpfHost.MinimizeBox = false;
          wpfHost.SetAutoScrollMargin(10, 10);
          wpfHost.FormBorderStyle = FormBorderStyle.FixedDialog;
          wpfHost.StartPosition = FormStartPosition.CenterParent;

          // Without a parent the dialog has no owner, so CenterParent has no parent window to
          // center on.
          if (parent != null)
          {
            return wpfHost.ShowDialog(parent);
          }

          return wpfHost.ShowDialog();
        }
      }
      catch (Exception ex)
      {
        // Errors are shown to the user and the method falls through to None instead of throwing.
        MessageBox.Show(ex.Message, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      finally
      {
        // The return inside try still runs this block. The events are detached and the static host
        // is disposed on every path where the control was created.
        if (licenseMode != null)
        {
          //unregistering the license control events
          licenseMode.TrialLicenseDelivered -= new LicenseMode.TrialLicenseDeliveredDelegate(licenseControl_TrialLicenseDelivered);
          licenseMode.NodelockedLicenseDelivered -= new LicenseMode.NodelockedLicenseDeliveredDelegate(licenseControl_NodelockedLicenseDelivered);
          licenseMode.RegisterTrialLicenseLoggerEvent -= new LicenseMode.RegisterTrialLicenseLoggerEventDelegate(licenseControl_RegisterTrialLicenseLoggerEvent);
          licenseMode.RegisterTrialLicenseNavigateError -= new LicenseMode.RegisterTrialLicenseNavigateErrorDelegate(licenseControl_RegisterTrialLicenseNavigateError);
          licenseMode.ActivateTrialLicenseLoggerEvent-= new LicenseMode.ActivateTrialLicenseLoggerEventDelegate(licenseControl_ActivateTrialLicenseLoggerEvent);
          licenseMode.ActivateTrialLicenseNavigateError -= new LicenseMode.ActivateTrialLicenseNavigateErrorDelegate(licenseControl_ActivateTrialLicenseNavigateError);
          licenseMode.ActivateNodelockedLicenseLoggerEvent -= new LicenseMode.ActivateNodelockedLicenseLoggerEventDelegate(licenseControl_ActivateNodelockedLicenseLoggerEvent);
          licenseMode.ActivateNodelockedLicenseNavigateError -= new LicenseMode.ActivateNodelockedLicenseNavigateErrorDelegate(licenseControl_ActivateNodelockedLicenseNavigateError);

          licenseMode = null;
          if (wpfHost != null)
          {
            try { wpfHost.Dispose(); }
            catch { }
            wpfHost = null;
          }
        }
      }

      return DialogResult.None;
    }

    /// <summary>
    /// Returns the license settings class instance
    /// </summary>
    /// <returns>License settings class instance</returns>
    private ICommonLicenseSettings getLicenseSettingsAsInterface()
    {
      // Returns null when settings are absent or of another type. Callers that read folder or file
      // names from the result then fail with a NullReferenceException.
      if (this.settings != null && this.settings is ICommonLicenseSettings)
        return (ICommonLicenseSettings)this.settings;

      return null;
    }

    /// <summary>
    /// The license path of the license (.slk) file
    /// mostly for informative purpose
    /// </summary>
    public virtual string LicenseFolderPath 
    {
      get
      {
        // Path.Combine returns the second part alone when it is rooted, so an absolute
        // LicenseFolder setting ignores WorkingFolderPath.
        return Path.Combine(this.WorkingFolderPath, this.getLicenseSettingsAsInterface().LicenseFolder);
      }
    }

    /// <summary>
    /// The license path of the trial license (.slk) file
    /// mostly for informative purpose
    /// </summary>
    public virtual string TrialLicenseFolderPath
    {
      get
      {
        return Path.Combine(this.WorkingFolderPath, this.getLicenseSettingsAsInterface().TrialLicenseFolder);
      }
    }

    /// <summary>
    /// The license file path of the license (.slk) file
    /// mostly for informative purpose
    /// </summary>
    public virtual string LicenseFilePath
    {
      get
      {
        // The file name is combined with LicenseFolderPath, so overriding that property moves the
        // license file as well.
        return Path.Combine(this.LicenseFolderPath, this.getLicenseSettingsAsInterface().LicenseFilename);
      }
    }

    /// <summary>
    /// The license file path of the trial license (.slk) file
    /// mostly for informative purpose
    /// </summary>
    public virtual string TrialLicenseFilePath
    {
      get
      {
        return Path.Combine(this.TrialLicenseFolderPath, this.getLicenseSettingsAsInterface().TrialLicenseFilename);
      }
    }

    /// <summary>
    /// Handles the navigate error of the license control
    /// </summary>
    void licenseControl_ActivateNodelockedLicenseNavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
    {
      // The failed URL is appended directly to the resource text. No other detail of the
      // navigation error is shown.
      MessageBox.Show(Resources.NavigationProblem + e.Url, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Ignores the logging event of a node locked license activation
    /// </summary>
    /// <param name="url">The url of the activation</param>
    void licenseControl_ActivateNodelockedLicenseLoggerEvent(string url)
    {
    }

    /// <summary>
    /// Handles the navigate error of the license control
    /// </summary>
    void licenseControl_RegisterTrialLicenseNavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
    {
      MessageBox.Show(Resources.NavigationProblem + e.Url, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Handles the navigate error of the license control
    /// </summary>
    void licenseControl_ActivateTrialLicenseNavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
    {
      MessageBox.Show(Resources.NavigationProblem + e.Url, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Ignores the logging event of a trial license registration
    /// </summary>
    /// <param name="url">The url of the registration</param>
    void licenseControl_RegisterTrialLicenseLoggerEvent(string url)
    {
    }

    /// <summary>
    /// Ignores the logging event of a trial license activation
    /// </summary>
    /// <param name="url">The url of the activation</param>
    void licenseControl_ActivateTrialLicenseLoggerEvent(string url)
    {
    }
    
    /// <summary>
    /// Handles the license of a trial license is delivered
    /// </summary>
    void licenseControl_TrialLicenseDelivered(string license)
    {
      // Every failure is turned into a message box, so the control raising the event never sees an
      // exception.
      try
      {
        // A whitespace-only license counts as empty. A non-empty license is written as received,
        // without trimming.
        if (license != null && license.Trim().Length > 0)
        {
          if (Directory.Exists(this.TrialLicenseFolderPath) == false)
            Directory.CreateDirectory(this.TrialLicenseFolderPath);

          // WriteAllText replaces any existing trial license file completely.
          File.WriteAllText(this.TrialLicenseFilePath, license);

          MessageBox.Show(Resources.LicenseDelivered, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

          return;
        }

        // This is reached only for a null or blank license, because the success path returns
        // above.
        MessageBox.Show(Resources.LicenseDeliveredEmpty, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception ex) 
      {
        MessageBox.Show(ex.Message, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Is triggered when a license has been delivered from the portal
    /// </summary>
    /// <param name="license"></param>
    public virtual void HandleNodelockedLicenseDelivered(string license)
    {
      // Lets callers deliver a license obtained outside the dialog. It uses the same save, cleanup
      // and message path as the dialog event.
      this.licenseControl_NodelockedLicenseDelivered(license);
    }

    /// <summary>
    /// Handles the license of a nodelocked license is delivered
    /// </summary>
    void licenseControl_NodelockedLicenseDelivered(string license)
    {
      try
      {
        if (license != null && license.Trim().Length > 0)
        {
          //make sure you have the right path to the file
          if (Directory.Exists(this.LicenseFolderPath) == false)
            Directory.CreateDirectory(this.LicenseFolderPath);

          // The listing is taken before the new file is written. If the configured file name
          // matches the extension pattern, that file is in the list too.
          DirectoryInfo info = new DirectoryInfo(Path.GetDirectoryName(this.LicenseFilePath));
          // The extension constant is used as a GetFiles search pattern, so the list covers every
          // matching license file in the folder, not only the configured one.
          FileInfo[] files = info.GetFiles(CommunicationComponents.CommonLicensing.CommonLicensing2.CommonLicensing2.LicenseExtension);

          //now save the new license data to the new file
          File.WriteAllText(this.LicenseFilePath, license);

          // This removes all previously present license files so only one license remains in the
          // folder.
          foreach (FileInfo file in files)
          {
            // A file that cannot be deleted, for example because it is locked, is skipped so the
            // rest are still removed.
            try { file.Delete(); }
            catch { }
          }
          // Writing again after the deletions guarantees the configured license file exists even
          // if the loop removed the copy written above.
          File.WriteAllText(this.LicenseFilePath, license);

          MessageBox.Show(Resources.LicenseDelivered, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else 
        {
          MessageBox.Show(Resources.LicenseDeliveredEmpty, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      catch (Exception ex) 
      {
        // Directory, listing and write errors all end here. A partial state, with old files
        // deleted and the new write failed, is reported only through this message.
        MessageBox.Show(ex.Message, Resources.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
  }
}
