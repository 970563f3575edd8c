/*
 * Drives a report window by running commands on the FlowDocument held by the report service. The
 * constructor stores the report and soil-data services, attaches itself to the given view as its
 * view model and then registers with ControlUpdate. Three commands are built on their first read.
 * Print prepares the reports, wraps the document's paginator with the dialog's printable size and
 * writes it to the chosen queue. Save prepares the reports, then writes the whole document as RTF
 * to a chosen file. The third command opens the project information dialog over the main window.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Documents;
using System.IO;
using System.Windows;

using Microsoft.Win32;

using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;

using ReportModule.View;

using ResultsModule;

using BIMCommonUtils.ReportProcesor;

using GeoSoilDatabase;

using GeoSoilProfile;

using System.Windows.Xps;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents.Serialization;
using System.Windows.Xps.Packaging;

namespace ReportModule.ViewModel
{
    public class ReportViewModel : IReportViewModel, INotifyPropertyChanged, IControlUpdate
    {
        IReportService reportService;
        IGeoDataService geoDataService;
        /// <summary>
        /// Each command field starts null and is created on the first read of its property, so
        /// later reads return that same instance.
        /// </summary>
        GetCommand<object> print, saveAs, projINfo;
        IReportView viewHm;
    
        public ReportViewModel(IReportView view, IReportService reportService, IGeoDataService geoDataService)
        {
            #region      

            // The services come before the view gets its view model: the view binds to
            // ReportService.ReportDocument when it does, and no change of ReportService is raised.
            this.reportService = reportService;

            this.geoDataService = geoDataService;

            CurrentView = view;

            CurrentView.CurrentViewModel = this;

            // Registration comes last, so the services and the view link are already set if
            // ControlUpdate is reached through it.
            GeoCommonUtils.ControlUpdate.ControlUpdate.Add(this);
            #endregion
        }

        public IReportService ReportService
        {
            get { return reportService; }
        }

        public IGeoDataService GeoDataService
        {
            get { return geoDataService; }
        }

        public ICommand PrintCommand
        {
            get
            {
                if (print == null)
                    print = new GetCommand<object>(o =>
                    {
                        #region 

                        // Printing and ControlUpdate prepare the reports with false, while saving
                        // passes true; the document is read only after this call.
                        ReportService.PrepareReports(false);

                        FlowDocument flowDocument = ReportService.ReportDocument;

                        // If the service has produced no document, the command returns before
                        // any print dialog is shown.
                        if (flowDocument == null)
                            return;

                        // The flow document is printed through its paginator, which lays its
                        // content out into pages.
                        DocumentPaginator documentPaginator = ((IDocumentPaginatorSource)flowDocument).DocumentPaginator;

                        PrintDialog printDialog = new PrintDialog();

                        // This local print hides the field of the same name inside the lambda. The
                        // dialog returns false or null when it is closed without confirming, and
                        // only true leads to printing.
                        Nullable<bool> print = printDialog.ShowDialog();

                        if (print == true)
                        {
                            PrintQueue printQueue = printDialog.PrintQueue;

                            // The wrapper gets the printer's printable width and height as one
                            // Size and a fixed 50 by 50 Size as the other.
                            DocumentPaginatorWrapper aa = new DocumentPaginatorWrapper(
                                documentPaginator,
                                new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight),
                                new Size(50, 50)
                                );
                            
                            ReportViewModel.PrintFlowDocument(printQueue, aa);
                        }
                        #endregion
                    });
                return print;
            }
        }  // PrintCommand


        /// <summary>
        /// Creates an XPS document writer for the given queue and writes every page of the
        /// paginator to it in one synchronous call.
        /// </summary>
        public static void PrintFlowDocument(PrintQueue printQueue, DocumentPaginator document)
        {       
          XpsDocumentWriter cc = PrintQueue.CreateXpsDocumentWriter(printQueue);
          cc.Write(document);       
        }

        public ICommand SaveCommand
        {
            get
            {
                if (saveAs == null)
                    saveAs = new GetCommand<object>(o =>
                    {
                        #region 
                        // Any exception while preparing, choosing the file or writing is caught
                        // and its message is shown to the user.
                        try 
                        {
                            ReportService.PrepareReports(true);

                            FlowDocument flowDocument = ReportService.ReportDocument;

                            if (flowDocument != null)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog();
                                // The dialog's filter text comes from the UI resources, and its
                                // title is left empty.
                                saveFileDialog.Filter = Resources.UI.FILES_RTF;
                                saveFileDialog.Title = string.Empty;

                                if (saveFileDialog.ShowDialog() == true)
                                {
                                    string file = saveFileDialog.FileName;

                                    if (!string.IsNullOrEmpty(file))
                                    {

                                        // FileMode.Create makes a new file, or truncates one that
                                        // already has the chosen name.
                                        using (FileStream fileStream = new FileStream(file, FileMode.Create))
                                        {
                                            // The range runs from ContentStart to ContentEnd, so
                                            // all of the document's content goes into the RTF
                                            // output.
                                            TextRange range =
                                                new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);

                                            range.Save(fileStream, DataFormats.Rtf);

                                            fileStream.Close();

                                            fileStream.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error box shows only the exception message, with an empty
                            // caption and a single OK button.
                            MessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                     #endregion         
                    });
                return saveAs;
            }
        }

        public ICommand ProjectInformationCommand
        {
            get
            {
                if (projINfo == null)
                    projINfo = new GetCommand<object>(o =>
                    {
                        #region  
                        ProjectInformationDialogView view = new ProjectInformationDialogView();

                        view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        // CenterOwner places the dialog relative to this owner, the application's
                        // main window. ShowDialog then blocks until the dialog is closed.
                        view.Owner = Application.Current.MainWindow;

                        view.ShowDialog();
                        #endregion
                    });
                return projINfo;
            }
        }

        #region IReportViewModel Members
        /// <summary>
        /// Holds the view passed to the constructor. Setting it raises no PropertyChanged.
        /// </summary>
        public IReportView CurrentView
        {
            get { return viewHm; }
            set { viewHm = value; }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the event is null, so the check skips the call and nothing is
        /// raised.
        /// </summary>
        void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        #endregion

        /// <summary>
        /// Rebuilds the reports with false, as printing does, without touching the view or raising
        /// PropertyChanged.
        /// </summary>
        public void ControlUpdate()
        {
            reportService.PrepareReports(false);
        }

    }
}
