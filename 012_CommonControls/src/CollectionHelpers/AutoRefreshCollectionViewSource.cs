/*
 * Keeps a collection view's sort order and grouping current when items change in place. When the
 * source is set, the class subscribes to the source's collection-change events and to the
 * property-change events of each item that supports them, and removes both subscriptions from the
 * source being replaced. Collection changes then add or remove item subscriptions. A property
 * change on an item refreshes the view only when that property is named by a sort description or a
 * property group description.
 */
namespace CommonControls.CollectionHelpers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Data;

    public class AutoRefreshCollectionViewSource : CollectionViewSource
    {
        /// <summary>
        /// Holds one entry per item subscription, so an item that appears twice in the source is
        /// listed twice and Remove drops one entry at a time; Reset uses it to know what to
        /// unsubscribe.
        /// </summary>
        private readonly List<object> hookedItems = new List<object>();

        public AutoRefreshCollectionViewSource()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSourceChanged(object oldSource, object newSource)
        {
            if (oldSource != null)
            {
                this.AggregateCollectionChanged(oldSource, true);
            }

            if (newSource != null)
            {
                this.AggregateCollectionChanged(newSource, false);
            }

            base.OnSourceChanged(oldSource, newSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool refresh = false;

            // Only sort and property-group names are compared; for example, a change to Name
            // refreshes the view when a SortDescription uses Name, while a change to a property
            // used in no sort or group is ignored.
            foreach (SortDescription sort in this.SortDescriptions)
            {
                if (sort.PropertyName == e.PropertyName)
                {
                    refresh = true;
                    break;
                }
            }

            if (!refresh)
            {
                foreach (GroupDescription group in this.GroupDescriptions)
                {
                    // Other GroupDescription kinds carry no property name here and never cause a
                    // refresh.
                    PropertyGroupDescription propertyGroup = group as PropertyGroupDescription;
                    if (propertyGroup != null && propertyGroup.PropertyName == e.PropertyName)
                    {
                        refresh = true;
                        break;
                    }
                }
            }

            if (refresh)
            {
                // Refresh rebuilds the whole view, so each matching change re-sorts and regroups
                // every item.
                this.View.Refresh();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add, Remove, Replace and Reset are handled. Move neither hooks nor unhooks items.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    this.HookItemsPropertyChanged(e.NewItems, false);
                    return;

                case NotifyCollectionChangedAction.Remove:
                    this.HookItemsPropertyChanged(e.OldItems, true);
                    return;

                case NotifyCollectionChangedAction.Replace:
                    this.HookItemsPropertyChanged(e.OldItems, true);
                    this.HookItemsPropertyChanged(e.NewItems, false);
                    return;

                case NotifyCollectionChangedAction.Reset:
                    // The list is copied first because unhooking removes entries from hookedItems,
                    // and changing the list while enumerating it would throw; a Reset event
                    // carries no OldItems to unhook from.
                    this.HookItemsPropertyChanged(this.hookedItems.ToArray(), true);
                    // The sender is the source collection, so after a Reset every item it now
                    // holds is hooked again.
                    this.HookItemsPropertyChanged((IEnumerable) sender, false);
                    return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HookItemsPropertyChanged(IEnumerable items, bool unhook)
        {
            foreach (object item in items)
            {
                this.HookPropertyChanged(item, unhook);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AggregateCollectionChanged(object source, bool unhook)
        {
            INotifyCollectionChanged notifyCollection = source as INotifyCollectionChanged;
            if (notifyCollection != null)
            {
                if (unhook)
                {
                    notifyCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnSourceCollectionChanged);
                }
                else
                {
                    notifyCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnSourceCollectionChanged);
                }
            }

            // The source is cast to IEnumerable without a check, so it must be enumerable; its
            // current items are hooked or unhooked even when it raises no collection-change
            // events.
            this.HookItemsPropertyChanged((IEnumerable) source, unhook);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HookPropertyChanged(object source, bool unhook)
        {
            INotifyPropertyChanged notifyProperty = source as INotifyPropertyChanged;
            // Items without property-change notification are skipped and never enter hookedItems.
            if (notifyProperty == null)
            {
                return;
            }

            if (unhook)
            {
                notifyProperty.PropertyChanged -= new PropertyChangedEventHandler(this.OnSourcePropertyChanged);
                this.hookedItems.Remove(source);
            }
            else
            {
                notifyProperty.PropertyChanged += new PropertyChangedEventHandler(this.OnSourcePropertyChanged);
                this.hookedItems.Add(source);
            }
        }
    }
}
