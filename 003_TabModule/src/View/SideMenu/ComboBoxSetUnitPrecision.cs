/*
 * Lets the user pick a display precision for one named unit group and stores the matching format
 * string in that group's XML element in the unit settings. The eight displayed labels pair by
 * position with the eight format strings in the static list, so one selected index picks both. On
 * load the current ValueFormat attribute is read and turned into a selection. Later selection
 * changes write the paired format back into the same attribute.
 */
using System;
using BIMCommonUtils.Converters.Units;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace TabModule.View.SideMenu
{
  /// <summary>
  /// ComboBox for changing unit precision
  /// </summary>
  public class ComboBoxSetUnitPrecision : ComboBox
  {
    /// <summary>
    /// Format strings matched to the displayed labels by index; for example, index 0 ("x100")
    /// writes "F0". The list is filled once in the static constructor and shared by every instance.
    /// </summary>
    private static List<string> valueList;

    /// <summary>
    /// DependencyProperty for group unit name as string.
    /// </summary>
    public static readonly DependencyProperty GroupUnitNameProperty;

    /// <summary>
    /// DependencyProperty for setting unit setup
    /// </summary>
    public static readonly DependencyProperty AppUnitSettingsProperty;

    /// <summary>
    /// DependencyProperty value for group unit name
    /// </summary>
    public string GroupUnitName
    {
      get { return (string) GetValue(GroupUnitNameProperty); }
      set
      {
        // The check runs against whatever settings are assigned when the value is set, so assign
        // AppUnitSettings before GroupUnitName.
        if (!GetUnitSettings().Dictionary.ContainsKey(value))
        {
          throw new Exception("The unit group is not defined in the unit settings.");
        }
        SetValue(GroupUnitNameProperty, value);
      }
    }

    /// <summary>
    /// DependencyProperty for unit settings
    /// </summary>
    public RobotUnitSettings AppUnitSettings
    {
      get { return (RobotUnitSettings) GetValue(AppUnitSettingsProperty); }
      set { SetValue(AppUnitSettingsProperty, value); }
    }

    /// <summary>
    /// Return unit setting. When no settings are assigned return "new" units settings
    /// </summary>
    private RobotUnitSettings GetUnitSettings()
    {
      // The fallback creates a fresh object on each call, so a write made through it is not kept.
      return AppUnitSettings ?? new RobotUnitSettings();
    }

    private int selectedIndex;

    /// <summary>
    /// Ctor
    /// </summary>
    public ComboBoxSetUnitPrecision()
    {
      ItemsSource = new List<string>
      {
        "x100",
        "x10",
        "x1",
        "0.1",
        "0.01",
        "0.001",
        "0.0001",
        "0.00001"
      };
      Loaded += OnLoaded;
      SelectionChanged += OnSelectionFormatChanged;
    }

    private void OnSelectionFormatChanged(object sender, SelectionChangedEventArgs e)
    {
      var formatBox = sender as ComboBoxSetUnitPrecision;
      if (formatBox == null) return;
      int i = formatBox.SelectedIndex;
      if (i == -1)
      {
        return;
      }
      // Skips the write when the index matches the last one applied, including the selection made
      // in code by OnLoaded.
      if (i == selectedIndex) return;
      SetOwnUnit(GroupUnitName, valueList[i]);
      selectedIndex = i;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      string valueFormat = GetValueFormatString(GroupUnitName);
      // This is stored before SelectedIndex is set, so the SelectionChanged that follows meets the
      // equality check and writes nothing back. A format that is not in the list gives -1, which
      // leaves no item selected.
      selectedIndex = valueList.IndexOf(valueFormat);
      SelectedIndex = selectedIndex;
    }

    private void SetOwnUnit(string unitName, string valueFormat)
    {
      XElement unitElement = GetUnitSettings().Dictionary[unitName];
      unitElement.Attribute("ValueFormat")
                 .Value = valueFormat;
    }

    private string GetValueFormatString(string unitName)
    {
      XElement unitElement = GetUnitSettings().Dictionary[unitName];
      return unitElement.Attribute("ValueFormat")
                 .Value;
    }

    static ComboBoxSetUnitPrecision()
    {
      valueList = new List<string>
      {
        "F0",
        "0.#",
        "0.0#",
        "0.00#",
        "0.000#",
        "0.0000#",
        "0.00000#",
        "general"
      };
      GroupUnitNameProperty = DependencyProperty.Register("GroupUnitName", typeof(string), typeof(ComboBoxSetUnitPrecision),
                                                          new PropertyMetadata(string.Empty));
      // This metadata default is one instance, shared by every control that is never given its own
      // settings.
      AppUnitSettingsProperty = DependencyProperty.Register("AppUnitSettings", typeof(RobotUnitSettings), typeof(ComboBoxSetUnitPrecision),
                                                            new PropertyMetadata(new RobotUnitSettings()));
    }
  }
}
