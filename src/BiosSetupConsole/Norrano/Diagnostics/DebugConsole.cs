using System;
using System.Diagnostics;

namespace Norrano.Diagnostics
{
    public static class DebugConsole
    {
        /// <summary>
        /// Writes the entry type and the exception to the console.
        /// </summary>
        public static void WriteLine(Exception ex, EventLogEntryType entryType)
        {
            Console.WriteLine("{0}: {1}", entryType, ex);
        }
    }
}
