// Stand-in for the client library of the calculation platform, a server outside the program that
// keeps calculation elements (a content stream and parameters grouped by program) and that cannot be
// had here. Written from its callers: the platform's store is a local folder,
// <local application data>/Platform, with one XML file per calculation unit holding the element's
// parameters and its content. Save keeps an element there; load gives back the element last saved
// for the unit (the real platform lets the user pick one), or null when there is none; browse opens
// the folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Platform
{
    /// <summary>A typed value with a name and a group.</summary>
    public class Parameter
    {
        public enum ParameterType { String, Double, Boolean, Integer }

        private readonly object data;

        private Parameter(ParameterType type, object data)
        {
            Type = type;
            this.data = data;
        }

        public string Name { get; set; }

        public string Group { get; set; }

        public ParameterType Type { get; }

        /// <summary>The value as text, in the current culture.</summary>
        public string Value => Convert.ToString(data, CultureInfo.CurrentCulture);

        internal object Data => data;

        public static implicit operator Parameter(double value) => new Parameter(ParameterType.Double, value);

        public static implicit operator Parameter(string value) => new Parameter(ParameterType.String, value);

        public static implicit operator Parameter(int value) => new Parameter(ParameterType.Integer, value);

        public static implicit operator Parameter(bool value) => new Parameter(ParameterType.Boolean, value);

        public static explicit operator string(Parameter parameter) => parameter?.data as string;

        public static explicit operator double(Parameter parameter) => Convert.ToDouble(parameter.data, CultureInfo.InvariantCulture);

        public static explicit operator int(Parameter parameter) => Convert.ToInt32(parameter.data, CultureInfo.InvariantCulture);

        internal XElement ToXml() => new XElement("Parameter", new XAttribute("Name", Name ?? string.Empty), new XAttribute("Group", Group ?? string.Empty),
            new XAttribute("Type", Type), data == null ? null : new XAttribute("Value", Convert.ToString(data, CultureInfo.InvariantCulture)));

        internal static Parameter FromXml(XElement element)
        {
            var type = (ParameterType)Enum.Parse(typeof(ParameterType), (string)element.Attribute("Type"));
            string text = (string)element.Attribute("Value");
            Parameter parameter = type == ParameterType.Double ? double.Parse(text, CultureInfo.InvariantCulture)
                : type == ParameterType.Integer ? int.Parse(text, CultureInfo.InvariantCulture)
                : type == ParameterType.Boolean ? bool.Parse(text)
                : (Parameter)text;
            parameter.Name = (string)element.Attribute("Name");
            parameter.Group = (string)element.Attribute("Group");
            return parameter;
        }
    }

    /// <summary>The parameters one program keeps for an element.</summary>
    public class Program
    {
        public Program(string name, string category)
        {
            Name = name;
            Category = category;
        }

        public string Name { get; }

        public string Category { get; }

        public IDictionary<string, Parameter> Parameters { get; } = new Dictionary<string, Parameter>();

        public void Add(Parameter parameter)
        {
            Parameters[parameter.Name] = parameter;
        }

        /// <summary>The value of the named parameter (a double, string, int or bool).</summary>
        public bool TryGetValue(string name, out object value)
        {
            value = Parameters.TryGetValue(name, out Parameter parameter) ? parameter.Data : null;
            return parameter != null;
        }
    }

    public class Metadata
    {
        internal List<Program> Programs { get; } = new List<Program>();

        public void Add(Program program)
        {
            Programs.Add(program);
        }

        public Program GetProgram(string name, string category)
        {
            return Programs.FirstOrDefault(p => p.Name == name && p.Category == category);
        }
    }

    public class PlatformElement
    {
        public string CalculationUnitId { get; set; }

        public string Name { get; set; }

        public Stream ContentStream { get; set; } = new MemoryStream();

        public Metadata Metadata { get; private set; } = new Metadata();

        public void InitMetadata(Metadata metadata)
        {
            Metadata = metadata;
        }
    }

    public static class PlatformEntry
    {
        private static string Store => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Platform");

        /// <summary>Keeps the element (its content from the start) for its calculation unit.</summary>
        public static void SaveToPlatform(PlatformElement element)
        {
            Directory.CreateDirectory(Store);
            var content = new MemoryStream();
            element.ContentStream.Position = 0;
            element.ContentStream.CopyTo(content);
            new XElement("Element", new XAttribute("Name", element.Name ?? element.CalculationUnitId),
                element.Metadata.Programs.Select(p => new XElement("Program", new XAttribute("Name", p.Name), new XAttribute("Category", p.Category),
                    p.Parameters.Values.Select(parameter => parameter.ToXml()))),
                new XElement("Content", Convert.ToBase64String(content.ToArray())))
                .Save(Path.Combine(Store, element.CalculationUnitId + ".xml"));
        }

        /// <summary>The element last saved for the calculation unit, or null.</summary>
        public static PlatformElement LoadFromPlatform(string calculationUnitId)
        {
            string file = Path.Combine(Store, calculationUnitId + ".xml");
            if (!File.Exists(file))
            {
                return null;
            }
            XElement root = XElement.Load(file);
            var element = new PlatformElement
            {
                CalculationUnitId = calculationUnitId,
                Name = (string)root.Attribute("Name"),
                ContentStream = new MemoryStream(Convert.FromBase64String((string)root.Element("Content")))
            };
            foreach (XElement programElement in root.Elements("Program"))
            {
                var program = new Program((string)programElement.Attribute("Name"), (string)programElement.Attribute("Category"));
                foreach (XElement parameter in programElement.Elements("Parameter"))
                {
                    program.Add(Parameter.FromXml(parameter));
                }
                element.Metadata.Add(program);
            }
            return element;
        }

        /// <summary>Opens the platform's store in the file browser.</summary>
        public static void BrowsePlatform()
        {
            Directory.CreateDirectory(Store);
            Process.Start(Store);
        }
    }
}
