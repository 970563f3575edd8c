/*
 * Counterpart of IReportView: a view model holds a settable reference back to its view.
 */
using System.Windows;
using ReportModule.Report;
using ResultsModule;
using System.Windows.Controls;

namespace ReportModule.ViewModel
{
    public interface IReportViewModel
    {
        ReportModule.View.IReportView CurrentView { set; get; }
    }
}
