// Stand-in for Westwind.Tools.wwAppConfiguration: a subclass's public fields kept as appSettings of the exe's .config file.
using System;
using System.Configuration;
using System.Globalization;
using System.Reflection;

namespace Westwind.Tools
{
    public class wwAppConfiguration
    {
        /// <summary>
        /// Runs after the subclass's field initialisers, so stored values replace the defaults.
        /// </summary>
        public wwAppConfiguration()
        {
            ReadKeysFromConfig();
        }

        /// <summary>
        /// Sets each public field that has a key of its name in appSettings; a missing or
        /// unreadable file leaves the fields as they are.
        /// </summary>
        public void ReadKeysFromConfig()
        {
            try
            {
                KeyValueConfigurationCollection keys = Open().AppSettings.Settings;
                foreach (FieldInfo f in Fields())
                    if (keys[f.Name] != null)
                        f.SetValue(this, Convert.ChangeType(keys[f.Name].Value, f.FieldType, CultureInfo.InvariantCulture));
            }
            catch { }
        }

        /// <summary>
        /// Stores every public field in appSettings; a file that cannot be written is left alone.
        /// </summary>
        public void WriteKeysToConfig()
        {
            try
            {
                Configuration config = Open();
                KeyValueConfigurationCollection keys = config.AppSettings.Settings;
                foreach (FieldInfo f in Fields())
                {
                    string value = Convert.ToString(f.GetValue(this), CultureInfo.InvariantCulture);
                    if (keys[f.Name] == null) keys.Add(f.Name, value);
                    else keys[f.Name].Value = value;
                }
                config.Save(ConfigurationSaveMode.Modified);
            }
            catch { }
        }

        private static Configuration Open()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        private FieldInfo[] Fields()
        {
            return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        }
    }
}
