/*
 * Code-behind for a WPF user control that passes itself to RegisterInstance, then loads its XAML.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace TabModule.View.SideMenu
{
	public partial class SoilsControl : UserControl
	{
		partial void RegisterInstance(object o);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SoilsControl()
		{
			RegisterInstance(this);
			this.InitializeComponent();
		}
	}
}
