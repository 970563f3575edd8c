// Stand-in for the maker's shared library BIMCommonUtils (the report processor), written from its
// callers in 001 ReportModule. A report template is a FlowDocument XAML embedded in the calling
// assembly under the name the caller gives. In it, placeholders are tokens in paragraph text (the
// ReportStyles names, "$Name$"), numbered tables are Tables named "TableN", and image markers are
// BlockUIContainers named after the marker. Up to ProcessTemplate the parser works on the template's
// XAML text (ToString gives it); ProcessTemplate builds the FlowDocument from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml.Linq;
using BIMCommonUtils.ReportProcesor.Interfaces;

namespace BIMCommonUtils.ReportProcesor.Interfaces
{
    /// <summary>One cell of a table row: its text and the number of columns it spans.</summary>
    public class LineObject
    {
        public string CellElement { get; set; }

        public int ColumnSpan { get; set; }
    }

    /// <summary>The rows of a table, each a list of cells.</summary>
    public interface ITableLine
    {
        List<List<LineObject>> Lines { get; set; }
    }

    /// <summary>A numbered table of the template, its rows, and whether it is left out.</summary>
    public interface ITableElements
    {
        bool DeleteHeader { get; set; }

        int TableNumber { get; set; }

        ITableLine DataCollection { get; set; }
    }
}

namespace BIMCommonUtils.ReportProcesor
{
    public class ReportParser
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private readonly string templatePath;
        private readonly Assembly assembly;
        // Marker, Image and margin, placed by ProcessTemplate (the Image is held as an object so the
        // template work before it needs no WPF type).
        private readonly List<Tuple<string, object, int>> images = new List<Tuple<string, object, int>>();
        private XDocument template;

        public ReportParser(string templatePath, Assembly assembly)
        {
            this.templatePath = templatePath;
            this.assembly = assembly;
        }

        /// <summary>
        /// True for a document shown or printed: the template's sub- and superscripts
        /// (Typography.Variants, which only some fonts draw) become lowered or raised smaller text.
        /// A document for saving keeps them, as rich text writes them.
        /// </summary>
        public bool IsFontIndexForPrintChange { get; set; }

