/*
 * A DataGrid template column whose cell templates must produce ComboBoxes. Display elements
 * without a selection get fixed text. Editing elements carry their row item in Tag, so a selection
 * change can be written to the row's model and committed, or the edit cancelled when the value is
 * unchanged.
 */
using GeoSoilDatabase.DB;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace GeoSoilProfile
{
    public class DataGridTemplateFix : DataGridTemplateColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The cast throws if the template's root element is not a ComboBox.
            var sp = (ComboBox)base.GenerateElement(cell, dataItem);
            if (sp.SelectedValue == null)
                sp.Text = "Test String";
            return sp;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            base.GenerateEditingElement(cell, dataItem);
            var sp = (ComboBox)base.GenerateEditingElement(cell, dataItem);
            sp.SelectionChanged += ComboBox_SelectionChanged;
            sp.Tag = dataItem;
            return sp;
        }

        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var control = e.OriginalSource as ComboBox;
            // The SelectedItem binding's path is reused as the model property name in both the
            // read and the write below.
            BindingExpression be = control.GetBindingExpression(Selector.SelectedItemProperty);
            if (control.SelectedValue == null)
            {
                control.Text = "No selection";
                return;
            }
            if (!(control.Tag is GeoSoilDataModel))
                return;
            GeoSoilDataModel gsdm = control.Tag as GeoSoilDataModel;

            // A non-string SelectedValue becomes null through the "as" cast, so it counts as
            // changed unless the model also returns null.
            if (gsdm.GetStringValue(be.ParentBinding.Path.Path) != (control.SelectedValue as string))
            {
                gsdm.SetPropertyValue(be.ParentBinding.Path.Path, control.SelectedValue);
                CommitCellEdit((FrameworkElement)sender);
                return;
            }
            CancelCellEdit((FrameworkElement)sender, control.SelectedValue);
        }

        /// <summary>
        /// Lets outside code reach the protected CommitCellEdit.
        /// </summary>
        public void CommitEdit(FrameworkElement element)
        {
            this.CommitCellEdit(element);
        }
    }
}
