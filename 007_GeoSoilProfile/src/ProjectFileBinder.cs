using System;
using System.Linq;
using System.Runtime.Serialization;

namespace GeoSoilProfile
{
    /// <summary>
    /// The types a project or profile file may hold, for the BinaryFormatter that reads it: the
    /// program's own data classes, their lists and plain values. Any other type stops the read.
    /// </summary>
    public class ProjectFileBinder : SerializationBinder
    {
        private static readonly string[] ProgramAssemblies = { "ResultsModule", "GeoSoilProfile", "GeoSoilDatabase", "GeoRobot", "GeoCommonUtils" };
        private static readonly Type[] Collections = { typeof(System.Collections.Generic.List<>), typeof(System.Collections.ObjectModel.ObservableCollection<>) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            string name = new System.Reflection.AssemblyName(assemblyName).Name;
            Type type = ProgramAssemblies.Contains(name) || name == "mscorlib" || name == "System" ? Type.GetType(typeName + ", " + assemblyName) : null;
            if (type == null || !IsAllowed(type))
                throw new SerializationException("The file holds a type that is no part of a project: " + typeName);
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (ProgramAssemblies.Contains(type.Assembly.GetName().Name) || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
                return !type.IsGenericType || type.GetGenericArguments().All(IsAllowed);
            // A collection's nested helper (ObservableCollection's SimpleMonitor) goes with it.
            Type collection = type.IsNested ? type.DeclaringType : type;
            return type.IsGenericType && Collections.Contains(collection.IsGenericType ? collection.GetGenericTypeDefinition() : collection)
                && type.GetGenericArguments().All(IsAllowed);
        }
    }
}
