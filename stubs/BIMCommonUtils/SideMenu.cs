// Stand-in for the maker's shared library BIMCommonUtils (the side menu), written from the XAML and
// code that use it: a title, expandable groups and clickable elements; a click selects the element
// and passes its label as the sender to the element's handler.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace BIMCommonUtils.SideMenu
{
    public class SideMenu : UserControl
    {
        private readonly TextBlock title = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(4) };
        private readonly StackPanel groups = new StackPanel();

        public SideMenu()
        {
            Content = new StackPanel { Children = { title, groups } };
        }

        public Binding MenuTitleTextBinding
        {
            set => title.SetBinding(TextBlock.TextProperty, value);
        }

        public void ClearMenu()
        {
            groups.Children.Clear();
        }

        public void InsertMenuGroup(SideMenuGroup group)
        {
            group.Menu = this;
            groups.Children.Add(group);
        }

        internal void Select(SideMenuElement selected)
        {
            foreach (SideMenuGroup group in groups.Children)
            {
                group.Elements.ForEach(element => element.IsSelected = element == selected);
            }
        }
    }

    public class SideMenuGroup : Expander
    {
        private readonly TextBlock header = new TextBlock { FontWeight = FontWeights.Bold };
        private readonly StackPanel panel = new StackPanel();

        public SideMenuGroup()
        {
            Header = header;
            Content = panel;
        }

        internal SideMenu Menu { get; set; }

        internal List<SideMenuElement> Elements { get; } = new List<SideMenuElement>();

        public Binding MenuGroupTextBinding
        {
            set => header.SetBinding(TextBlock.TextProperty, value);
        }

        public void InsertMenuElement(SideMenuElement element)
        {
            element.Group = this;
            Elements.Add(element);
            panel.Children.Add(element);
        }

        public SideMenuElement GetElementFromIndex(int index)
        {
            return Elements[index];
        }
    }

    public class SideMenuElement : StackPanel
    {
        private readonly Image image = new Image { Width = 16, Height = 16 };
        private readonly Label label = new Label { Cursor = Cursors.Hand };
        private readonly TextBlock completed = new TextBlock { Text = "\u2713", VerticalAlignment = VerticalAlignment.Center, Visibility = Visibility.Collapsed };

        public SideMenuElement(bool isSubItem)
        {
            Orientation = Orientation.Horizontal;
            Children.Add(image);
            Children.Add(label);
            Children.Add(completed);
            IsSubItem = isSubItem;
            label.MouseLeftButtonUp += (s, e) =>
            {
                if (Group?.Menu != null)
                {
                    Group.Menu.Select(this);
                }
                else
                {
                    IsSelected = true;
                }
                MenuElementClick?.Invoke(label, e);
            };
        }

        internal SideMenuGroup Group { get; set; }

        public MouseButtonEventHandler MenuElementClick { get; set; }

        public Binding MenuElementTextBinding
        {
            set => label.SetBinding(ContentControl.ContentProperty, value);
        }

        public ImageSource MenuElementImageSource
        {
            set => image.Source = value;
        }

        public bool IsCompleted
        {
            set => completed.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool IsSelected
        {
            set
            {
                label.FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
                Background = value ? SystemColors.HighlightBrush : Brushes.Transparent;
                label.Foreground = value ? SystemColors.HighlightTextBrush : SystemColors.ControlTextBrush;
            }
        }

        public bool IsSubItem
        {
            set => Margin = new Thickness(value ? 20 : 4, 0, 0, 0);
        }
    }
}
