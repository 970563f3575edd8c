/*
 * Shows the local soil settings, each wrapped in a SoilCodeTable, in the soilsLocalBase grid as a
 * modal dialog where double-clicking a row runs the OK button's command. Rows are recorded as they
 * load so their double-click handlers can be detached on closing.
 */
using System.Collections.Generic;
using System.Linq;
using GeoSoilDatabase;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interaction logic for GeoSoilDataBaseView.xaml
    /// </summary>
    public partial class GeoSoilDataBaseView : Window
    {
        /// <summary>
        /// Every row the grid has loaded, so OnClosing can detach each row's handler.
        /// </summary>
        private List<DataGridRow> listRows;

        public GeoSoilDataBaseView()
        {
            InitializeComponent();
            listRows = new List<DataGridRow>();
            foreach (GeoSoilBaseItem soil in SoilUtils.GetLocalSettings())
            {
                soilsLocalBase.Items.Add(new SoilCodeTable(soil));
            }
        }

        protected void LoadingRow(object sender, DataGridRowEventArgs e)
        {
            listRows.Add(e.Row);
            listRows.Last().MouseDoubleClick += RowMouseDoubleClick;
        }

        protected void RowMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OKButton.Command.Execute(null);
            // Marks the double-click handled after the OK command has run.
            e.Handled = true;
        }

        /// <summary>
        /// This hides Window.ShowDialog, so a call through a Window-typed reference skips the
        /// scroll.
        /// </summary>
        public new void ShowDialog()
        {
            if (soilsLocalBase.SelectedItem != null)
                soilsLocalBase.ScrollIntoView(soilsLocalBase.SelectedItem);

            base.ShowDialog();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            foreach (var row in listRows)
            {
                row.MouseDoubleClick -= RowMouseDoubleClick;
            }
            listRows.Clear();
            // Any later LoadingRow call would throw, since the list is gone.
            listRows = null;
            base.OnClosing(e);
        }
    }
}
