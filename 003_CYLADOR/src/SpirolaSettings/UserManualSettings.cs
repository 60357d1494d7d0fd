/*
 * Opens the PDF user manual stored next to the application executable with whatever program the
 * system associates with that file; every public overload funnels into the protected method.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CYLADOR.SpirolaSettings
{
    public class UserManualSettings
    {
        public enum NamedDestinations
        {
            None,
            Open_MS_Access_Database,
        }

        public static void OpenUserManual()
        {
            OpenUserManual(null, NamedDestinations.None);
        }
        public static void OpenUserManual(int pageNum)
        {
            OpenUserManual(pageNum, NamedDestinations.None);
        }
        public static void OpenUserManual(NamedDestinations namedDestination)
        {
            OpenUserManual(null, namedDestination);
        }
        protected static void OpenUserManual(int? pageNum, NamedDestinations namedDestination)
        {
            string tmpFilePath = Path.Combine(Application.StartupPath,"Spirola User Manual.pdf");
            // Process.Start on a document path launches its associated handler, so a missing file
            // or a missing association shows up as an exception from this call.
            Process.Start(tmpFilePath);
        }
    }
}
