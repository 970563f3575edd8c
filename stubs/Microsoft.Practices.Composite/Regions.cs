// Stand-in for the region part of Prism 2 (Composite Application Library). A region is a control
// named with RegionManager.SetRegionName; a view registered for that name is shown in every
// control of that name, whether the control or the registration comes first. The program has one
// shell, so one table of regions serves the whole application.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Regions
{
    public interface IRegionManager
    {
        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }

    public static class RegionManagerExtensions
    {
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
        {
            regionManager.RegisterViewWithRegion(regionName, getContentDelegate);
            return regionManager;
        }
    }
}

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private static readonly Dictionary<string, List<DependencyObject>> Hosts = new Dictionary<string, List<DependencyObject>>();
        private static readonly Dictionary<string, List<Func<object>>> Views = new Dictionary<string, List<Func<object>>>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            Entries(Views, regionName).Add(getContentDelegate);
            foreach (DependencyObject host in Entries(Hosts, regionName))
            {
                Show(host, getContentDelegate());
            }
        }

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            string regionName = e.NewValue as string;
            if (regionName == null)
            {
                return;
            }
            Entries(Hosts, regionName).Add(host);
            foreach (Func<object> getContent in Entries(Views, regionName))
            {
                Show(host, getContent());
            }
        }

        private static void Show(DependencyObject host, object view)
        {
            ContentControl contentControl = host as ContentControl;
            if (contentControl != null)
            {
                contentControl.Content = view;
                return;
            }
            // A host that is neither a ContentControl nor an ItemsControl gets no view and raises
            // no error in this stub, whereas Prism throws when no region adapter is mapped for the
            // control's type.
            ItemsControl itemsControl = host as ItemsControl;
            if (itemsControl != null)
            {
                itemsControl.Items.Add(view);
            }
        }

        private static List<T> Entries<T>(Dictionary<string, List<T>> table, string regionName)
        {
            List<T> entries;
            if (!table.TryGetValue(regionName, out entries))
            {
                entries = new List<T>();
                table.Add(regionName, entries);
            }
            return entries;
        }
    }
}
