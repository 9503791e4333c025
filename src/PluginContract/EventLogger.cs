/*
 * Writes messages to the local machine's Application event log under one fixed source name, and
 * silently drops any write that throws.
 */
using System;
using System.Diagnostics;

namespace PluginContract
{
    public static class EventLogger
    {
        public static EventLog log = new EventLog("Application", ".", "VetImpress Service");

        public static void LogEvent(String Message, EventLogEntryType LogType)
        {
            try
            {
                // Every entry gets event ID 1310, whatever its type.
                log.WriteEntry(Message, LogType, 1310);
            }
            catch (Exception)
            {
            }
        }
    }
}
