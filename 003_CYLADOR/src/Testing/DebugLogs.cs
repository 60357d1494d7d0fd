/*
 * Appends debug lines to Logs.txt, resolved against the current directory, opening the file on
 * first write and truncating it each time it is opened. AddLine flushes after every line so each
 * one reaches the file at once. StopLogs closes the writer until the next AddLine reopens it.
 */
using System;
using System.IO;

namespace CYLADOR.Testing
{
    public class DebugLogs
    {

        #region Data Members
        #region Base Properties
        protected static StreamWriter _logsStreamWriter = null;
        #endregion Base Properties
        #endregion Data Members

        static DebugLogs()
        {
        }

        protected static void StartLogs()
        {
            if (_logsStreamWriter != null)
            {
                _logsStreamWriter.Close();
            }
            try
            {
                _logsStreamWriter = new StreamWriter("Logs.txt", false);
            }
            catch (System.Exception)
            {
            }
        }

        public static void AddLine(string line)
        {
            if (_logsStreamWriter == null)
            {
                StartLogs();
            }
            try
            {
                _logsStreamWriter.WriteLine(line);
                _logsStreamWriter.Flush();
            }
            catch (System.Exception)
            {
                // Reached on a write error, or when opening failed and left the writer null; the
                // file is reopened and truncated for the next line, and this line is lost.
                StartLogs();
            }
        }

        public static void StopLogs()
        {
            if (_logsStreamWriter != null)
            {
                _logsStreamWriter.Close();
            }
            _logsStreamWriter = null;
        }

    }
}