        /// <summary>Reads the template from the assembly's resources.</summary>
        public void AnalizeReport()
        {
            using (Stream stream = assembly.GetManifestResourceStream(templatePath))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException("The report template is not among the resources of " + assembly.GetName().Name + ".", templatePath);
                }
                template = XDocument.Load(stream);
            }
            template.Root.SetAttributeValue(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml");
            template.Root.SetAttributeValue(XNamespace.Xmlns + "r", "clr-namespace:BIMCommonUtils.ReportProcesor.Resources;assembly=BIMCommonUtils");
        }

        /// <summary>Replaces the placeholder wherever it stands in the template's text; each line break of the value starts a new line.</summary>
        public string this[string placeholder]
        {
            set
            {
                string[] lines = (value ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                foreach (XText text in template.Root.DescendantNodes().OfType<XText>().Where(t => t.Value.Contains(placeholder)).ToList())
                {
                    var nodes = new List<XNode>();
                    string[] parts = text.Value.Split(new[] { placeholder }, StringSplitOptions.None);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (i > 0)
                        {
                            nodes.AddRange(lines.SelectMany((line, j) => j == 0 ? new XNode[] { new XText(line) } : new XNode[] { new XElement(Presentation + "LineBreak"), new XText(line) }));
                        }
                        nodes.Add(new XText(parts[i]));
                    }
                    text.ReplaceWith(nodes.ToArray());
                }
            }
        }

        /// <summary>Adds the rows of each table after the rows of the template's table of that number; a table whose header is to be deleted is left out.</summary>
        public void CreateDynamicTable(List<ITableElements> tables)
        {
            foreach (ITableElements table in tables)
            {
                Fill(FindTable(table.TableNumber), table);
            }
        }

        /// <summary>As above, for the table nested in cell <paramref name="cell"/> of row <paramref name="firstCell"/> of the template's table (both counted from 1).</summary>
        public void CreateDynamicTable(ITableElements table, int cell, int firstCell)
        {
            XElement row = Rows(FindTable(table.TableNumber)).ElementAt(firstCell - 1);
            Fill(row.Elements(Presentation + "TableCell").ElementAt(cell - 1).Descendants(Presentation + "Table").First(), table);
        }

        /// <summary>Puts the image into the template's marker of that name, with this margin around it.</summary>
        public void SetImage(string marker, Image image, int margin)
        {
            images.Add(Tuple.Create(marker, (object)image, margin));
        }

        /// <summary>The FlowDocument of the filled template, with its images.</summary>
        public object ProcessTemplate()
        {
            if (IsFontIndexForPrintChange)
            {
                double fontSize = (double?)template.Root.Attribute("FontSize") ?? 12;
                foreach (XElement run in template.Root.Descendants().Where(e => (string)e.Attribute("Typography.Variants") == "Subscript" || (string)e.Attribute("Typography.Variants") == "Superscript").ToList())
                {
                    run.SetAttributeValue("BaselineAlignment", (string)run.Attribute("Typography.Variants"));
                    run.SetAttributeValue("FontSize", fontSize * 0.7);
                    run.SetAttributeValue("Typography.Variants", null);
                }
            }
            var document = (FlowDocument)XamlReader.Parse(ToString());
            foreach (Tuple<string, object, int> image in images)
            {
                if (LogicalTreeHelper.FindLogicalNode(document, image.Item1) is BlockUIContainer container)
                {
                    var element = (Image)image.Item2;
                    element.Margin = new Thickness(image.Item3);
                    container.Child = element;
                }
            }
            return document;
        }

        /// <summary>The template's XAML as filled so far.</summary>
        public override string ToString()
        {
            return template.ToString(SaveOptions.DisableFormatting);
        }

        private XElement FindTable(int number)
        {
            return template.Root.Descendants(Presentation + "Table").First(t => (string)t.Attribute("Name") == "Table" + number);
        }

        private static IEnumerable<XElement> Rows(XElement table)
        {
            return table.Elements(Presentation + "TableRowGroup").Elements(Presentation + "TableRow");
        }

        private static void Fill(XElement table, ITableElements elements)
        {
            if (elements.DeleteHeader)
            {
                table.Remove();
                return;
            }
            XElement group = table.Elements(Presentation + "TableRowGroup").Last();
            foreach (List<LineObject> line in elements.DataCollection.Lines ?? new List<List<LineObject>>())
            {
                group.Add(new XElement(Presentation + "TableRow", line.Select(cell => new XElement(Presentation + "TableCell",
                    new XAttribute("Style", "{x:Static r:ReportStyles.CellStyle}"),
                    new XAttribute("ColumnSpan", Math.Max(1, cell.ColumnSpan)),
                    new XElement(Presentation + "Paragraph", cell.CellElement ?? string.Empty)))));
            }
        }
    }

    /// <summary>
    /// Pages of a document inside a margin: the document is paginated to the page less the margins
    /// and each page is drawn shifted by the margin.
    /// </summary>
    public class DocumentPaginatorWrapper : DocumentPaginator
    {
        private readonly DocumentPaginator paginator;
        private readonly Size margin;
        private Size pageSize;

        public DocumentPaginatorWrapper(DocumentPaginator paginator, Size pageSize, Size margin)
        {
            this.paginator = paginator;
            this.pageSize = pageSize;
            this.margin = margin;
            paginator.PageSize = new Size(Math.Max(1, pageSize.Width - 2 * margin.Width), Math.Max(1, pageSize.Height - 2 * margin.Height));
        }

        public override bool IsPageCountValid => paginator.IsPageCountValid;

        public override int PageCount => paginator.PageCount;

        public override Size PageSize
        {
            get => pageSize;
            set => pageSize = value;
        }

        public override IDocumentPaginatorSource Source => paginator.Source;

        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage page = paginator.GetPage(pageNumber);
            var visual = new ContainerVisual { Transform = new TranslateTransform(margin.Width, margin.Height) };
            visual.Children.Add(page.Visual);
            return new DocumentPage(visual, pageSize, Shift(page.BleedBox), Shift(page.ContentBox));
        }

        private Rect Shift(Rect box)
        {
            return box.IsEmpty ? box : new Rect(box.X + margin.Width, box.Y + margin.Height, box.Width, box.Height);
        }
    }
}
