/*
 * View model contract with a link back to its view, the same cell calls as IResultsService, and a
 * WriteableBitmap chart.
 */
using System.Windows.Media.Imaging;

namespace ResultsModule.ViewModel
{
    public interface IResultsViewModel
    {
        View.IResultsView CurrentView { get; set; }
        void CheckIfOrginal(int row, int column);
        void ShowPopup(object o);
        void RefreshCombo();
        void SelectedCell(int row, int column);

        WriteableBitmap Chart { get; set; }
    }
}
