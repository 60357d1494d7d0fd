using System;
using System.Windows.Forms;
using SPIROLA_Lib;

namespace CYLADOR
{
    static class Program
    {
        //*************************************************************
        private static SpirolaManager _spirolaManager;
        public static SpirolaManager SpirolaManager
        {
            get { return _spirolaManager; }
        }
        //*************************************************************

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            Application.EnableVisualStyles();
            // An exception that a window's event handler lets through is shown in the
            // ThreadExceptionDialog and the program goes on, as .NET does by default; Mono, whose
            // Environment.UserInteractive is false, would print it and end the program.
            Application.ThreadException += delegate (object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                {
                    Application.Exit();
                }
            };

            SpirolaManager.SpirolaStartMode spirolaStartMode = SpirolaManager.SpirolaStartMode.SingleSpirolaInstance;

            try
            {
                // Important for the clients.
                SPIROLA_Lib.SpirolaCanExecuteValidator.CheckIfApplicationCanRun();


                // Processing the arguments.
                if (Args != null)
                {
                    String participantId = null;
                    foreach (string arg in Args)
                    {
                        // "ParticipantId=42" gives two parts. "ParticipantId=" gives one part and
                        // "a=b=c" gives three, so both are ignored.
                        string[] argPair = arg.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (argPair.Length == 2)
                        {
                            string argName = argPair[0];
                            string argValue = argPair[1];
                            // The name is matched case-insensitively, and a later matching
                            // argument overrides an earlier one.
                            if (string.Compare(argName, "ParticipantId", true) == 0)
                            {
                                participantId = argValue == null ? string.Empty : argValue.Trim();
                            }
                        }
                    }

                    // A value that is only whitespace trims to empty and leaves the start
                    // parameter unset.
                    if (!string.IsNullOrEmpty(participantId))
                    {
                        SPIROLA_Lib.Settings.Settings.StartParameters.ParticipantId = participantId;
                    }
                }

                _spirolaManager = new SpirolaManager(spirolaStartMode);
                _spirolaManager.StartSpirola();
            }
            catch (SPIROLA_Lib.SpirolaCanExecuteValidator.SpirolaExecutionValidatorException)
            {
                // Empty because we do nothing here but closing the application.
            }
            finally
            {
                // Runs even when StartSpirola throws. If the validator rejects the run before
                // construction, the manager is still null and nothing is disposed.
                if (_spirolaManager != null)
                {
                    _spirolaManager.Dispose();
                }
            }
        }
    }
}
