/*
 * Holds one service's settings as objects keyed by string, filled from a string dictionary or
 * AddSetting, and converts each value to the requested type on read through CastTo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Skyline.Shared.Service
{
    /// <summary>
    /// The class to hold service settings for a single service.
    /// </summary>
    public class ServiceSettings : IServiceSettings
    {
        private readonly Dictionary<string, object> _settings;

        public ServiceSettings()
        {
            _settings = new Dictionary<string, object>();
        }

        public ServiceSettings(Dictionary<string, string> section)
        {
            // Copies the section into a new dictionary, so later AddSetting calls leave the
            // caller's dictionary unchanged.
            _settings = section.ToDictionary(pair => pair.Key, pair => (object)pair.Value);
        }

        public void AddSetting<T>(string key, T value)
        {
            _settings[key] = value;
        }

        public T GetSetting<T>(string key)
        {
            // A missing key throws KeyNotFoundException here.
            var value = _settings[key];
            return CastTo<T>(value);
        }

        private T CastTo<T>(object value)
        {
            // Stored strings are read with the invariant culture, so "1.5" is 1.5 on any machine.
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public T GetSettingOrDefault<T>(string key, T defaultValue)
        {
            if (_settings.TryGetValue(key, out var value))
            {
                // A present but unconvertible value, such as "abc" read as int, still throws;
                // defaultValue covers only absent keys.
                return CastTo<T>(value);
            }
            return defaultValue;
        }
    }
}
