// Stand-in for the maker's shared library BIMCommonUtils (input controls and their range check),
// written from the XAML and code that use them.
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;

namespace BIMCommonUtils.Controls
{
    public class BIMTextBox : TextBox
    {
    }

    public class BIMTextBoxColumn : DataGridTextColumn
    {
    }

    /// <summary>
    /// Text block for parameter names: "_" lowers and "^" raises the following letters and digits, or
    /// the text in braces after it, e.g. "K_xx [kN/m^3]" or "γ_{sat}".
    /// </summary>
    public class LightweightParameterTextBlock : TextBlock
    {
        private string textToParse;

        public string TextToParse
        {
            get => textToParse;
            set
            {
                textToParse = value ?? string.Empty;
                Inlines.Clear();
                var plain = new StringBuilder();
                for (int i = 0; i < textToParse.Length; i++)
                {
                    char c = textToParse[i];
                    if ((c != '_' && c != '^') || i + 1 == textToParse.Length)
                    {
                        plain.Append(c);
                        continue;
                    }
                    int start = i + 1, end = start;
                    if (textToParse[start] == '{')
                    {
                        end = textToParse.IndexOf('}', start);
                        end = end < 0 ? textToParse.Length : end;
                        start++;
                    }
                    else
                    {
                        while (end < textToParse.Length && (char.IsLetterOrDigit(textToParse[end]) || (end == start && textToParse[end] == '-')))
                        {
                            end++;
                        }
                        if (end == start)
                        {
                            plain.Append(c);
                            continue;
                        }
                    }
                    Inlines.Add(new Run(plain.ToString()));
                    plain.Clear();
                    Inlines.Add(new Run(textToParse.Substring(start, end - start))
                    {
                        BaselineAlignment = c == '_' ? BaselineAlignment.Subscript : BaselineAlignment.Superscript,
                        FontSize = FontSize * 0.75
                    });
                    i = end < textToParse.Length && textToParse[end] == '}' ? end : end - 1;
                }
                Inlines.Add(new Run(plain.ToString()));
            }
        }
    }
}

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Accepts a number between Min and Max, which are SI values: the text is read in Unit (the value
    /// shown is SI * Coefficient), and with IsInteger only whole numbers pass.
    /// </summary>
    public class RangeValidationRule : ValidationRule
    {
        public double Min { get; set; } = double.MinValue;

        public double Max { get; set; } = double.MaxValue;

        public XElement Unit { get; set; }

        public bool IsInteger { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double number;
            if (!double.TryParse(Convert.ToString(value, cultureInfo), NumberStyles.Float, cultureInfo, out number)
                || (IsInteger && number != Math.Floor(number)))
            {
                return new ValidationResult(false, IsInteger ? "Enter a whole number." : "Enter a number.");
            }
            double coefficient = UnitsHelper.Coefficient(Unit), low = Min * coefficient, high = Max * coefficient;
            if (number < Math.Min(low, high) || number > Math.Max(low, high))
            {
                return new ValidationResult(false, string.Format(cultureInfo, "Enter a value from {0} to {1}.",
                    UnitsHelper.GetDisplayWithUnit(Min, Unit), UnitsHelper.GetDisplayWithUnit(Max, Unit)));
            }
            return ValidationResult.ValidResult;
        }
    }
}
