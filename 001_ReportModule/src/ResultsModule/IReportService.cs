/*
 * Service contract that prepares reports, either for saving or not, and exposes the result as a
 * WPF FlowDocument.
 */
using System.Windows.Documents;

namespace ResultsModule
{
    public interface IReportService
    {
        /// <summary>
        /// Prepare the reports
        /// </summary>
        void PrepareReports(bool isForSave);

        FlowDocument ReportDocument
        {
            get;
            set;
        }

    }
}
