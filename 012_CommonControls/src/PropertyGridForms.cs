/*
 * Embeds a Windows Forms PropertyGrid in a WPF user control through propertyHost, and assigning
 * Target shows that object's properties in the grid.
 */
using System.Windows.Controls;
using PropertyGrid = System.Windows.Forms.PropertyGrid;

namespace CommonControls
{
  public partial class PropertyGridForms : UserControl
  {
    private PropertyGrid propertyGrid;

    public object Target
    {
      set
      {
        this.propertyGrid.SelectedObject = value;
      }
    }

    public PropertyGridForms()
    {
      this.InitializeComponent();
      this.propertyGrid = new PropertyGrid();
      this.propertyGrid.Visible = true;
      // Hides the toolbar and the help pane so that only the property list is shown.
      this.propertyGrid.ToolbarVisible = false;
      this.propertyGrid.HelpVisible = false;
      this.propertyHost.Child = this.propertyGrid;
    }
  }
}
