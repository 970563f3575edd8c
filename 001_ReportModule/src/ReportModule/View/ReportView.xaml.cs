/*
 * User control code-behind that exposes its DataContext as an IReportViewModel and, when the
 * reader frame's DataContext changes to a FlowDocument, shows that document in flowDocumentReader.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Xps;
using System.Printing;

using Microsoft.Practices.Unity;

using GeoCommonUtils;

using ReportModule.ViewModel;

namespace ReportModule.View
{
   /// <summary>
   /// ReportView.xaml - Interaction logic for ReportView.xaml
   /// </summary>
   public partial class ReportView : UserControl, IReportView
   {
      public ReportView()
      {
         InitializeComponent();
      }

      #region Properties
      public IReportViewModel CurrentViewModel
      {
         get
         {
            // Yields null when the DataContext is not an IReportViewModel, so callers must check.
            return DataContext as IReportViewModel;
         }
         set
         {
            DataContext = value;
         }
      }
      #endregion

      #region Protected Methods
		protected void frameFlowDocumentReader_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         FlowDocument flowDocument = e.NewValue as FlowDocument;

         // Null or non-FlowDocument values are ignored, leaving the reader's current document in
         // place.
         if (null == flowDocument)
            return;

         flowDocumentReader.Document = flowDocument;
      }
      #endregion
   }
}
