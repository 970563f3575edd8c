using System.Windows;

namespace ResultsModule.View
{
    /// <summary>
    /// The popup over an edited cell: it resets the value of the soil table or of the pile table to
    /// the computed one (the view model is its DataContext), and closes.
    /// </summary>
    public partial class PopupWindow : Window
    {
        public PopupWindow()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
