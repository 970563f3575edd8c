// Stand-in for the maker's shared library BIMCommonUtils (switching the language of the resources at
// run time), written from its callers. Generated resource classes get this manager in place of their
// own: it reads in the chosen culture, and bindings with the manager as Source and a resource key as
// Path read the string and follow each change of culture.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace BIMCommonUtils.Resources
{
    public class CultureInfoResourceManager : ResourceManager, ICustomTypeDescriptor, INotifyPropertyChanged
    {
        private static readonly List<CultureInfoResourceManager> Managers = new List<CultureInfoResourceManager>();
        private static CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
        private PropertyDescriptorCollection properties;

        public CultureInfoResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        public static event EventHandler CultureInfoChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The culture every replaced resource manager reads in.</summary>
        public static CultureInfo CultureInfo
        {
            get => cultureInfo;
            set
            {
                cultureInfo = value;
                foreach (CultureInfoResourceManager manager in Managers)
                {
                    manager.PropertyChanged?.Invoke(manager, new PropertyChangedEventArgs(string.Empty));
                }
                CultureInfoChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>Gives every generated resource class of the assembly (static field resourceMan) a manager of this kind.</summary>
        public static void ReplaceAllResourceManagers(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Type type in types)
            {
                FieldInfo field = type.GetField("resourceMan", Static);
                PropertyInfo property = type.GetProperty("ResourceManager", Static);
                if (field == null || property == null || field.FieldType != typeof(ResourceManager))
                {
                    continue;
                }
                var current = property.GetValue(null) as ResourceManager;
                if (current != null && !(current is CultureInfoResourceManager))
                {
                    var manager = new CultureInfoResourceManager(current.BaseName, assembly);
                    Managers.Add(manager);
                    field.SetValue(null, manager);
                }
            }
        }

        public override string GetString(string name, CultureInfo culture)
        {
            return base.GetString(name, culture ?? cultureInfo);
        }

        public override object GetObject(string name, CultureInfo culture)
        {
            return base.GetObject(name, culture ?? cultureInfo);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            if (properties == null)
            {
                ResourceSet set = GetResourceSet(CultureInfo.InvariantCulture, true, true);
                properties = new PropertyDescriptorCollection((set?.Cast<DictionaryEntry>() ?? Enumerable.Empty<DictionaryEntry>())
                    .Where(e => e.Value is string).Select(e => (PropertyDescriptor)new ResourceProperty((string)e.Key)).ToArray());
            }
            return properties;
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => ((ICustomTypeDescriptor)this).GetProperties(null);
        AttributeCollection ICustomTypeDescriptor.GetAttributes() => AttributeCollection.Empty;
        string ICustomTypeDescriptor.GetClassName() => GetType().Name;
        string ICustomTypeDescriptor.GetComponentName() => null;
        TypeConverter ICustomTypeDescriptor.GetConverter() => null;
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => null;
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => null;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => EventDescriptorCollection.Empty;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        /// <summary>A resource key seen as a read-only string property.</summary>
        private class ResourceProperty : PropertyDescriptor
        {
            public ResourceProperty(string name) : base(name, null)
            {
            }

            public override Type ComponentType => typeof(CultureInfoResourceManager);
            public override bool IsReadOnly => true;
            public override Type PropertyType => typeof(string);
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => ((ResourceManager)component).GetString(Name);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
