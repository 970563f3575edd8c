// Stand-in for the structure model of the Robot structural-analysis host's COM interface (RobotOM):
// nodes, bars, labels (bar sections, node supports), selections and the node-copy tool, held in
// memory, so that what the program writes it reads back. Numbers and collections are 1-based as in
// Robot. No analysis.
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public class RobotStructure
    {
        public RobotStructure()
        {
            Labels = new RobotLabelServer();
            Nodes = new RobotNodeServer(Labels);
            Bars = new RobotBarServer(Labels);
            Selections = new RobotSelectionFactory();
            Edit = new RobotStructureEditTools(this);
        }

        public RobotNodeServer Nodes { get; }
        public RobotBarServer Bars { get; }
        public RobotLabelServer Labels { get; }
        public RobotSelectionFactory Selections { get; }
        public RobotStructureEditTools Edit { get; }
    }

    public interface IRobotDataObject
    {
        int Number { get; }
        void SetLabel(IRobotLabelType type, string name);
        int HasLabel(IRobotLabelType type);
        RobotLabel GetLabel(IRobotLabelType type);
        void RemoveLabel(IRobotLabelType type);
    }

    public interface IRobotNode : IRobotDataObject
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    public interface IRobotBar : IRobotDataObject
    {
        IRobotObjectStructuralType StructuralType { get; set; }
        int StartNode { get; }
        int EndNode { get; }
    }

    public interface IRobotCollection
    {
        int Count { get; }
        IRobotDataObject Get(int index);
    }

    /// <summary>A node or bar: its number and the stored labels given to it, one a label type.</summary>
    public abstract class RobotDataObject : IRobotDataObject
    {
        private readonly RobotLabelServer labels;
        internal readonly Dictionary<IRobotLabelType, RobotLabel> Given = new Dictionary<IRobotLabelType, RobotLabel>();

        protected RobotDataObject(RobotLabelServer labels, int number)
        {
            this.labels = labels;
            Number = number;
        }

        public int Number { get; }

        /// <summary>Gives the object the stored label of that name; a name never stored is refused (nothing changes).</summary>
        public void SetLabel(IRobotLabelType type, string name)
        {
            RobotLabel label = labels.Find(type, name);
            if (label != null)
            {
                Given[type] = label;
            }
        }

        public int HasLabel(IRobotLabelType type)
        {
            return Given.ContainsKey(type) ? 1 : 0;
        }

        public RobotLabel GetLabel(IRobotLabelType type)
        {
            RobotLabel label;
            return Given.TryGetValue(type, out label) ? label : null;
        }

        public void RemoveLabel(IRobotLabelType type)
        {
            Given.Remove(type);
        }
    }

    public class RobotNode : RobotDataObject, IRobotNode
    {
        internal RobotNode(RobotLabelServer labels, int number, double x, double y, double z)
            : base(labels, number)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class RobotBar : RobotDataObject, IRobotBar
    {
        internal RobotBar(RobotLabelServer labels, int number, int startNode, int endNode)
            : base(labels, number)
        {
            StartNode = startNode;
            EndNode = endNode;
        }

        public IRobotObjectStructuralType StructuralType { get; set; }
        public int StartNode { get; }
        public int EndNode { get; }
    }

    internal class RobotCollection : IRobotCollection
    {
        private readonly List<IRobotDataObject> items;

        internal RobotCollection(IEnumerable<IRobotDataObject> items)
        {
            this.items = items.ToList();
        }

        public int Count => items.Count;

        public IRobotDataObject Get(int index)
        {
            return items[index - 1];
        }
    }

    public class RobotNodeServer
    {
        private readonly RobotLabelServer labels;
        private readonly SortedDictionary<int, RobotNode> nodes = new SortedDictionary<int, RobotNode>();

        internal RobotNodeServer(RobotLabelServer labels)
        {
            this.labels = labels;
        }

        /// <summary>The number after the highest node number.</summary>
        public int FreeNumber => nodes.Count == 0 ? 1 : nodes.Keys.Last() + 1;

        public void Create(int number, double x, double y, double z)
        {
            nodes[number] = new RobotNode(labels, number, x, y, z);
        }

        /// <summary>The node of that number; null when there is none.</summary>
        public IRobotDataObject Get(int number)
        {
            RobotNode node;
            return nodes.TryGetValue(number, out node) ? node : null;
        }

        /// <summary>The nodes as they are now, by number; later changes do not alter the collection.</summary>
        public IRobotCollection GetAll()
        {
            return new RobotCollection(nodes.Values);
        }

        public void Delete(int number)
        {
            nodes.Remove(number);
        }
    }

    public class RobotBarServer
    {
        private readonly RobotLabelServer labels;
        private readonly Dictionary<int, RobotBar> bars = new Dictionary<int, RobotBar>();

        internal RobotBarServer(RobotLabelServer labels)
        {
            this.labels = labels;
        }

        public void Create(int number, int startNode, int endNode)
        {
            bars[number] = new RobotBar(labels, number, startNode, endNode);
        }

        /// <summary>The bar of that number; null when there is none.</summary>
        public IRobotDataObject Get(int number)
        {
            RobotBar bar;
            return bars.TryGetValue(number, out bar) ? bar : null;
        }

        public int Exist(int number)
        {
            return bars.ContainsKey(number) ? 1 : 0;
        }
    }

    /// <summary>Labels: one created is filled through its Data, and only a stored one can be given to objects.</summary>
    public class RobotLabelServer
    {
        private readonly Dictionary<string, RobotLabel> stored = new Dictionary<string, RobotLabel>();

        public RobotLabel Create(IRobotLabelType type, string name)
        {
            return new RobotLabel(type, name);
        }

        public void Store(RobotLabel label)
        {
            stored[label.Type + "/" + label.Name] = label;
        }

        internal RobotLabel Find(IRobotLabelType type, string name)
        {
            RobotLabel label;
            return stored.TryGetValue(type + "/" + name, out label) ? label : null;
        }
    }

    public class RobotSelectionFactory
    {
        private readonly Dictionary<IRobotObjectType, RobotSelection> selections = new Dictionary<IRobotObjectType, RobotSelection>();

        /// <summary>The selection of that object type, the same one on every call.</summary>
        public RobotSelection Get(IRobotObjectType type)
        {
            RobotSelection selection;
            if (!selections.TryGetValue(type, out selection))
            {
                selections[type] = selection = new RobotSelection();
            }
            return selection;
        }
    }

    public class RobotSelection
    {
        private readonly List<int> numbers = new List<int>();

        public int Count => numbers.Count;

        public int Get(int index)
        {
            return numbers[index - 1];
        }

        public void Clear()
        {
            numbers.Clear();
        }

        public void AddOne(int number)
        {
            if (!numbers.Contains(number))
            {
                numbers.Add(number);
            }
        }
    }

    /// <summary>Node copying: each copy is a new node at the next free number, with the labels of the original.</summary>
    public class RobotStructureEditTools
    {
        private readonly RobotStructure structure;

        internal RobotStructureEditTools(RobotStructure structure)
        {
            this.structure = structure;
        }

        /// <summary>Makes count copies of the node, the k-th moved k times by (dx, dy, dz); copying is the one option the stand-in knows.</summary>
        public void TranslateNode(int number, double dx, double dy, double dz, IRobotTranslateOptions options, int count)
        {
            var node = (RobotNode)structure.Nodes.Get(number);
            for (int k = 1; k <= count; k++)
            {
                int copy = structure.Nodes.FreeNumber;
                structure.Nodes.Create(copy, node.X + k * dx, node.Y + k * dy, node.Z + k * dz);
                foreach (var given in node.Given)
                {
                    ((RobotNode)structure.Nodes.Get(copy)).Given[given.Key] = given.Value;
                }
            }
        }

        /// <summary>Translates the selected nodes as TranslateNode does (the program selects nodes only).</summary>
        public void SelTranslate(double dx, double dy, double dz, IRobotTranslateOptions options, int count)
        {
            RobotSelection selection = structure.Selections.Get(IRobotObjectType.I_OT_NODE);
            foreach (int number in Enumerable.Range(1, selection.Count).Select(selection.Get).ToList())
            {
                TranslateNode(number, dx, dy, dz, options, count);
            }
        }
    }
}
