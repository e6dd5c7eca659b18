/*
 * Adapts an NLog logger to the ILogger surface. Every overload comes down to Write, with a level,
 * a finished message, an optional exception and optional properties. Messages are formatted before
 * Write, so NLog receives finished text and no parameters. Write checks the level and returns
 * early when it is disabled. The format overloads still format their text before that check, while
 * the Func overload of Log builds its message only when the level is enabled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    /// <summary>
    /// Writes each entry to NLog as a literal message, with the exception and any properties on
    /// the event, so that targets such as the Sentry forwarding target see them.
    /// </summary>
    internal class Logger : ILogger
    {
        /// <summary>
        /// The NLog logger every entry goes through; its name serves as SourceName and as the
        /// logger name of each event.
        /// </summary>
        private readonly NLog.Logger _logger;

        public Logger(NLog.Logger logger)
        {
            _logger = logger;
        }

        public string SourceName => _logger.Name;

        public void Debug(string message) => Write(LogLevel.Debug, message, null, null);
        public void Debug(string format, params object[] parameters) => Write(LogLevel.Debug, Format(null, format, parameters), null, null);
        public void Debug(IFormatProvider formatProvider, string format, params object[] parameters) => Write(LogLevel.Debug, Format(formatProvider, format, parameters), null, null);
        public void DebugException(string message, Exception exception) => Write(LogLevel.Debug, message, exception, null);
        /// <summary>
        /// Without a separate message, the exception's own Message is the text, and a null
        /// exception gives a null message.
        /// </summary>
        public void DebugException(Exception exception) => Write(LogLevel.Debug, exception?.Message, exception, null);

        public void Information(string message) => Write(LogLevel.Info, message, null, null);
        public void Information(string format, params object[] parameters) => Write(LogLevel.Info, Format(null, format, parameters), null, null);
        public void Information(IFormatProvider formatProvider, string format, params object[] parameters) => Write(LogLevel.Info, Format(formatProvider, format, parameters), null, null);
        public void InformationException(string message, Exception exception) => Write(LogLevel.Info, message, exception, null);
        public void InformationException(Exception exception) => Write(LogLevel.Info, exception?.Message, exception, null);

        public void Warning(string message) => Write(LogLevel.Warn, message, null, null);
        public void Warning(string format, params object[] parameters) => Write(LogLevel.Warn, Format(null, format, parameters), null, null);
        public void Warning(IFormatProvider formatProvider, string format, params object[] parameters) => Write(LogLevel.Warn, Format(formatProvider, format, parameters), null, null);
        public void WarningException(string message, Exception exception) => Write(LogLevel.Warn, message, exception, null);
        public void WarningException(Exception exception) => Write(LogLevel.Warn, exception?.Message, exception, null);

        public void Error(string message) => Write(LogLevel.Error, message, null, null);
        public void Error(string format, params object[] parameters) => Write(LogLevel.Error, Format(null, format, parameters), null, null);
        public void Error(IFormatProvider formatProvider, string format, params object[] parameters) => Write(LogLevel.Error, Format(formatProvider, format, parameters), null, null);
        public void ErrorException(string message, Exception exception) => Write(LogLevel.Error, message, exception, null);
        public void ErrorException(Exception exception) => Write(LogLevel.Error, exception?.Message, exception, null);
        /// <summary>
        /// Only the Error and Fatal families accept properties, which Write copies onto the event.
        /// </summary>
        public void ErrorException(string message, Exception exception, IDictionary<string, string> properties) => Write(LogLevel.Error, message, exception, properties);

        public void Fatal(string message) => Write(LogLevel.Fatal, message, null, null);
        public void Fatal(string format, params object[] parameters) => Write(LogLevel.Fatal, Format(null, format, parameters), null, null);
        public void Fatal(IFormatProvider formatProvider, string format, params object[] parameters) => Write(LogLevel.Fatal, Format(formatProvider, format, parameters), null, null);
        public void FatalException(string message, Exception exception) => Write(LogLevel.Fatal, message, exception, null);
        public void FatalException(Exception exception) => Write(LogLevel.Fatal, exception?.Message, exception, null);
        public void FatalException(string message, Exception exception, IDictionary<string, string> properties) => Write(LogLevel.Fatal, message, exception, properties);

        public bool IsEnabled(LogLevel level) => _logger.IsEnabled(ToNLog(level));
        public void Log(LogLevel level, string message) => Write(level, message, null, null);

        /// <summary>
        /// messageFunc runs only when the level is enabled, so building a costly message is skipped
        /// when it would be dropped; Write then checks the level once more.
        /// </summary>
        public void Log(LogLevel level, Func<string> messageFunc)
        {
            if (IsEnabled(level))
            {
                Write(level, messageFunc(), null, null);
            }
        }

        public void Log(LogLevel level, string format, params object[] parameters) => Write(level, Format(null, format, parameters), null, null);
        public void Log(LogLevel level, IFormatProvider formatProvider, string format, params object[] parameters) => Write(level, Format(formatProvider, format, parameters), null, null);
        public void LogException(LogLevel level, string message, Exception exception) => Write(level, message, exception, null);

        private static string Format(IFormatProvider formatProvider, string format, object[] parameters)
        {
            // With no parameters the format is returned untouched, so text containing braces, such
            // as a stray {0}, never reaches string.Format, which would throw a FormatException. A
            // null provider means the current culture, so 1234.5 with {0:N1} gives 1,234.5 under
            // en-US.
            return parameters == null || parameters.Length == 0
                ? format
                : string.Format(formatProvider ?? CultureInfo.CurrentCulture, format, parameters);
        }

        private void Write(LogLevel level, string message, Exception exception, IDictionary<string, string> properties)
        {
            var nlogLevel = ToNLog(level);
            // Returning here skips building an event that NLog would discard.
            if (!_logger.IsEnabled(nlogLevel))
            {
                return;
            }

            // The event carries the logger's name and the exception, so exception-aware targets
            // get the object itself, not only its text.
            var entry = new NLog.LogEventInfo(nlogLevel, _logger.Name, message) { Exception = exception };
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    // Each pair becomes a separate event property that targets can read apart from
                    // the message, and values stay strings.
                    entry.Properties[property.Key] = property.Value;
                }
            }

            _logger.Log(entry);
        }

        private static NLog.LogLevel ToNLog(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace: return NLog.LogLevel.Trace;
                case LogLevel.Debug: return NLog.LogLevel.Debug;
                case LogLevel.Info: return NLog.LogLevel.Info;
                case LogLevel.Warn: return NLog.LogLevel.Warn;
                case LogLevel.Error: return NLog.LogLevel.Error;
                // Any value outside the six named levels, such as an integer cast to LogLevel, is
                // logged as Fatal rather than at a lower level.
                default: return NLog.LogLevel.Fatal;
            }
        }
    }
}
