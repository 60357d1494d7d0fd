/*
 * Hashes text into a hex string: the input is UTF-8 encoded, hashed with the named algorithm
 * (SHA256 and upper case by default), and the BitConverter dashes are removed, so SHA256 yields 64
 * characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Base_Lib
{
    public static class SecurityHelper
    {
        static readonly string algorithm = "SHA256";
        public static string HashIt(string input)
        {
            return HashIt(input, algorithm, true);
        }
        public static string HashIt(string input, string algorithm, bool upperCase)
        {
            if (input == null) throw new ArgumentNullException("input");
            if (string.IsNullOrEmpty(algorithm)) throw new ArgumentNullException("algorithm");

            // CryptoConfig returns null for an unrecognised name, and ComputeHash then throws
            // NullReferenceException.
            var hasher = (HashAlgorithm)CryptoConfig.CreateFromName(algorithm);
            byte[] arr = Encoding.UTF8.GetBytes(input);

            byte[] result = hasher.ComputeHash(arr);
            
            //convert to hex string.
            return upperCase
                ? BitConverter.ToString(result).Replace("-", "").ToUpper()
                : BitConverter.ToString(result).Replace("-", "").ToLower();
        }
    }
}
