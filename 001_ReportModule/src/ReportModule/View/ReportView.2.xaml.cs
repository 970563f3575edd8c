/*
 * View half of a two-way link: a view exposes a settable view model.
 */
using System.Windows;

namespace ReportModule.View
{
    public interface IReportView
    {
        ReportModule.ViewModel.IReportViewModel CurrentViewModel { set; get; }
    }
}
