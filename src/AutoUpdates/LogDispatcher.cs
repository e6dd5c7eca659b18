/*
 * Lets one logger serve both Squirrel's logging interface and the application's own ILogger. It
 * forwards each call to an independent logger and, for some levels, also to the shared
 * MemoryLogger buffer as a timestamped line. Squirrel's Write always buffers the message and then
 * forwards it by level. The application-side methods differ by level: Debug, Information and
 * Warning overloads write to both targets, while Error, Fatal and the generic Log overloads go
 * only to the independent logger. Exception overloads buffer just the message text or
 * exception.Message, not the exception itself.
 */
using System.Collections.Generic;
using Squirrel.SimpleSplat;
using System;
using LogSeverity = VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.LogLevel;
using LogLevel = Squirrel.SimpleSplat.LogLevel;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// This class dispatches each log message to an in-memory logger and an independent logger
    /// </summary>
    internal class LogDispatcher : Squirrel.SimpleSplat.ILogger, VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger
    {
        /// <summary>
        /// Shared buffer whose lines can later be drained with GetAllLogs; Warning methods write
        /// here before the independent logger, Debug and Information after it.
        /// </summary>
        private readonly MemoryLogger _inMemoryLogger;
        private readonly VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger _independentLogger;
        /// <summary>
        /// Translates application severities to Squirrel levels only so buffered lines carry
        /// Squirrel's level names; several Debug and Warn overloads read it, while Information
        /// passes LogLevel.Info directly.
        /// </summary>
        private Dictionary<VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.LogLevel, Squirrel.SimpleSplat.LogLevel> logLevelMap = new Dictionary<VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.LogLevel, Squirrel.SimpleSplat.LogLevel>
        {
           {LogSeverity.Info, LogLevel.Info},
           {LogSeverity.Fatal, LogLevel.Fatal},
           {LogSeverity.Debug, LogLevel.Debug},
           {LogSeverity.Warn, LogLevel.Warn},
           {LogSeverity.Error, LogLevel.Error}
        };

        public LogDispatcher(MemoryLogger inMemoryLogger, VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger independentLogger)
        {
            _inMemoryLogger = inMemoryLogger;
            _independentLogger = independentLogger;
        }

        // From Squirrel SimpleSplat.ILogger 
        public LogLevel Level { get; set; }

        // From Squirrel SimpleSplat.ILogger 
        public void Write(string message, LogLevel logLevel)
        {
            // Buffered before the switch, so a level with no case below still reaches the memory
            // buffer but not the independent logger.
            WriteToMemoryLogger(message, logLevel);
            switch (logLevel)
            {
                case LogLevel.Warn: _independentLogger.Warning(message); break;
                case LogLevel.Info: _independentLogger.Information(message); break;
                case LogLevel.Debug: _independentLogger.Debug(message); break;
                case LogLevel.Error: _independentLogger.Error(message); break;
                case LogLevel.Fatal: _independentLogger.Fatal(message); break;
                default: break;
            }
        }

        private void WriteToMemoryLogger(string message, LogLevel logLevel)
        {
            // Each line starts with the local time in dd/MM/yy HH:mm:ss form and the lower-cased
            // level name, such as "warn" or "info", and ends with Environment.NewLine.
            string formatedMessage = $"[{DateTime.Now.ToString("dd/MM/yy HH:mm:ss")}] {logLevel.ToString().ToLower()}: {message}{Environment.NewLine}";
            _inMemoryLogger.Write(formatedMessage);
        }

        public string SourceName => _independentLogger.SourceName;

        public void Debug(string message)
        {
            _independentLogger.Debug(message);
            WriteToMemoryLogger(message, LogLevel.Debug);
        }

        /// <summary>
        /// The independent logger receives the format and arguments separately, while the buffer
        /// gets the result of string.Format. That call throws FormatException if placeholders and
        /// arguments do not match, after the independent logger has already been called.
        /// </summary>
        public void Debug(string format, params object[] parameters)
        {
            _independentLogger.Debug(format, parameters);
            WriteToMemoryLogger(string.Format(format, parameters), logLevelMap[LogSeverity.Debug]);
        }

        public void Debug(IFormatProvider formatProvider, string format, params object[] parameters)
        {
            _independentLogger.Debug(formatProvider, format, parameters);
            WriteToMemoryLogger(string.Format(formatProvider, format, parameters), logLevelMap[LogSeverity.Debug]);
        }

        /// <summary>
        /// The buffer receives only the message; the exception itself goes only to the independent
        /// logger.
        /// </summary>
        public void DebugException(string message, Exception exception)
        {
            _independentLogger.DebugException(message, exception);
            WriteToMemoryLogger(message, logLevelMap[LogSeverity.Debug]);
        }

        /// <summary>
        /// With no message given, the buffer stores exception.Message instead.
        /// </summary>
        public void DebugException(Exception exception)
        {
            _independentLogger.DebugException(exception);
            WriteToMemoryLogger(exception.Message, logLevelMap[LogSeverity.Debug]);
        }

        /// <summary>
        /// Error-level calls are not buffered, so they never appear in MemoryLogger output.
        /// </summary>
        public void Error(string message)
        {
            _independentLogger.Error(message);
        }

        public void Error(string format, params object[] parameters)
        {
            _independentLogger.Error(format, parameters);
        }

        public void Error(IFormatProvider formatProvider, string format, params object[] parameters)
        {
            _independentLogger.Error(formatProvider, format, parameters);
        }

        public void ErrorException(string message, Exception exception)
        {
            _independentLogger.ErrorException(message, exception);
        }

        public void ErrorException(Exception exception)
        {
            _independentLogger.ErrorException(exception);
        }

        public void ErrorException(string message, Exception exception, IDictionary<string, string> properties)
        {
            _independentLogger.ErrorException(message, exception, properties);
        }

        /// <summary>
        /// Fatal entries likewise skip the memory buffer.
        /// </summary>
        public void Fatal(string message)
        {
            _independentLogger.Fatal(message);
        }

        public void Fatal(string format, params object[] parameters)
        {
            _independentLogger.Fatal(format, parameters);
        }

        public void Fatal(IFormatProvider formatProvider, string format, params object[] parameters)
        {
            _independentLogger.Fatal(formatProvider, format, parameters);
        }

        public void FatalException(string message, Exception exception)
        {
            _independentLogger.FatalException(message, exception);
        }

        public void FatalException(Exception exception)
        {
            _independentLogger.FatalException(exception);
        }

        public void FatalException(string message, Exception exception, IDictionary<string, string> properties)
        {
            _independentLogger.FatalException(message, exception, properties);
        }

        /// <summary>
        /// Information overloads mirror the Debug ones: independent logger first, then the buffer
        /// with level info.
        /// </summary>
        public void Information(string message)
        {
            _independentLogger.Information(message);
            WriteToMemoryLogger(message, LogLevel.Info);
        }

        public void Information(string format, params object[] parameters)
        {
            _independentLogger.Information(format, parameters);
            WriteToMemoryLogger(string.Format(format, parameters), LogLevel.Info);
        }

        public void Information(IFormatProvider formatProvider, string format, params object[] parameters)
        {
            _independentLogger.Information(formatProvider, format, parameters);
            WriteToMemoryLogger(string.Format(formatProvider, format, parameters), LogLevel.Info);
        }

        public void InformationException(string message, Exception exception)
        {
            _independentLogger.InformationException(message, exception);
            WriteToMemoryLogger(message, LogLevel.Info);
        }

        public void InformationException(Exception exception)
        {
            _independentLogger.InformationException(exception);
            WriteToMemoryLogger(exception.Message, LogLevel.Info);
        }

        /// <summary>
        /// Only the independent logger's setting is consulted; buffering does not depend on it.
        /// </summary>
        public bool IsEnabled(LogSeverity level)
        {
            return _independentLogger.IsEnabled(level);
        }

        /// <summary>
        /// Generic Log calls bypass the buffer whatever the level.
        /// </summary>
        public void Log(LogSeverity level, string message)
        {
            _independentLogger.Log(level, message);
        }

        public void Log(LogSeverity level, Func<string> messageFunc)
        {
            _independentLogger.Log(level, messageFunc);
        }

        public void Log(LogSeverity level, string format, params object[] parameters)
        {
            _independentLogger.Log(level, format, parameters);
        }

        public void Log(LogSeverity level, IFormatProvider formatProvider, string format, params object[] parameters)
        {
            _independentLogger.Log(level, formatProvider, format, parameters);
        }

        public void LogException(LogSeverity level, string message, Exception exception)
        {
            _independentLogger.Log(level, message, exception);
        }

        /// <summary>
        /// Warning overloads buffer first, so the buffered line is recorded even if the independent
        /// logger then throws.
        /// </summary>
        public void Warning(string message)
        {
            WriteToMemoryLogger(message, logLevelMap[LogSeverity.Warn]);
            _independentLogger.Warning(message);
        }

        public void Warning(string format, params object[] parameters)
        {
            WriteToMemoryLogger(string.Format(format, parameters), logLevelMap[LogSeverity.Warn]);
            _independentLogger.Warning(format, parameters);
        }

        public void Warning(IFormatProvider formatProvider, string format, params object[] parameters)
        {
            WriteToMemoryLogger(string.Format(formatProvider, format, parameters), logLevelMap[LogSeverity.Warn]);
            _independentLogger.Warning(formatProvider, format, parameters);
        }

        public void WarningException(string message, Exception exception)
        {
            WriteToMemoryLogger(message, logLevelMap[LogSeverity.Warn]);
            _independentLogger.WarningException(message, exception);
        }

        public void WarningException(Exception exception)
        {
            WriteToMemoryLogger(exception.Message, logLevelMap[LogSeverity.Warn]);
            _independentLogger.WarningException(exception);
        }
    }
}
