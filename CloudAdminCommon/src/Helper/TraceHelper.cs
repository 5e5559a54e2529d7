using System;
using System.IO;
using CloudAdminCommon.Access;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Trace of the program's steps into ConfigDataAccessor.TraceFile (command line
    /// -TraceFile); without a trace file nothing is written.
    /// </summary>
    public class TraceHelper
    {
        private static readonly object m_Lock = new object();

        /// <summary>
        /// Empties the trace file at the start of a run.
        /// </summary>
        public static void ClearTraceFile()
        {
            if (string.IsNullOrEmpty(ConfigDataAccessor.TraceFile))
                return;
            lock (m_Lock)
                File.WriteAllText(ConfigDataAccessor.TraceFile, string.Empty);
        }

        /// <summary>
        /// Appends a time-stamped line to the trace file. Tracing never stops the program, so a
        /// file that cannot be written is left alone.
        /// </summary>
        public static void LogTraceEntry(string text)
        {
            if (string.IsNullOrEmpty(ConfigDataAccessor.TraceFile))
                return;
            try
            {
                lock (m_Lock)
                    File.AppendAllText(ConfigDataAccessor.TraceFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, text, Environment.NewLine));
            }
            catch (IOException)
            {
            }
        }
    }
}
