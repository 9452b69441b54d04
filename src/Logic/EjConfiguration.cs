using System;
using System.Configuration;
using EjViewer.Printing;
using EjViewer;
using EjViewer.LogTools;

namespace EjViewer.Logic
{
    /// <summary>
    /// Setting keys and access to the executable's config file; if it cannot be opened, reads
    /// return empty strings and saves do nothing.
    /// </summary>
    public static class EjConfiguration
    {
        public const String PORT_NAME_KEY = "portName";
        public const String BAUD_RATE_KEY = "baudRate";
        public const String PARITY_KEY = "parity";
        public const String PARITY_VISIBLE_KEY = "parityVisible";
        public const String TIMEOUT_KEY = "timeout";
        public const String INDEX_DAT_VERIFY_ENABLED_KEY = "indexDatVerifyEnabled";
        public const String PRINT_VERIFY_ENABLED_KEY = "printVerifyEnabled";
        public const String LOG_ENABLED_KEY = "logEnabled";
        public const String LOG_LEVEL_KEY = "logLevel";
        public const String FUEL_PRINTER_KEY = "fuelPrinter";
        public const String LAST_PATH = "lastPath";

        public const String STX_RS = "stxRS";

        private static System.Configuration.Configuration configuration;

        /// <summary>
        /// A failure is only logged, leaving configuration null.
        /// </summary>
        static EjConfiguration()
        {
            try
            {
                configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);   
            }
            catch (Exception e)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, e.Message, LogTarget.Default));
            }
        }

        /// <summary>
        /// Reads a value from app configuration.
        /// </summary>
        /// <param name="key">Key of the item to read.</param>
        /// <returns>Value of the app setting or empty string if it is
        /// missing in config file or the configuration could not be read.</returns>
        public static String ReadAppSetting(String key)
        {
            try
            {
                if (configuration != null && configuration.AppSettings.Settings[key] != null)
                {
                    return configuration.AppSettings.Settings[key].Value;
                }
                else
                {
                    return String.Empty;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, e.Message, LogTarget.Default));
            }
            return String.Empty;
        }

        /// <summary>
        /// Saving a value to application config and refreshes the configuration section.
        /// </summary>
        /// <param name="key">Key of item that will save the value.</param>
        /// <param name="value">Value to save.</param>
        public static void SaveAppSetting(String key, String value)
        {
            try
            {
                if (configuration != null)
                {
                    if (configuration.AppSettings.Settings[key] != null)
                    {
                        configuration.AppSettings.Settings[key].Value = value;
                    }
                    else
                    {
                        configuration.AppSettings.Settings.Add(key, value);
                    }

                    // Saves only changed settings, then refreshes the section so
                    // ConfigurationManager reads the new value.
                    configuration.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection(configuration.AppSettings.SectionInformation.Name);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLogMessage(new LogMessage(LogArea.File, LogType.Error, e.Message, LogTarget.Default));
            }
        }
    }
}
