/*
 * Writes an informational entry to the Application event log under a fixed source, creating that
 * source on first use; any exception, such as lacking rights to create the source, is swallowed so
 * Log never throws.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace BelveNex.Utilities.v11
{
    public class DebugManager
    {
        private const String EVENTLOG = "Application";
        private const String EVENTLOG_SOURCE = "BelveNex Administrator";

        public static void Log(String Message)
        {
            try
            {
                if (!EventLog.SourceExists(EVENTLOG_SOURCE))
                    EventLog.CreateEventSource(EVENTLOG_SOURCE, EVENTLOG);

                EventLog.WriteEntry(EVENTLOG_SOURCE, Message, EventLogEntryType.Information);
            }
            catch (Exception)
            {
            }
        }
    }
}
