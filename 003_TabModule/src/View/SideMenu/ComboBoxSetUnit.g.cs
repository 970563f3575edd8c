namespace TabModule.View.SideMenu
{
    #pragma warning disable 1591

    public class ComboBoxSetUnit : System.Windows.Controls.ComboBox
    {
        public static readonly System.Windows.DependencyProperty GroupUnitNameProperty;

        public static readonly System.Windows.DependencyProperty AppUnitSettingsProperty;

        static ComboBoxSetUnit()
        {
            GroupUnitNameProperty = System.Windows.DependencyProperty.Register
            (
                "GroupUnitName",
                typeof(string),
                typeof(ComboBoxSetUnit),
                new System.Windows.PropertyMetadata(string.Empty)
            );
            AppUnitSettingsProperty = System.Windows.DependencyProperty.Register
            (
                "AppUnitSettings",
                typeof(BIMCommonUtils.Converters.Units.RobotUnitSettings),
                typeof(ComboBoxSetUnit),
                new System.Windows.PropertyMetadata(null)
            );
        }

        public ComboBoxSetUnit()
        {
            Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
            SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(OnSelected);
        }

        public string GroupUnitName
        {
            get
            {
                return (string)GetValue(GroupUnitNameProperty);
            }
            set
            {
                if (!CurrentUnitSettings.Dictionary.ContainsKey(value))
                {
                    throw new System.Exception("Unknown unit group name");
                }
                SetValue(GroupUnitNameProperty, value);
            }
        }

        public BIMCommonUtils.Converters.Units.RobotUnitSettings AppUnitSettings
        {
            get
            {
                return (BIMCommonUtils.Converters.Units.RobotUnitSettings)GetValue(AppUnitSettingsProperty);
            }
            set
            {
                SetValue(AppUnitSettingsProperty, value);
            }
        }

        private BIMCommonUtils.Converters.Units.RobotUnitSettings CurrentUnitSettings
        {
            get
            {
                if (AppUnitSettings == null)
                {
                    return BIMCommonUtils.Converters.Units.RobotUnitSettings.Instance;
                }
                return AppUnitSettings;
            }
        }

        private void OnSelected(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBoxSetUnit comboBoxSetUnit = sender as ComboBoxSetUnit;
            if (comboBoxSetUnit == null)
            {
                return;
            }
            System.Xml.Linq.XElement xElement = comboBoxSetUnit.SelectedItem as System.Xml.Linq.XElement;
            if (xElement == null)
            {
                return;
            }
            CurrentUnitSettings.SetXElement(GroupUnitName, xElement);
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (GroupUnitName == string.Empty)
            {
                throw new System.Exception("Group unit name empty");
            }
            BIMCommonUtils.Converters.Units.UnitsHelper unitsHelper = new BIMCommonUtils.Converters.Units.UnitsHelper();
            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> source = unitsHelper.GetUnits(GroupUnitName);
            if (source != null)
            {
                DataContext = source;
            }
        }
    }
}
#pragma warning restore 1591
