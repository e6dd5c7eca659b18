/*
 * Keeps the most recent formatted log lines in a bounded in-memory queue shared through one static
 * instance. Writers append under a lock and trim the oldest entries, and GetAllLogs empties the
 * queue under the same lock.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.Utilities.General;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class MemoryLogger
    {
        #region Singleton Implementation
        
        private static readonly MemoryLogger memoryLogger = new MemoryLogger();

        public static MemoryLogger GetMemoryLogger() { return memoryLogger; }

        #endregion

        private readonly object gate = new object();
        Queue<string> logQueue;
        const int DEFAULT_BUFFER_SIZE = 200;
        int size;

        public MemoryLogger()
        {
            // A non-numeric AutoUpdateBufferLogSize setting falls back to 200.
            if (!Int32.TryParse(ConfigurationHelper.GetAppSettingStatic("AutoUpdateBufferLogSize", $"{DEFAULT_BUFFER_SIZE}"), out size))
            {
                size = DEFAULT_BUFFER_SIZE;
            }
            logQueue = new Queue<string>();
        }

        public void Write(string message)
        {
            lock (gate)
            {
                try
                {
                    logQueue.Enqueue(message);
                    // With size 200, the 201st write drops the oldest line so exactly 200 remain.
                    while (logQueue.Count > size)
                    {
                        logQueue.Dequeue();
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Draining read: returned lines are removed, so a second call returns only lines written
        /// since the first.
        /// </summary>
        public List<string> GetAllLogs()
        {
            List<string> deqedList = new List<string>();
            lock (gate)
            {
                while (!logQueue.IsEmpty())
                {
                    deqedList.Add(logQueue.Dequeue());
                }
            }
            return deqedList;
        }
    }
}
