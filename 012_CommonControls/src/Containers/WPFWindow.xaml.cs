/*
 * Shows a caller-supplied element inside the window's Container panel. The constructors record the
 * element, the title and an optional icon, and load the XAML by hand. The element is placed into
 * the panel only when the Loaded handler runs.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CommonControls.Containers
{
	public partial class WPFWindow : Window
	{
		private UIElement element;

		// Protector instance hook: it does nothing.
		partial void PrepareWindow(object instance);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WPFWindow(UIElement elem, string title)
		{
			PrepareWindow(this);
			Initialize(elem, title, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WPFWindow(UIElement elem, string title, ImageSource ico)
		{
			PrepareWindow(this);
			Initialize(elem, title, ico);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Initialize(UIElement elem, string title, ImageSource icon)
		{
			element = elem;
			// Marking the content as loaded makes the generated InitializeComponent skip its own
			// load, so the markup loads once, from the versioned URI built here.
			_contentLoaded = true;
			AssemblyName assemblyName = GetType().Assembly.GetName();
			// For CommonControls.Containers.WPFWindow in an assembly named CommonControls, this
			// gives /Containers/WPFWindow.
			string typePath = GetType().FullName.Replace(assemblyName.Name, null).Replace('.', '/');
			Application.LoadComponent(this, new Uri(string.Format("/{0};v{1};component{2}.xaml", assemblyName.Name, assemblyName.Version, typePath), UriKind.Relative));
			this.InitializeComponent();
			Title = title;
			if (icon != null)
			{
				Icon = icon;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void Container_Loaded(object sender, RoutedEventArgs e)
		{
			// Clearing first means a repeated Loaded event still leaves exactly one copy of the
			// element in the panel.
			Container.Children.Clear();
			Container.Children.Add(element);
		}
	}
}
