/*
 * Window code-behind that creates its own view model as DataContext and closes the window whenever
 * that view model raises RequestClose.
 */
using System.Windows;
using System.Windows.Controls;

using ReportModule.ViewModel;

namespace ReportModule.View
{
   public partial class ProjectInformationDialogView : Window
   {
      public ProjectInformationDialogView()
      {
         InitializeComponent();
         this.DataContext = new ProjectInformationDialogViewModel();

         var viewModel = DataContext as ProjectInformationDialogViewModel;
         viewModel.RequestClose += (obj, args) => { this.Close(); };
      }
   }
}
