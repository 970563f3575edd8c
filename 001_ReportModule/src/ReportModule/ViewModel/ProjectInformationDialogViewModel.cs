/*
 * Edits the project's name, element name and description as a working copy for a dialog. The
 * constructor copies the three values from the shared ProjectProperties instance, the setters
 * change only the local fields, and Accept writes them back, raises a control update and asks the
 * view to close. Cancel only asks to close, so the edits are dropped.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using GeoSoilDatabase;
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;

namespace ReportModule.ViewModel
{
	public class ProjectInformationDialogViewModel
	{
		private string projectName;
		private string elementName;
		private string description;
		
		/// <summary>
		/// The values are read once here, so changes made to ProjectProperties after construction
		/// are not shown.
		/// </summary>
		public ProjectInformationDialogViewModel()
		{
			projectName = ProjectProperties.GetThis.ProjectName;
			elementName = ProjectProperties.GetThis.ElementName;
			description = ProjectProperties.GetThis.Description;
		}
		
		public string ProjectName
		{
			get{
				return projectName;
			}
			set{
				projectName = value;
			}
		}
		
		public string ElementName
		{
			get{
				return elementName;
			}
			set{
				elementName = value;
			}
		}
		
		public string Description
		{
			get{
				return description;
			}
			set{
				description = value;
			}
		}
		
		private GetCommand<object> acceptCommand;
		
		public ICommand AcceptCommand
		{
			// The command is built on the first read and the same instance is returned afterwards.
			get{if(acceptCommand == null)
				{
					acceptCommand = new GetCommand<object>((e)=>{
					                                                              	ProjectProperties.GetThis.ProjectName = projectName;
					                                                              	ProjectProperties.GetThis.ElementName = elementName;
					                                                              	ProjectProperties.GetThis.Description = description;
					                                                              	// Listeners are notified only after all three values
					                                                              	// have been written back.
					                                                              	ControlUpdate.OnControlUpdate();
					                                                              	OnRequestClose();
					                                                              });
				}
				return acceptCommand;}
		}

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                    cancelCommand = new GetCommand<object>(e => OnRequestClose());
                return cancelCommand;
            }
        }
		
		GetCommand<object> cancelCommand;
		
		public event EventHandler RequestClose;
		
		private void OnRequestClose()
		{
			RequestClose(this, new EventArgs());
		}
	}
}
