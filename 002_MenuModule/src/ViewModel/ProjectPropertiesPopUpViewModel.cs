using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using GeoSoilDatabase;

namespace MenuModule.ViewModel
{
  /// <summary>Struct for returning the results from the project properties view</summary>
  public struct ProjectPropertiesPopUpReturn
  {
    /// <summary>The name of the project</summary>
    public string ProjectName;
    /// <summary>The description of the Project</summary>
    public string Description;

    /// <summary>Creates the result from the project name and description</summary>
    public ProjectPropertiesPopUpReturn(string projectName, string description)
    {
      ProjectName = projectName;
      Description = description;
    }
  }

  /// <summary>Viewmodel for the project properties view</summary>
  public class ProjectPropertiesPopUpViewModel : INotifyPropertyChanged
  {
    /// <summary>Reference to the view</summary>
    Window m_RefView;
    /// <summary>The name of the project</summary>
    string m_ProjectName = string.Empty;
    /// <summary>The description of the Project</summary>
    string m_Description = string.Empty;

    /// <summary>Accept dialog command</summary>
    GetCommand<object> m_ResultAcceptCommand;
    /// <summary>Cancel dialog command</summary>
    GetCommand<object> m_ResultCancelCommand;

    /// <summary>Standard property change event handler</summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>Default constructor for the project properties viewmodel</summary>
    /// <param name="view">Reference to the view</param>
    public ProjectPropertiesPopUpViewModel(Window view)
    {
      // The view may be null. DialogResult checks for this before closing.
      m_RefView = view;

      // The stored project values are copied once, here. Edits change only this viewmodel, not the
      // stored project properties. The caller must read Results and apply them itself.
      m_ProjectName = GeoCommonUtils.ProjectProperties.GetThis.ProjectName;
      m_Description = GeoCommonUtils.ProjectProperties.GetThis.Description;
    }

    #region Public Properties

    /// <summary>The name of the project</summary>
    public string ProjectName
    {
      set { m_ProjectName = value; }
      get { return m_ProjectName; }
    }

    /// <summary>The descrption</summary>
    public string Description
    {
      set { m_Description = value; }
      get { return m_Description; }
    }

    /// <summary>Result property for the project properties window</summary>
    public ProjectPropertiesPopUpReturn Results
    {
      // Builds a fresh snapshot on every call. It holds the current edits whether the dialog was
      // accepted or cancelled, so callers should check the dialog result first.
      get { return new ProjectPropertiesPopUpReturn(m_ProjectName, m_Description); }
    }

    /// <summary>Command to accept dialog</summary>
    public ICommand ResultAcceptCommand
    {
      get
      {
        // The command is created on first access and then reused, so every binding shares one
        // instance.
        if (m_ResultAcceptCommand == null)
          m_ResultAcceptCommand = new GetCommand<object>(new Action<object>(this.ResultAccept));
        return m_ResultAcceptCommand;
      }
    }

    /// <summary>Command to cancel dialog</summary>
    public ICommand ResultCancelCommand
    {
      get
      {
        if (m_ResultCancelCommand == null)
          m_ResultCancelCommand = new GetCommand<object>(new Action<object>(this.ResultCancel));
        return m_ResultCancelCommand;
      }
    }


    #endregion

    #region Commands

    /// <summary>Method to cancel dialog</summary>
    /// <param name="argument">arguments passed by the command</param>
    public void ResultCancel(object argument)
    {
      // Passes false, which closes the window with a cancel result.
      DialogResult(false);
    }

    /// <summary>Method to accept dialog</summary>
    /// <param name="argument">arguments passed by the command</param>
    public void ResultAccept(object argument)
    {
      // Passes true, which closes the window with an accept result.
      DialogResult(true);
    }

    /// <summary>Method to accept or cancel dialog</summary>
    /// <param name="accept">True if accept, false if cancel</param>
    private void DialogResult(bool accept)
    {
      // Setting DialogResult closes a window shown with ShowDialog, and ShowDialog returns this
      // value. WPF throws if the window was not opened with ShowDialog. With a null view, both
      // commands do nothing.
      if (m_RefView != null)
        m_RefView.DialogResult = accept;
    }
    #endregion

    #region Private methods

    /// <summary>Updates the property binding</summary>
    private void NotifyPropertyChanged(String info)
    {
      // Null means no handler is subscribed, so there is no one to notify.
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(info));
    }

    #endregion
  }
}
