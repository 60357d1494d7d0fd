/*
 * Fixed list of .NET types allowed for data columns, with an exact-type membership test and a
 * comma-separated list of their full names, for example "System.Double, System.Single, …".
 */
using System;
using System.Text;

namespace SpirolaDataProviderBase
{
    public sealed class SupportedSpirolaDBColTypes
    {
        #region Static methods

        /// <summary>
        /// Compares Type objects for equality, so only exact matches count: typeof(int?), an enum
        /// type and null all return false.
        /// </summary>
        public static bool ColumnTypeIsSupported(Type columnType)
        {
            foreach (Type t in _supportedDBColTypes)
            {
                if (t == columnType)
                    return (true);
            }

            return (false);
        }

        public static string GenerateListOfSupportedColumnTypes()
        {
            StringBuilder strBld = new StringBuilder(2000);
            for (int i = 0; i < _supportedDBColTypes.Length; i++)
            {
                if (i > 0)
                    strBld.Append(", ");
                strBld.Append(_supportedDBColTypes[i].FullName);
            }

            return (strBld.ToString());
        }

        #endregion

        #region Public properties

        public static Type[] SupportedDBColTypes
        {
            get { return (_supportedDBColTypes); }
        }

        #endregion

        #region Static fields

        private static Type[] _supportedDBColTypes = new Type[] { 
            typeof(double), typeof(float), typeof(decimal), typeof(long), typeof(ulong), 
            typeof(int), typeof(uint), typeof(Int32), typeof(UInt32), typeof(short), typeof(ushort), 
            typeof(byte), typeof(sbyte), typeof(Guid), typeof(DateTime), typeof(bool), typeof(string), };

        #endregion
    }
}
