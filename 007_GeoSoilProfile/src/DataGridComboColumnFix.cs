/*
 * Replaces the combo-box column's editing element so that choosing an item writes the value
 * straight into the row's GeoSoilDataModel and ends the cell edit at once, instead of waiting for
 * the grid to commit.
 */
using GeoSoilDatabase.DB;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GeoSoilProfile
{
	public class DataGridComboColumnFix : DataGridComboBoxColumn
	{
		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			var combo = (ComboBox)base.GenerateEditingElement(cell, dataItem);
			// The row item is kept in Tag so the selection handler can reach it.
			combo.Tag = dataItem;
			combo.SelectionChanged += ComboBox_SelectionChanged;

			return combo;
		}

		public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var cell = (e.OriginalSource as ComboBox);
			var bindingExpression = cell.GetBindingExpression(Selector.SelectedItemProperty);
			var GeoSoilDataModel = cell.Tag as GeoSoilDataModel;

			if (cell.SelectedValue == null)
			{
				return;
			}

			if ((cell.Tag as GeoSoilDataModel) is GeoSoilDataModel)
			{
				// The binding path names the model property, so the same handler serves any
				// column.
				if (GeoSoilDataModel.GetStringValue(bindingExpression.ParentBinding.Path.Path) != (cell.SelectedValue as string))
				{
					GeoSoilDataModel.SetPropertyValue(bindingExpression.ParentBinding.Path.Path, cell.SelectedValue);
					// The value is already set on the model, so the commit just closes the editor.
					CommitCellEdit((FrameworkElement)sender);

					return;
				}
				else
				{
					// Selecting the current value again leaves the model untouched and closes the
					// editor.
					CancelCellEdit((FrameworkElement)sender, cell.SelectedValue);
				}
			}
		}
	}
}
