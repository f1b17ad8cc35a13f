/*
 * Finds Windows event logs by name and reads their entries. GetLog turns an enum value into a name
 * for FindLog. GetLastEntry and GetLogMessage then read the log that was found.
 */
using System;
using System.Diagnostics;

namespace CommonLib.Logging
{
    public class CEventLogWrapper
    {
        public enum EVENTLOGTYPE
        {
            APPLICATION,
            SECURITY,
            SYSTEM
        };
        
        public EventLog FindLog(string sLog)
        {
            // Both sides are lower-cased, so the match ignores case; with no match the method
            // returns null.
            sLog = sLog.ToLower();
            System.Diagnostics.EventLog[] logs = System.Diagnostics.EventLog.GetEventLogs();
            for (int index = 0; index < logs.GetLength(0); index++)
            {
                if (logs[index].Log.ToLower() == sLog)
                {
                    return logs[index];
                }
            }
            return null;
        }

        public string GetLastEntry(EventLog eventLog)
        {
            // Expects at least one entry, because the newest one sits at index Count - 1.
            return eventLog.Entries[eventLog.Entries.Count - 1].Message;
        }

        public EventLog GetLog(EVENTLOGTYPE LOGTYPE)
        {
            // For example, SYSTEM becomes "SYSTEM", which FindLog still matches to the "System"
            // log.
            return FindLog(LOGTYPE.ToString());
        }

        public string GetLogMessage(EventLog eventLog)
        {
            string sMessage = "";
            // A null log gives null, while an empty log gives an empty string.
            if (eventLog == null)
                return null;

            foreach (EventLogEntry entry in eventLog.Entries)
            {
                sMessage += entry.Message + Environment.NewLine;
            }
            return sMessage;
        } 
    }
}
