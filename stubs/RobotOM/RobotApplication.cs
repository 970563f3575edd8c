// Stand-in for the application side of the Robot structural-analysis host's COM interface
// (RobotOM). Robot is a whole host program and is not rebuilt: this application holds one project
// with an in-memory structure (RobotStructure.cs), its unit settings and the languages; it does no
// analysis and draws nothing. The program reaches the real one by COM activation from a hidden class
// id; tests hand this one to the program's classes.
using System.Collections.Generic;

namespace RobotOM
{
    public interface IRobotApplication
    {
        int Visible { get; set; }
        int Interactive { get; set; }
        double Version { get; }
        RobotProject Project { get; }
        RobotKernel Kernel { get; }
        RobotWindow Window { get; }
    }

    public class RobotApplication : IRobotApplication
    {
        public int Visible { get; set; }
        public int Interactive { get; set; }
        public double Version { get; set; }
        public RobotProject Project { get; } = new RobotProject();
        public RobotKernel Kernel { get; } = new RobotKernel();
        public RobotWindow Window { get; } = new RobotWindow();
    }

    public class RobotProject
    {
        public RobotStructure Structure { get; private set; } = new RobotStructure();
        public RobotProjectPreferences Preferences { get; } = new RobotProjectPreferences();
        public RobotViewMngr ViewMngr { get; } = new RobotViewMngr();

        /// <summary>Starts a new, empty structure (the stand-in keeps no project type).</summary>
        public void New(IRobotProjectType type)
        {
            Structure = new RobotStructure();
        }
    }

    public class RobotProjectPreferences
    {
        public RobotUnitMngr Units { get; } = new RobotUnitMngr();
    }

    /// <summary>Unit settings of the project; a new project has the SI units, coefficient 1.</summary>
    public class RobotUnitMngr
    {
        private static readonly string[] SiNames = { "m", "m", "m", "N", "N*m", "Pa", "m", "rad", "N", "kg" };
        private readonly Dictionary<IRobotUnitType, RobotUnitData> units = new Dictionary<IRobotUnitType, RobotUnitData>();

        public bool UseMetricAsDefault { get; set; } = true;

        public RobotUnitData Get(IRobotUnitType type)
        {
            RobotUnitData data;
            if (!units.TryGetValue(type, out data))
            {
                units[type] = data = new RobotUnitData { Name = SiNames[(int)type], Precision = 2, Coeff = 1d };
            }
            return data;
        }

        public double GetCoeff(IRobotUnitType type)
        {
            return Get(type).Coeff;
        }
    }

    public class RobotUnitData
    {
        public string Name { get; set; }
        public int Precision { get; set; }
        internal double Coeff { get; set; }
    }

    public class RobotKernel
    {
        public RobotPreferences Preferences { get; } = new RobotPreferences();
    }

    /// <summary>Program preferences: the language ids (0 until set); the stand-in has no installation folders.</summary>
    public class RobotPreferences
    {
        private readonly Dictionary<IRobotLanguage, int> languages = new Dictionary<IRobotLanguage, int>();

        public int GetLanguage(IRobotLanguage language)
        {
            int id;
            return languages.TryGetValue(language, out id) ? id : 0;
        }

        public void SetLanguage(IRobotLanguage language, int id)
        {
            languages[language] = id;
        }

        public string GetDirectory(IRobotDirectory directory)
        {
            return string.Empty;
        }

        public string GetDirectoryExt(IRobotDirectoryExtension directory)
        {
            return string.Empty;
        }
    }

    public class RobotWindow
    {
        public IRobotWindowState State { get; set; }
    }

    /// <summary>Views of the model: the stand-in draws nothing, so a refresh has nothing to do.</summary>
    public class RobotViewMngr
    {
        public void Refresh()
        {
        }
    }
}
