/*
 * Writes one entry to the Windows event log under the given log and source, choosing the entry
 * type from an integer level.
 */
using System.Diagnostics;



namespace OBVEVEX.CustomLibrary
{
    public class JalreLix
    {
        /// <summary>
        /// Passes level 0, so the entry is written as Information.
        /// </summary>
        public static void writeEventLog(string log, string source, string entry)
        {
            writeEventLog(log, source, entry, 0);
        }

        public static void writeEventLog(string log, string source, string entry, int level)
        {
            EventLog l = new EventLog();
            try
            {
                l.Log = log;
                l.Source = source;
                // Levels 0, 1 and 2 map to Information, Warning and Error; any other level writes
                // nothing.
                switch (level)
                {
                    case 0:
                        l.WriteEntry(entry, EventLogEntryType.Information);
                        break;
                    case 1:
                        l.WriteEntry(entry, EventLogEntryType.Warning);
                        break;
                    case 2:
                        l.WriteEntry(entry, EventLogEntryType.Error);
                        break;
                }
            }
            finally
            {
                if (l != null)
                {
                    // Runs in finally, so the EventLog is closed even when writing throws.
                    l.Close();
                }
            }
        }
    }
}
