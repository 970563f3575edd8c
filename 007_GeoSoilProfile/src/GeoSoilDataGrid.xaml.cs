/*
 * Hosts the soil data grid (soilsLocalBase) and mediates between its cells, its row selection and
 * the GeoSoilDataModel rows it shows. A left mouse press on an editable cell focuses that cell and
 * selects its row, and a selection change scrolls the chosen row into view. A combo box selection
 * inside a row is written back to that row's model under the property named by the combo box's
 * SelectedValue binding path. A double click runs a command that the constructor takes from the
 * control's resources.
 */
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;

namespace GeoSoilProfile
{
    /// <summary>
    /// datagrid控件
    /// </summary>
    public partial class GeoSoilDataGrid : UserControl
    {
        //datagrid行双击命令实体类
        CommandReference _CloumnDoubleClicked;
        public GeoSoilDataGrid()
        {
            // The XAML resources only exist after InitializeComponent, so the command lookup must
            // follow it.
            InitializeComponent();
            //datagrid行双击回调命令
            _CloumnDoubleClicked = (CommandReference)this.Resources["CloumnDoubleClicked"]; 
        }
        /// <summary>
        /// datagrid选中行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void soilsLocalBase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (soilsLocalBase.SelectedItem != null)
            {
                // Keeps the row visible when it is selected by keyboard or from code, not only by
                // a click.
                soilsLocalBase.ScrollIntoView(soilsLocalBase.SelectedItem);
            }
        }
        /// <summary>
        /// datagrid行点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DGPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a DataGridCell sender is handled; any other sender leaves the event to default
            // processing.
            DataGridCell cell = sender as DataGridCell;
            if(cell == null) return ;
            // Editing and read-only cells keep the grid's normal mouse behaviour.
            if (cell.IsEditing || cell.IsReadOnly)
                return;
            if (!cell.IsFocused)
            {
                cell.Focus();
            }
            // The cell sits inside its row in the visual tree, so the row is found by walking up.
            DataGridRow ownerRow = FindVisualParent<DataGridRow>(cell);
            if (ownerRow != null)
            {
                if (!ownerRow.IsSelected) // 如果不是选中行 
                {
                    ownerRow.IsSelected = true; //  就设成选中行 
                }
            }
        }
        /// <summary>
        /// 查找父控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            // The search starts with the element itself, so a T passed in is returned as is.
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                // The walk ends with null at the tree root or at a parent that is not a UIElement.
                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }
            return null;
        }
        /// <summary>
        /// datagrid下拉菜单数据选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = e.OriginalSource as ComboBox;
            System.Windows.Data.BindingExpression bindExpression = comboBox.GetBindingExpression(ComboBox.SelectedValueProperty);
            object selectedObject = comboBox.SelectedValue;
            //未选中任何值则返回
            if (selectedObject == null && e.AddedItems.Count == 0)
            {
                e.Handled = true;
                return;
            }

            GeoSoilDataModel c = comboBox.DataContext as GeoSoilDataModel;
            if (c == null)
            {
                e.Handled = true;
                return;
            }
            //如果未改变或者初始化则返回
            if (e.AddedItems.Count == 0 || (c.GetStringValue(bindExpression.ParentBinding.Path.Path) == e.AddedItems[0] as string)) {
                e.Handled = true;
                return;
            }
            if (e.AddedItems.Count > 0)
            {
                // The binding path string serves as the property name.
                c.SetPropertyValue(bindExpression.ParentBinding.Path.Path, e.AddedItems[0]);
            }
            // Marking the event handled stops it from bubbling up to the grid's own
            // SelectionChanged handler.
            e.Handled = true;
        }

        public void RefreshIDILValidation()
        {
        }
        /// <summary>
        /// datagrid行编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void soilsLocalBase_BeginningEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
        }
        /// <summary>
        /// The command runs with a null parameter, so it gets no row or cell.
        /// </summary>
        private void DoubleClicked(object sender, MouseButtonEventArgs e)
        {
            //点击命令参数
            _CloumnDoubleClicked.Execute(null);
        }
    }
}
