using System;

namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// An error of the application, told to the user by its code and the code's parameters.
    /// </summary>
    public class HuxleyApplicationException : Exception
    {
        public HuxleyApplicationException(ExceptionCodes exceptionCode, params object[] exceptionCodeParameters)
            : this(exceptionCode, null, exceptionCodeParameters)
        {
        }

        public HuxleyApplicationException(ExceptionCodes exceptionCode, Exception innerException, params object[] exceptionCodeParameters)
            : base("The application could not complete the action: " + exceptionCode + ".", innerException)
        {
            ExceptionCode = exceptionCode;
            ExceptionCodeParameters = exceptionCodeParameters ?? new object[0];
        }

        public ExceptionCodes ExceptionCode { get; }

        /// <summary>The values that the code's message is formatted with.</summary>
        public object[] ExceptionCodeParameters { get; }
    }
}
