/*
 * Tests ServiceSettings filled from a string dictionary and by AddSetting. GetSetting converts the
 * stored value to the requested type. A missing key makes GetSetting throw KeyNotFoundException,
 * while GetSettingOrDefault returns the caller's default.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Skyline.Shared.Service;
using Xunit;

namespace NationalInstruments.Skyline.Shared.Tests
{
    public class ServiceSettingsTests
    {
        [Fact]
        public void SettingsFromSectionAndAddedConvertToTheAskedType()
        {
            IServiceSettings settings = new ServiceSettings(new Dictionary<string, string> { { "timeout", "30" }, { "ratio", "1.5" } });
            settings.AddSetting("name", "reader");

            Assert.Equal(30, settings.GetSetting<int>("timeout"));
            Assert.Equal("reader", settings.GetSetting<string>("name"));

            var culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as the decimal separator, so getting 1.5 shows the
            // conversion ignores the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5, settings.GetSetting<double>("ratio"));
            }
            finally
            {
                // The culture is restored even if the assert fails, so other tests on this thread
                // are unaffected.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MissingKeyThrowsOrGivesTheDefault()
        {
            IServiceSettings settings = new ServiceSettings();
            settings.AddSetting("retries", 3);

            Assert.Throws<KeyNotFoundException>(() => settings.GetSetting<int>("missing"));
            Assert.Equal(7, settings.GetSettingOrDefault("missing", 7));
            // The int 3 stored by AddSetting comes back as a long.
            Assert.Equal(3L, settings.GetSettingOrDefault("retries", 0L));
        }
    }
}
