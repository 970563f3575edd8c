/*
 * Code-behind for a WPF results grid whose DataContext serves as its view model. The constructor
 * configures the validation rules declared in the XAML and tries to select the first row. Mouse
 * and edit events then keep the view model informed: a click focuses and selects an editable cell,
 * or its row in full-row mode, by walking up the visual tree. Editing start and end pass the
 * cell's row and column to the view model.
 */
using GeoCommonUtils.Resources;
using ResultsModule.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ResultsModule.View
{
    /// <summary>
    /// Interaction logic for ResultsView.xaml
    /// </summary>
    public partial class ResultsView : UserControl, IResultsView
    {
        public IResultsViewModel CurrentViewModel
        {
            // Yields null when DataContext is unset or is not an IResultsViewModel.
            get { return DataContext as IResultsViewModel; }
            set { DataContext = value; }
        }

        public ResultsView()
        {
            InitializeComponent();

            #region Walidacja parametrów

            #region Panel Grunt

            // Each call passes a rule named in the XAML, a unit name and two numbers, the smaller
            // first.
            GeoCommonUtils.Utils.SetUpValidation(ApValidationRule, UnitNames.RobotArea, 0.0001, 10.0);

            #endregion

            #region Panel fundamentu zastępczego

            GeoCommonUtils.Utils.SetUpValidation(IpxValidationRule, UnitNames.RobotArea, 1e-07, 10);
            GeoCommonUtils.Utils.SetUpValidation(IpyValidationRule, UnitNames.RobotArea, 1e-07, 10);
            GeoCommonUtils.Utils.SetUpValidation(SpValidationRule, UnitNames.NoUnit, 0.010, 1000.0);
            GeoCommonUtils.Utils.SetUpValidation(S0ValidationRule, UnitNames.RobotSectionDimension, 1e-3, 100.0);

            #endregion

            #region Panel Odrys fundamentu

            GeoCommonUtils.Utils.SetUpValidation(N1xValidationRule, UnitNames.NoUnit, 0.01, 1.0);
            GeoCommonUtils.Utils.SetUpValidation(N2xValidationRule, UnitNames.NoUnit, 0.01, 1.0);
            GeoCommonUtils.Utils.SetUpValidation(N1yValidationRule, UnitNames.NoUnit, 0.01, 1.0);
            GeoCommonUtils.Utils.SetUpValidation(N2yValidationRule, UnitNames.NoUnit, 0.01, 1.0);
            GeoCommonUtils.Utils.SetUpValidation(KpValidationRule, UnitNames.RobotForceByLength, 0.0, 1e12);
            GeoCommonUtils.Utils.SetUpValidation(KbValidationRule, UnitNames.RobotForceByLength, 0.0, 1e12);
            GeoCommonUtils.Utils.SetUpValidation(KrxValidationRule, UnitNames.RobotForceXSectionDimensionByAngle,
                0.0, 1e12);
            GeoCommonUtils.Utils.SetUpValidation(KryValidationRule, UnitNames.RobotForceXSectionDimensionByAngle,
                0.0, 1e12);

            GeoCommonUtils.Utils.SetUpValidation(M1sValidationRule, UnitNames.NoUnit, 0.01, 1.0);
            GeoCommonUtils.Utils.SetUpValidation(M1wValidationRule, UnitNames.NoUnit, 0.01, 1.0);
            GeoCommonUtils.Utils.SetUpValidation(M2ValidationRule, UnitNames.NoUnit, 0.01, 1.0);

            #endregion

            #endregion

            // At construction the grid may still be empty because no DataContext is set yet, so
            // callers can invoke SelectFirstRow again once data arrives.
            SelectFirstRow();
        }

        public void SelectFirstRow()
        {
            // The guard leaves SelectedIndex untouched on an empty grid.
            if (dataGrid.Items.Count > 0)
                dataGrid.SelectedIndex = 0;
        }

        /// <summary>
        /// Zaznaczenie komórek w tabelach wynikowych
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DGPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            // Editing, read-only or non-cell senders return early, so only editable, idle cells
            // are focused and selected here; e.Handled is never set, so default click handling
            // still runs.
            if (cell == null || cell.IsEditing || cell.IsReadOnly)
            {
                return;
            }

            if (!cell.IsFocused)
            {
                cell.Focus();
            }

            DataGrid par = FindParent<DataGrid>(cell);
            if (par == null)
            {
                return;
            }

            // In FullRow mode the containing row is selected instead of the single cell, then the
            // method returns.
            if (par.SelectionUnit == DataGridSelectionUnit.FullRow)
            {
                DataGridRow row = FindParent<DataGridRow>(cell);
                if (row != null && !row.IsSelected)
                    row.IsSelected = true;
                return;
            }

            if (!cell.IsSelected)
            {
                cell.IsSelected = true;
            }
        }
        
        /// <summary>
        /// Metoda służaca znajdowaniu rodziców komórek
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <returns></returns>
        private static T FindParent<T>(UIElement e) where T : UIElement
        {
            // The walk starts at the element itself, so e is returned if it is already a T. It
            // stops with null once a parent is missing or is not a UIElement.
            for (UIElement pom = e; pom != null; pom = System.Windows.Media.VisualTreeHelper.GetParent(pom) as UIElement)
            {
                var result = pom as T;
                if (result != null)
                    return result;
            }
            return null;
        }


        #region Metody nadpisujące referencje na przyciski

        /// <summary>
        /// Funkcja odpowiedzialna za odwołanie w klasie dataGrid do komórki ze wyświetlonym
        /// componentem Grunt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // DisplayIndex is the column's current on-screen position, which can differ from its
            // position in the Columns collection after the user reorders columns.
            CurrentViewModel.CheckIfOrginal(e.Row.GetIndex(), e.Column.DisplayIndex);
            // After the edit ends, -1, -1 is passed instead of the real indices given when editing
            // starts.
            CurrentViewModel.SelectedCell(-1, -1);
        }
        
        protected void dataGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // The order is the reverse of CellEditEnding: the cell is reported first, then
            // checked.
            CurrentViewModel.SelectedCell(e.Row.GetIndex(), e.Column.DisplayIndex);
            CurrentViewModel.CheckIfOrginal(e.Row.GetIndex(), e.Column.DisplayIndex);
        }

        protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any combo box raising this event triggers the refresh, whatever item was chosen.
            CurrentViewModel.RefreshCombo();
        }

        #endregion
    }
}
