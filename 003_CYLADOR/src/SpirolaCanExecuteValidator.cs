using System;

namespace SPIROLA_Lib
{
    /// <summary>
    /// Asked by Program.Main, before anything else starts, whether the application can run. A
    /// refusal is given by throwing <see cref="SpirolaExecutionValidatorException"/>, which Main
    /// catches to close the application without a message.
    /// </summary>
    public static class SpirolaCanExecuteValidator
    {
        /// <summary>
        /// No file of the program names a condition under which it must not run, so this check
        /// refuses nothing and the start goes on.
        /// </summary>
        public static void CheckIfApplicationCanRun()
        {
        }

        public class SpirolaExecutionValidatorException : Exception
        {
        }
    }
}
