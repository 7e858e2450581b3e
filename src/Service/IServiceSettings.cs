namespace NationalInstruments.Skyline.Shared.Service
{
    /// <summary>
    /// Service settings for a single service.
    /// </summary>
    public interface IServiceSettings
    {
        /// <summary>
        /// Adds a setting to the <see cref="IServiceSettings"/>.
        /// </summary>
        /// <typeparam name="T">The type of the value to store.</typeparam>
        /// <param name="key">The setting key.</param>
        /// <param name="value">The value to store.</param>
        void AddSetting<T>(string key, T value);

        /// <summary>
        /// Gets the setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The value.</returns>
        T GetSetting<T>(string key);

        /// <summary>
        /// Gets the setting associated with the key, or defaultValue if setting is not in settings.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Value associated with the key in the settings; defaultValue if there is no such setting.</returns>
        T GetSettingOrDefault<T>(string key, T defaultValue);
    }
}
