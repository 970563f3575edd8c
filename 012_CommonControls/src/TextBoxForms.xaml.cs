/*
 * Hosts a Windows Forms TextBox inside a WPF UserControl and exposes its text through InerrText,
 * so WPF code reads and writes the hosted box directly.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace CommonControls
{
    /// <summary>
    /// Логика взаимодействия для TextBoxForms.xaml
    /// </summary>
    public partial class TextBoxForms : UserControl
    {
        private System.Windows.Forms.TextBox textbox;

		// Protector instance hook: it does nothing.
		partial void PrepareControl(object instance);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextBoxForms()
		{
			this.textbox = new System.Windows.Forms.TextBox();
			PrepareControl(this);
			InitializeComponent();
			// This must follow InitializeComponent, which creates formsHost from the XAML;
			// assigning earlier would touch an unset field.
			this.formsHost.Child = this.textbox;
		}

        /// <summary>
        /// No copy is stored; each get or set goes straight to the hosted TextBox.
        /// </summary>
        public string InerrText
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return this.textbox.Text;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this.textbox.Text = value;
            }
        }
    }
}
