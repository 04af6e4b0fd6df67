using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Norrano.Diagnostics;

namespace Norrano
{
    /// <summary>
    /// Reads string values of one key under HKEY_CURRENT_USER and checks them again about once a
    /// second on a timer thread, calling back with the name and new value of each one that changed.
    /// </summary>
    internal sealed class RegistryValueWatcher : IDisposable
    {
        private readonly string m_keyPath;

        private readonly Action<string, string> m_valueChanged;

        private readonly Dictionary<string, string> m_lastValues = new Dictionary<string, string>();

        private readonly Timer m_timer;

        public RegistryValueWatcher(string keyPath, Action<string, string> valueChanged, params string[] valueNames)
        {
            this.m_keyPath = keyPath;

            this.m_valueChanged = valueChanged;

            foreach (string valueName in valueNames)
            {
                this.m_lastValues[valueName] = this.Read(valueName);
            }

            this.m_timer = new Timer(this.Poll, null, 1000, 1000);
        }

        /// <summary>
        /// Null when the key or the value is missing, or the value is not a string.
        /// </summary>
        public string Read(string valueName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(this.m_keyPath))
            {
                return (key == null) ? null : key.GetValue(valueName) as string;
            }
        }

        public void Dispose()
        {
            this.m_timer.Dispose();
        }

        /// <summary>
        /// A tick that finds the previous one still running is skipped, so callbacks never overlap.
        /// </summary>
        private void Poll(object state)
        {
            if (!Monitor.TryEnter(this.m_lastValues))
            {
                return;
            }

            try
            {
                foreach (string valueName in this.m_lastValues.Keys.ToList())
                {
                    string value = this.Read(valueName);

                    if (value != this.m_lastValues[valueName])
                    {
                        this.m_lastValues[valueName] = value;

                        this.m_valueChanged(valueName, value);
                    }
                }
            }

            catch (Exception ex)
            {
                DebugConsole.WriteLine(ex, EventLogEntryType.Warning);
            }

            finally
            {
                Monitor.Exit(this.m_lastValues);
            }
        }
    }
}
