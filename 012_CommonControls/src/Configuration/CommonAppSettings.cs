using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace CommonControls.Configuration
{
    public abstract class CommonAppSettings : ICommonAppSettings
    {
        [SkipThis]
        public ICommonAppSettings ThisReference { get => thisReference;
            set => thisReference = value; }
        private ICommonAppSettings thisReference;
        /// <summary>
        /// Marked SkipThis because both accessors throw; without it, Save would fail on GetValue
        /// and Load would attempt to set the value.
        /// </summary>
        [SkipThis] public string WorkingFolderName { get => throw new Exception("Not Applicable"); set => throw new Exception("Not Applicable"); }
        [SkipThis] public string VersionInfo { get => throw new Exception("Not Applicable"); set => throw new Exception("Not Applicable"); }

        /// <summary>
        /// Creates the settings object and loads its settings from the configuration file.
        /// </summary>
        protected CommonAppSettings()
        {
            // This runs before the derived constructor body, so values assigned there overwrite
            // loaded ones, and GetConfPath must not rely on state set in that body.
            this.Load();
        }

        /// <summary>
        /// Parsing string version. When the input holds more than one '.', all components after the first are joined behind the first '.'. Returns parsed string.
        /// </summary>
        /// <param name="version">Version to parse</param>
        /// <returns>Parsed version string. Example: "1.0"</returns>
        public static string ParsedVersionString(string version)
        {
            // Null, empty and whitespace inputs are returned as given.
            if (string.IsNullOrWhiteSpace(version)) return version;

            string[] verSplit;
            string retVersion;
            int x;

            if (version.Count(c => c == '.') <= 1)
            {
                return version;
            }

            verSplit = version.Split(new char[] {'.'});

            retVersion = verSplit[0].ToString() + ".";

            for (x = 1; x < verSplit.Length; x++)
            {
                retVersion = retVersion + verSplit[x].ToString();
            }

            return retVersion;
        }

        /// <summary>
        /// Construct config file full path. The file path and name will be passed as second argument to a configuration file mapping object. Must Override.
        /// </summary>
        /// <returns>Configuration settings file path+name</returns>
        public virtual string GetConfPath()
        {
            // Load and Save catch this exception and show it in a message box, so a subclass
            // without an override still constructs but loads nothing.
            throw new ConfigurationNotImplementedException("Read method \"GetConfPath\" documentation for information.");
        }

        /// <summary>
        /// Load setting(s) from configuration file.
        /// </summary>
        /// <param name="propertyNameLambda">Property name for which to load setting from Config file.</param>
        public virtual void LoadMemberOnly(Expression<Func<object>> propertyNameLambda)
        {
            MemberExpression memberExpr;

            // For a value-type property, the lambda body is a boxing conversion wrapping the
            // member access, so the operand is unwrapped first; any other body shape loads
            // nothing.
            if (propertyNameLambda.Body is UnaryExpression)
            {
                UnaryExpression unaryExpr = propertyNameLambda.Body as UnaryExpression;
                memberExpr = unaryExpr.Operand as MemberExpression;
            }
            else
            {
                memberExpr = propertyNameLambda.Body as MemberExpression;
            }

            if (memberExpr != null)
            {
                this.LoadInternal(memberExpr.Member.Name);
            }
        }

        /// <summary>
        /// Load setting(s) from configuration file.
        /// </summary>
        public virtual void Load()
        {
            this.LoadInternal(null);
        }

        /// <summary>
        /// Internal setting load from configuration file.
        /// </summary>
        /// <param name="propName">Property name for which to load setting from Config file.</param>
        private void LoadInternal(string propName)
        {
            try
            {
                string configPath;
                ExeConfigurationFileMap configFileMap;
                System.Configuration.Configuration config;
                PropertyInfo[] allMembers;
                string appSetting;
                object newValue;

                configPath = this.GetConfPath();

                configFileMap = new ExeConfigurationFileMap();
                configFileMap.ExeConfigFilename = configPath;

                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                // Each public property name is used as its appSettings key. A null propName means
                // all properties are processed.
                allMembers = GetType().GetProperties();

                foreach (PropertyInfo member in allMembers)
                {
                    if (propName == null || propName == member.Name)
                    {
                        // Array properties are never loaded or saved.
                        if (!HasSkipThisAttribute(member) &&
                            !member.PropertyType.IsArray)
                        {
                            if (config != null && config.AppSettings != null &&
                                config.AppSettings.Settings != null &&
                                config.AppSettings.Settings[member.Name] != null)
                            {
                                appSetting = config.AppSettings.Settings[member.Name].Value;

                                // A key with a null value is skipped, leaving the property as it
                                // is.
                                if (appSetting == null) continue;

                                try
                                {
                                    object parseEnum;

                                    if (member.PropertyType.IsEnum)
                                    {
                                        // Enum names are matched case-sensitively, so stored text
                                        // must match what ToString wrote on save.
                                        parseEnum = Enum.Parse(member.PropertyType, appSetting);
                                        member.SetValue(this, parseEnum, null);
                                    }
                                    else
                                    {
                                        member.SetValue(this, Convert.ChangeType(appSetting, member.PropertyType), null);
                                    }
                                    continue;
                                }
                                catch (Exception)
                                {
                                    // Values that fail to parse are ignored and the property keeps
                                    // its current value.
                                    continue;
                                }
                            }
                            else
                            {
                                // When the key is absent, the DefaultValue attribute is applied,
                                // so reloading resets such properties even if they were changed in
                                // memory; DateTime defaults are never applied.
                                object[] attributes = member.GetCustomAttributes(true);
                                foreach (Attribute attribute in attributes)
                                {
                                    if (attribute is DefaultValueAttribute)
                                    {
                                        newValue = null;
                                        newValue = (attribute as DefaultValueAttribute).Value;
                                        // Errors from setting the default, such as a type
                                        // mismatch, are ignored.
                                        try
                                        {
                                            if (member.PropertyType.Name != typeof(DateTime).Name) //Ignore default DateTime if defined.
                                            {
                                                member.SetValue(this, newValue, null);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (ConfigurationNotImplementedException exn)
            {
                MessageBox.Show(exn.Message, "Important",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Load setting(s) from configuration file.
        /// </summary>
        public virtual void ReLoad()
        {
            this.Load();
        }

        /// <summary>
        /// Save setting(s) to configuration file.
        /// </summary>
        /// <param name="propertyNameLambda">Property name for which to save settings in Config file.</param>
        public virtual void SaveMemberOnly(Expression<Func<object>> propertyNameLambda)
        {
            MemberExpression memberExpr;

            // The boxing conversion for value-type properties is unwrapped here, as in
            // LoadMemberOnly; any other body shape saves nothing.
            if (propertyNameLambda.Body is UnaryExpression)
            {
                UnaryExpression unaryExpr = propertyNameLambda.Body as UnaryExpression;
                memberExpr = unaryExpr.Operand as MemberExpression;
            }
            else
            {
                memberExpr = propertyNameLambda.Body as MemberExpression;
            }

            if (memberExpr != null)
            {
                this.SaveMemberOnlyInternal(memberExpr.Member.Name);
            }
        }

        /// <summary>
        /// Save setting(s) to configuration file.
        /// </summary>
        public virtual void Save()
        {
            this.SaveMemberOnlyInternal(null);
        }

        /// <summary>
        /// Internal setting save to configuration file.
        /// </summary>
        /// <param name="propName">Property name for which to save setting in Config file.</param>
        private void SaveMemberOnlyInternal(string propName)
        {
            try
            {
                string configPath = this.GetConfPath();
                string dirName;

                System.Configuration.Configuration config;

                PropertyInfo[] allMembers;
                object tmpObj;

                dirName = Path.GetDirectoryName(configPath);

                if (!Directory.Exists(dirName))
                {
                    Directory.CreateDirectory(dirName);
                }

                // If the folder still cannot be found, nothing is saved and no error is raised.
                if (!Directory.Exists(dirName)) return;

                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
                configFileMap.ExeConfigFilename = configPath;

                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                allMembers = GetType().GetProperties();

                foreach (PropertyInfo member in allMembers)
                {
                    // Arrays are skipped before any key is touched, so their entries in the file
                    // stay unchanged.
                    if (member.PropertyType.IsArray) continue;

                    if (propName == null || propName == member.Name)
                    {
                        if (!HasSkipThisAttribute(member) && !HasDoNotSaveAttribute(member))
                        {
                            // The old key is removed before adding because Add on an existing
                            // appSettings key joins both values with a comma rather than replacing
                            // the value.
                            if (config.AppSettings.Settings[member.Name] != null)
                            {
                                config.AppSettings.Settings.Remove(member.Name);
                            }
                            tmpObj = member.GetValue(this, null);
                            // A null value leaves the key removed, so the next load falls back to
                            // the DefaultValue attribute.
                            if (tmpObj == null) continue;
                            // Text is written with ToString so that it can be read back by
                            // Convert.ChangeType or Enum.Parse on load.
                            config.AppSettings.Settings.Add(member.Name, tmpObj.ToString());
                        }
                    }
                }

                // Modified mode writes only changed entries. The file is saved even when propName
                // matches no property.
                config.Save(ConfigurationSaveMode.Modified);
                // This drops the cached appSettings section so that later ConfigurationManager
                // reads come from disk.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (ConfigurationNotImplementedException exn)
            {
                MessageBox.Show(exn.Message, "Important",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks whether the property is marked to be skipped.
        /// </summary>
        /// <param name="member">Property to check.</param>
        /// <returns>True if the property carries a SkipThis attribute.</returns>
        private bool HasSkipThisAttribute(PropertyInfo member)
        {
            object[] attributes = member.GetCustomAttributes(true);
            foreach (Attribute attribute in attributes)
            {
                if (attribute is SkipThisAttribute) return true;
            }
            return false;
        }

        /// <summary>
        /// Checks whether the property is marked not to be saved.
        /// </summary>
        /// <param name="member">Property to check.</param>
        /// <returns>True if the property carries a DoNotSave attribute.</returns>
        private bool HasDoNotSaveAttribute(PropertyInfo member)
        {
            object[] attributes = member.GetCustomAttributes(true);
            foreach (Attribute attribute in attributes)
            {
                if (attribute is DoNotSaveAttribute) return true;
            }
            return false;
        }
    }
}
