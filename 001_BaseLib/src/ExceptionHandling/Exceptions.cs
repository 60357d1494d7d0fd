/*
 * Exception types for the library: two marker classes, an application exception that carries a
 * message, and a wrapper that puts extra text before another exception's message while passing
 * through that exception's data and stack trace.
 */
using System;
using System.Collections.Generic;
using Base_Lib.Settings;
using System.Data.SqlClient;
using Base_Lib.UserControls;

namespace Base_Lib.ExceptionHandling
{
   public class IgnoredExceptionForTesting : Exception
   {
        private IgnoredExceptionForTesting()
        {
        }
   }
   public class NorvovikException_NoErrorMessage : ApplicationException
    {
        public NorvovikException_NoErrorMessage()
        {
        }
    }
   public class NorvovikException : ApplicationException
   {
        public NorvovikException(string message) : base(message)
        {
        }
    }
   public class ExceptionWithAdditionalInfo : Exception
   {
        private string _additionalInfoToAddToMessage;
        private Exception _srcException;
        /// <summary>
        /// e is not passed to the base constructor, so InnerException stays null. HelpLink and
        /// Source are copied once here, while Data and StackTrace are read from e on each access. A
        /// null e throws NullReferenceException here.
        /// </summary>
        public ExceptionWithAdditionalInfo(string additionalInfoToAddToMessage, Exception e)
        {
            _srcException = e;
            HelpLink = _srcException.HelpLink;
            Source = _srcException.Source;
            _additionalInfoToAddToMessage = additionalInfoToAddToMessage;
        }
        public override string Message
        {
            get
            {
                // The message comes from e; the extra info
                // goes first, followed by a blank line.
                return $"{_additionalInfoToAddToMessage}{Environment.NewLine}{Environment.NewLine}{_srcException.Message}";
            }
        }
        public override System.Collections.IDictionary Data
        {
            get
            {
                return _srcException.Data;
            }
        }
        public override string StackTrace
        {
            get
            {
                return _srcException.StackTrace;
            }
        }
        /// <summary>
        /// Only forwards to the base property, which holds the value copied from e in the
        /// constructor.
        /// </summary>
        public override string Source
        {
            get
            {
                return base.Source;
            }
            set
            {
                base.Source = value;
            }
        }
   }
}
