/*
 * Code-behind for a WPF user control whose two combo-box handlers write unit choices into the
 * shared RobotUnitSettings singleton. Choosing a unit reads the group name from the parent
 * element's first attribute, and the unit name and factor from the chosen element. Choosing a
 * precision looks up the group's current unit in the singleton's dictionary and resends it with
 * the selected index as precision. Any exception in either handler is discarded.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using TabModule.View.SideMenu;

namespace TabModule.SideMenu
{
	public partial class UnitsControl : UserControl
	{
		partial void RegisterInstance(object o);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnitsControl()
		{
			RegisterInstance(this);
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				XElement selectedUnit = (sender as ComboBox).SelectedItem as XElement;
				string groupName = selectedUnit.Parent.FirstAttribute.Value;
				string unitName = selectedUnit.FirstAttribute.Value;
				double factor;
				// The factor is the third attribute, parsed with the invariant culture so a
				// decimal point works under any locale; if it does not parse, factor stays 0 and
				// is still passed on.
				double.TryParse(selectedUnit.FirstAttribute.NextAttribute.NextAttribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out factor);
				RobotUnitSettings.Instance.SetRobotUnit(groupName, unitName, factor);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxSetUnitPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				ComboBoxSetUnitPrecision comboBox = sender as ComboBoxSetUnitPrecision;
				string groupName = comboBox.GroupUnitName;
				XElement unit;
				RobotUnitSettings.Instance.Dictionary.TryGetValue(comboBox.GroupUnitName, out unit);
				string unitName = unit.FirstAttribute.Value;
				double factor;
				double.TryParse(unit.FirstAttribute.NextAttribute.NextAttribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out factor);
				int precision = 0;
				// With no selection (index -1), precision stays 0 and the box is reset to index 0,
				// which in WPF raises SelectionChanged again for that index.
				if (comboBox.SelectedIndex >= 0)
				{
					precision = comboBox.SelectedIndex;
				}
				else
				{
					comboBox.SelectedIndex = 0;
				}
				RobotUnitSettings.Instance.SetRobotUnit(groupName, unitName, factor, precision);
			}
			catch
			{
			}
		}
	}
}
