// Stand-in for the maker's shared library GeoCommonUtils (the project's settings), written from its
// callers. The project file stores the instance through BinaryFormatter, so it stays serializable.
using System;
using System.Globalization;

namespace GeoCommonUtils
{
    [Serializable]
    public class ProjectProperties
    {
        private static readonly ProjectProperties instance = new ProjectProperties();

        /// <summary>The settings of the open project.</summary>
        public static ProjectProperties GetThis => instance;

        public static ProjectProperties Instance => instance;

        public Enum.ContextApplicationEnum ContextApplication { get; set; }

        /// <summary>Identifies the project a results file belongs to; loading compares it.</summary>
        public string ProjectId { get; set; }

        public string ProjectName { get; set; }

        public string ElementName { get; set; }

        public string Description { get; set; }

        public string FileNameWithPath { get; set; }

        /// <summary>Culture names, e.g. "en-US".</summary>
        public string WorkingLanguage { get; set; } = CultureInfo.CurrentUICulture.Name;

        public string PrintoutLanguage { get; set; } = CultureInfo.CurrentUICulture.Name;

        public string RegionalSettings { get; set; } = CultureInfo.CurrentCulture.Name;

        public bool IsMetricAsDefault { get; set; } = true;

        public bool IsMetricStructureDimension { get; set; } = true;

        /// <summary>No licence reaches this stand-in, so the project counts as a trial.</summary>
        public bool IsTrial { get; } = true;

        /// <summary>Takes over the project's data and languages read from a project file.</summary>
        public void CopySelected(ProjectProperties other)
        {
            ProjectName = other.ProjectName;
            ElementName = other.ElementName;
            Description = other.Description;
            WorkingLanguage = other.WorkingLanguage ?? WorkingLanguage;
            PrintoutLanguage = other.PrintoutLanguage ?? PrintoutLanguage;
        }
    }
}

namespace GeoCommonUtils.Enum
{
    /// <summary>The program or host the code runs in.</summary>
    public enum ContextApplicationEnum
    {
        Standalone, REXPile, CompiledApplication, CalculationPlatform, RF_CONNECTION, RS_REINFORCEDSOIL_OFFLINE,
        GEOTECH_PLUGIN, master, ConsoleMode, BIM, OnlyColumns, Soil
    }
}

namespace GeoCommonUtils.ControlUpdate
{
    /// <summary>A view or view model that refreshes itself when the project changes.</summary>
    public interface IControlUpdate
    {
        void ControlUpdate();
    }

    public static class ControlUpdate
    {
        private static readonly System.Collections.Generic.List<IControlUpdate> Controls = new System.Collections.Generic.List<IControlUpdate>();

        public static void Add(IControlUpdate control)
        {
            if (!Controls.Contains(control))
            {
                Controls.Add(control);
            }
        }

        /// <summary>Calls ControlUpdate on every registered control, in the order they were added.</summary>
        public static void OnControlUpdate()
        {
            foreach (IControlUpdate control in Controls.ToArray())
            {
                control.ControlUpdate();
            }
        }
    }
}
