/*
 * A WPF user control for the soils screen that holds two separate view model handles.
 * CurrentViewModel is a plain stored field, while CurrentDataContext reads and writes the
 * control's DataContext, so setting one leaves the other unchanged.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using SoilsModule.ViewModel;

namespace SoilsModule.View
{
    /// <summary>
    /// Interaction logic for SoilsView.xaml
    /// </summary>
    public partial class SoilsView : UserControl, ISoilsView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoilsView()
        {
            InitializeComponent(); 
        }

        ISoilsViewModel _currentViewModel;
        public ISoilsViewModel CurrentViewModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return this._currentViewModel; }
            [MethodImpl(MethodImplOptions.NoInlining)]

            set { this._currentViewModel = value; }
        }

        /// <summary>
        /// The getter returns null when DataContext is unset or holds anything other than a
        /// SoilsViewModel, because it uses an as cast.
        /// </summary>
        public SoilsViewModel CurrentDataContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return this.DataContext as SoilsViewModel; }
            [MethodImpl(MethodImplOptions.NoInlining)]

            set { this.DataContext = value; }
        }
    }
}
