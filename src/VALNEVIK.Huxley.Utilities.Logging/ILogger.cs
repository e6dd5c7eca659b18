/*
 * Declares the logging contract the application writes through. Each of the five levels, Debug,
 * Information, Warning, Error and Fatal, has the same set of members: a plain message, a format, a
 * format with a provider, and exception overloads with and without a message. The Log members take
 * the level as an argument instead, so code that picks the level at run time uses them.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Utilities.Logging
{
    /// <summary>
    /// The application's logging surface. Messages are written as given; the format overloads
    /// format with string.Format before the entry is written.
    /// </summary>
    public interface ILogger
    {
        string SourceName { get; }

        void Debug(string message);
        void Debug(string format, params object[] parameters);
        /// <summary>
        /// The provider is what string.Format uses for culture-dependent arguments; under a German
        /// culture the number 1.5 formats as 1,5.
        /// </summary>
        void Debug(IFormatProvider formatProvider, string format, params object[] parameters);
        void DebugException(string message, Exception exception);
        void DebugException(Exception exception);

        void Information(string message);
        void Information(string format, params object[] parameters);
        void Information(IFormatProvider formatProvider, string format, params object[] parameters);
        void InformationException(string message, Exception exception);
        void InformationException(Exception exception);

        void Warning(string message);
        void Warning(string format, params object[] parameters);
        void Warning(IFormatProvider formatProvider, string format, params object[] parameters);
        void WarningException(string message, Exception exception);
        void WarningException(Exception exception);

        void Error(string message);
        void Error(string format, params object[] parameters);
        void Error(IFormatProvider formatProvider, string format, params object[] parameters);
        void ErrorException(string message, Exception exception);
        void ErrorException(Exception exception);
        /// <summary>
        /// Only Error and Fatal have this overload, which carries extra named values alongside the
        /// exception.
        /// </summary>
        void ErrorException(string message, Exception exception, IDictionary<string, string> properties);

        void Fatal(string message);
        void Fatal(string format, params object[] parameters);
        void Fatal(IFormatProvider formatProvider, string format, params object[] parameters);
        void FatalException(string message, Exception exception);
        void FatalException(Exception exception);
        void FatalException(string message, Exception exception, IDictionary<string, string> properties);

        /// <summary>
        /// Lets a caller skip building a costly message when the level is off.
        /// </summary>
        bool IsEnabled(LogLevel level);
        void Log(LogLevel level, string message);
        /// <summary>
        /// The message comes as a delegate rather than a built string.
        /// </summary>
        void Log(LogLevel level, Func<string> messageFunc);
        void Log(LogLevel level, string format, params object[] parameters);
        void Log(LogLevel level, IFormatProvider formatProvider, string format, params object[] parameters);
        void LogException(LogLevel level, string message, Exception exception);
    }
}
