// Stand-in for the label data of the Robot structural-analysis host's COM interface (RobotOM):
// bar sections (standard, concrete and non-standard values) and node supports, kept as they are set.
using System.Collections.Generic;

namespace RobotOM
{
    /// <summary>
    /// Holds label data in memory: a label made for a node support gets node-support data and any
    /// other label type gets bar-section data, whose values read 0 until set and whose non-standard
    /// entries are fetched by a 1-based index in the order they were created.
    /// </summary>
    public class RobotLabel
    {
        internal RobotLabel(IRobotLabelType type, string name)
        {
            Type = type;
            Name = name;
            Data = type == IRobotLabelType.I_LT_NODE_SUPPORT ? (object)new RobotNodeSupportData() : new RobotBarSectionData();
        }

        public IRobotLabelType Type { get; }
        public string Name { get; }
        public object Data { get; }
    }

    /// <summary>Values of a section by kind; a value never set is 0.</summary>
    public class RobotSectionValues<TValue>
    {
        private readonly Dictionary<TValue, double> values = new Dictionary<TValue, double>();

        public double GetValue(TValue kind)
        {
            double value;
            return values.TryGetValue(kind, out value) ? value : 0d;
        }

        public void SetValue(TValue kind, double value)
        {
            values[kind] = value;
        }
    }

    public class RobotBarSectionData : RobotSectionValues<IRobotBarSectionDataValue>
    {
        private readonly List<RobotBarSectionNonstdData> nonstd = new List<RobotBarSectionNonstdData>();

        public IRobotBarSectionShapeType ShapeType { get; set; }
        public RobotBarSectionConcreteData Concrete { get; } = new RobotBarSectionConcreteData();
        public int NonstdCount => nonstd.Count;

        public RobotBarSectionNonstdData GetNonstd(int index)
        {
            return nonstd[index - 1];
        }

        public RobotBarSectionNonstdData CreateNonstd()
        {
            nonstd.Add(new RobotBarSectionNonstdData());
            return nonstd[nonstd.Count - 1];
        }
    }

    public class RobotBarSectionConcreteData : RobotSectionValues<IRobotBarSectionConcreteDataValue>
    {
    }

    public class RobotBarSectionNonstdData : RobotSectionValues<IRobotBarSectionNonstdDataValue>
    {
    }

    public interface IRobotNodeSupportData
    {
        int UX { get; set; }
        int UY { get; set; }
        int UZ { get; set; }
        int RX { get; set; }
        int RY { get; set; }
        int RZ { get; set; }
        double KX { get; set; }
        double KY { get; set; }
        double KZ { get; set; }
        double HX { get; set; }
        double HY { get; set; }
        double HZ { get; set; }
        double Alpha { get; set; }
        double Beta { get; set; }
        double Gamma { get; set; }
    }

    /// <summary>A node support: fixed directions (1) or free (0), elastic stiffnesses K (translation) and H (rotation), and its angles.</summary>
    public class RobotNodeSupportData : IRobotNodeSupportData
    {
        public int UX { get; set; }
        public int UY { get; set; }
        public int UZ { get; set; }
        public int RX { get; set; }
        public int RY { get; set; }
        public int RZ { get; set; }
        public double KX { get; set; }
        public double KY { get; set; }
        public double KZ { get; set; }
        public double HX { get; set; }
        public double HY { get; set; }
        public double HZ { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Gamma { get; set; }
    }
}
