namespace TabModule.SideMenu.UnitResources
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        public Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TabModule.SideMenu.UnitResources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string Angle
        {
            get
            {
                return ResourceManager.GetString("Angle", resourceCulture);
            }
        }

        public static string Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string DefaultUnits
        {
            get
            {
                return ResourceManager.GetString("DefaultUnits", resourceCulture);
            }
        }

        public static string Displacement
        {
            get
            {
                return ResourceManager.GetString("Displacement", resourceCulture);
            }
        }

        public static string Force
        {
            get
            {
                return ResourceManager.GetString("Force", resourceCulture);
            }
        }

        public static string NumberFormat
        {
            get
            {
                return ResourceManager.GetString("NumberFormat", resourceCulture);
            }
        }

        public static string SectionDimension
        {
            get
            {
                return ResourceManager.GetString("SectionDimension", resourceCulture);
            }
        }

        public static string Stress
        {
            get
            {
                return ResourceManager.GetString("Stress", resourceCulture);
            }
        }

        public static string StructureDimension
        {
            get
            {
                return ResourceManager.GetString("StructureDimension", resourceCulture);
            }
        }

        public static string Weight
        {
            get
            {
                return ResourceManager.GetString("Weight", resourceCulture);
            }
        }
    }
}
