/*
 * Returns a fixed date, January 1, 1800, parsed anew on each call.
 */
using System;
using System.Windows.Forms;

namespace CYLADOR.Library
{
    public static class Helpers
    {
        public static DateTime NullDate()
        {
            return DateTime.Parse("1/1/1800");
        }
    }
}
