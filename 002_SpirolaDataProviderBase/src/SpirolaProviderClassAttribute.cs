/*
 * Assembly-level attribute, allowed once per assembly, that records a provider class name,
 * trimmed, with null stored as an empty string.
 */
using System;

namespace SpirolaDataProviderBase
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false)]
    public class SpirolaProviderClassAttribute : System.Attribute
    {
        public SpirolaProviderClassAttribute(string providerClassName)
        {
            _providerClassName = ((providerClassName == null) ? (String.Empty) : (providerClassName.Trim()));
        }

        public string ProviderClassName
        {
            get { return (_providerClassName); }
        }

        protected string _providerClassName;
    }
}
