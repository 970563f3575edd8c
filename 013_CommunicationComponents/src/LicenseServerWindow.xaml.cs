/*
 * Shows a license-mode control inside a WPF window and turns the control's outcome into the
 * window's dialog result. The settings constructor builds the control from the settings and icon,
 * links it to this window and adds it to the panel wp. On closing, the control's Windows Forms
 * result becomes the window's boolean DialogResult. Dispose releases the control and empties the
 * panel.
 */
using CommunicationComponents.Configuration.CommonLicenseSettings;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CommunicationComponents
{
    /// <summary>
    /// Логика взаимодействия для LicenseModeWindow.xaml
    /// </summary>
    public partial class LicenseModeWindow : Window,IDisposable
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used and after Dispose, so Dispose and
        /// Window_Closing both check it first.
        /// </summary>
        private LicenseMode lcm;

        public LicenseMode LicenseControl
        {
            get
            {
                return lcm;
            }
        }

        public LicenseModeWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the full constructor with EnableDemoOrTrial set to true.
        /// </summary>
        public LicenseModeWindow(ICommonLicenseSettings Settings, string Title, System.Drawing.Icon Ico):this(Settings,Title,Ico,true)
        {

        }

        public LicenseModeWindow(ICommonLicenseSettings Settings, string Title, System.Drawing.Icon Ico, bool EnableDemoOrTrial)
        {
            InitializeComponent();
            lcm=new LicenseMode(Settings,Ico);
            lcm.EnableDemoOrTrial = EnableDemoOrTrial;
            lcm.SetParentWindow(this);
            this.Title = Title;
            if (Ico!=null)
            {
                // Turns the Windows Forms icon handle into a WPF image source; Int32Rect.Empty
                // takes the whole icon.
                this.Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(Ico.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            }
            wp.Children.Add(lcm);
        }
        /// <summary>
        /// Вызывается когда окно загружено
        /// </summary>
        /// <param name="sender">Объект, вызвавший это событие</param>
        /// <param name="e">Аргументы события</param>
        protected void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Высвобождение памяти
        /// </summary>
        public void Dispose()
        {
            if (lcm != null)
            {
                lcm.Dispose();
            }
            wp.Children.Clear();
            // With lcm null, a later close leaves DialogResult untouched.
            lcm = null;
        }

        /// <summary>
        /// Вычисление результата
        /// </summary>
        /// <param name="sender">Объект, вызвавший событие</param>
        /// <param name="e">Аргументы события</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (lcm != null)
            {
                // OK becomes true; any other result, such as Cancel, becomes false.
                DialogResult = lcm.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
