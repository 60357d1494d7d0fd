/*
 * Attribute that carries a product name with no version attached; the constructor stores the
 * string unchanged and ProductWithoutVersion returns it.
 */
using System;

namespace Base_Lib
{
   public class AssemblyProductWithoutVersionAttribute : Attribute
   {
        protected string _productWithoutVersion;
        public AssemblyProductWithoutVersionAttribute(string productWithoutVersion)
        {
            _productWithoutVersion = productWithoutVersion;
        }
        public string ProductWithoutVersion { get { return _productWithoutVersion; } }
   }
}
