using System;
using Microsoft.Win32;

namespace geoloc
{
    /// <summary>
    /// Handles setting properties in the registry.
    /// </summary>
    public static class RegistryUtils
    {
        /// <summary>
        /// All keys live under the current user's hive, so no elevation is needed.
        /// </summary>
        private static readonly RegistryKey BaseRegistryKey = Registry.CurrentUser;

        /// <summary>
        /// Read a registry key.  If key is not found then it returns the
        /// default value specified by the calling method.
        /// </summary>
        /// <param name="keyName">The name of the key to read</param>
        /// <param name="valueName">The name of the value to read.</param>
        /// <param name="defaultValue">The default value to return if the value is not found in registry.</param> 
        public static string ReadFromRegistry(string keyName, string valueName, string defaultValue)
        {
            RegistryKey skey = BaseRegistryKey.OpenSubKey(keyName);

            if (skey == null)
            {
                return defaultValue;
            }

            try
            {
                // The value name is upper-cased on read but written as given, so writers should
                // use upper-case names to match.
                if (!String.IsNullOrEmpty((string)skey.GetValue(valueName.ToUpper())))
                {
                    return (String)skey.GetValue(valueName.ToUpper());
                }
                else
                {
                    return defaultValue;
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
            finally
            {
                skey.Close();
            }
        }

        /// <summary>
        /// Write to a registry key.
        /// If the key is not found, it creates a new one with specified value.
        /// </summary>
        /// <param name="keyName">Name of the key</param>
        /// <param name="valueName">Name of value under the key</param>
        /// <param name="actualValue">actual value to write to the key</param>
        public static void WriteToRegistry(string keyName, string valueName, string actualValue)
        {
            // Creates the key and any missing parents, or opens it if it exists.
            RegistryKey skey = BaseRegistryKey.CreateSubKey(keyName);

            // Return if the key could not be created.
            if (skey == null) return;

            try
            {
                skey.SetValue(valueName, actualValue);
                // Close is skipped when SetValue throws, and every failure is silently ignored.
                skey.Close();
            }
            catch (Exception)
            {
            }
        }

    }
}
