using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using ResultsModule.Resource;

namespace ResultsModule.Component
{
    /// <summary>
    /// An observable collection that also relays the PropertyChanged of its items, so one handler
    /// hears an edit of any row.
    /// </summary>
    [Serializable]
    public class ObservableCollectionExtended<T> : ObservableCollection<T>
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler ItemPropertyChanged;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Watch(item, true);
        }

        protected override void SetItem(int index, T item)
        {
            Watch(this[index], false);
            base.SetItem(index, item);
            Watch(item, true);
        }

        protected override void RemoveItem(int index)
        {
            Watch(this[index], false);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                Watch(item, false);
            }
            base.ClearItems();
        }

        private void Watch(T item, bool on)
        {
            if (item is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged -= OnItemPropertyChanged;
                if (on)
                {
                    notifying.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, e);
        }
    }

    /// <summary>Compares two elements by their structure (their values) rather than by reference.</summary>
    public class StructuralEqualityComparer<K> : IEqualityComparer<K> where K : IStructuralEquatable
    {
        public static StructuralEqualityComparer<K> Default { get; } = new StructuralEqualityComparer<K>();

        public bool Equals(K x, K y)
        {
            return x == null ? y == null : x.Equals(y, StructuralComparisons.StructuralEqualityComparer);
        }

        public int GetHashCode(K obj)
        {
            return obj == null ? 0 : obj.GetHashCode(StructuralComparisons.StructuralEqualityComparer);
        }
    }

    /// <summary>The message a failed check of an input returns.</summary>
    public static class ModelHelper
    {
        public static string Error => ResultsModuleStrings.ResultsModule_ErrorMessage;
    }

    /// <summary>Settings of the calculation for the whole program.</summary>
    public static class GeneralConfiguration
    {
        /// <summary>When set, the soil rows are built but no stiffness is computed.</summary>
        public static bool NoRes { get; set; }
    }
}
