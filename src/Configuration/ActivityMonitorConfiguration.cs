/*
 * Reads the activityMonitor section of the application config and exposes two integers, validated
 * on every read. A missing, mistyped or out-of-range value falls back to its default instead of
 * being clamped to the nearest limit.
 */
using System;
using System.Configuration;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.Application.Configuration
{
    public class ActivityMonitorConfiguration : ConfigurationSection, IActivityMonitorConfiguration
    {
        public const string ConfigurationSectionPropertyName = "activityMonitor";

        private const string TimerIntervalPropertyName = "timerInterval";
        private const int MinTimerInterval = 1000;
        private const int MaxTimerInterval = 5000;
        private const int TimerIntervalDefault = 1000;

        private const string TimeOutThresholdInSecondsPropertyName = "timeOutThresholdInSeconds";
        private const int MinTimeOutThreshold = 1; // in seconds
        private const int MaxTimeOutThreshold = 1800; // 30 minutes
        private const int TimeOutThresholdDefault = 1800; // 30 minutes

        /// <summary>
        /// Null when the section is absent or is not of this type.
        /// </summary>
        public static IActivityMonitorConfiguration Configuration
            => ConfigurationManager.GetSection(ConfigurationSectionPropertyName) as ActivityMonitorConfiguration;

        [ConfigurationProperty(TimerIntervalPropertyName, IsRequired = true, DefaultValue = TimerIntervalDefault)]
        public int TimerInterval => GetValidValue(
            TimerIntervalPropertyName,
            MinTimerInterval,
            MaxTimerInterval,
            TimerIntervalDefault);

        [ConfigurationProperty(TimeOutThresholdInSecondsPropertyName, IsRequired = true, DefaultValue = TimeOutThresholdDefault)]
        public int TimeOutThresholdInSeconds => GetValidValue(
            TimeOutThresholdInSecondsPropertyName,
            MinTimeOutThreshold,
            MaxTimeOutThreshold,
            TimeOutThresholdDefault);

        /// <summary>
        /// Accepts a value only inside the inclusive range. For example, a timerInterval of 6000
        /// returns 1000, the default, not 5000, and a timeOutThresholdInSeconds of 0 returns 1800.
        /// </summary>
        private TValue GetValidValue<TValue>(string key, TValue min, TValue max, TValue @default)
            where TValue : IComparable<TValue>
        {
            if (this[key] is TValue value &&
                value.CompareTo(min) >= 0 &&
                value.CompareTo(max) <= 0)
            {
                return value;
            }

            return @default;
        }
    }
}
