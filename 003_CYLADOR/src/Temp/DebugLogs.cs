/*
 * Appends lines to "Logs.txt" in the working directory through one shared static writer. The
 * writer is opened on the first AddLine, truncates the file each time it is opened, and is flushed
 * after every line so nothing waits in its buffer.
 */
using System;

using System.IO;

namespace CYLADOR.Temp
{
    public class DebugLogs
    {
        static DebugLogs()
        {            
        }

        protected static StreamWriter _logsStreamWriter;

        protected static void StartLogs()
        {
            if (_logsStreamWriter != null)
                _logsStreamWriter.Close();

            try
            {
                _logsStreamWriter = new StreamWriter("Logs.txt", false);
            }
            catch (Exception )
            {                
            }
        }

        public static void AddLine(string line)
        {
            if (_logsStreamWriter == null)
                StartLogs();

            try
            {
                _logsStreamWriter.WriteLine(line);
                _logsStreamWriter.Flush();
            }
            catch (Exception)
            {
                // A failed write closes and reopens the file, which truncates it, and the failed
                // line is not written again.
                StartLogs();
            }

        }

        public static void StopLogs()
        {
            if (_logsStreamWriter != null)
                _logsStreamWriter.Close();
            _logsStreamWriter = null;
        }
    }
}
