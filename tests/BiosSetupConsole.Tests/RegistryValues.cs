/*
 * Test helper that changes values under one HKEY_CURRENT_USER key and later puts them back. The
 * constructor records whether the key existed. Set saves a value's prior content before writing or
 * deleting it. Dispose then deletes the whole key tree if the key was absent at construction, or
 * writes back each saved value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace BiosSetupConsole.Tests
{
    /// <summary>
    /// Sets string values of one HKEY_CURRENT_USER key and, on Dispose, puts the key back as it
    /// was found.
    /// </summary>
    internal sealed class RegistryValues : IDisposable
    {
        private readonly string m_keyPath;

        private readonly bool m_keyExisted;

        private readonly Dictionary<string, object> m_foundValues = new Dictionary<string, object>();

        public RegistryValues(string keyPath)
        {
            m_keyPath = keyPath;

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                m_keyExisted = key != null;
            }
        }

        /// <summary>
        /// A null value deletes it.
        /// </summary>
        public void Set(string valueName, string value)
        {
            // CreateSubKey opens the key writable, creating it when missing.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_keyPath))
            {
                // Only the first Set per name saves the prior value, so later calls keep the value
                // to restore.
                if (!m_foundValues.ContainsKey(valueName))
                {
                    // GetValue returns null for an absent value, which Dispose treats as delete.
                    m_foundValues[valueName] = key.GetValue(valueName);
                }

                if (value == null)
                {
                    key.DeleteValue(valueName, false);
                }
                else
                {
                    key.SetValue(valueName, value);
                }
            }
        }

        public void Dispose()
        {
            if (!m_keyExisted)
            {
                // Nothing under the key existed before, so its subkeys go too.
                Registry.CurrentUser.DeleteSubKeyTree(m_keyPath, false);
                return;
            }

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_keyPath))
            {
                foreach (KeyValuePair<string, object> found in m_foundValues)
                {
                    if (found.Value == null)
                    {
                        key.DeleteValue(found.Key, false);
                    }
                    else
                    {
                        key.SetValue(found.Key, found.Value);
                    }
                }
            }
        }
    }
}
