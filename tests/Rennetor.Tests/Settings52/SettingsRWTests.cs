/*
 * Writes each Settings52 SettingsRW property, reloads the settings store and reads each back. The
 * flag is the opposite of the current stored value, so every run changes each setting and a value
 * that was never saved cannot pass; alternating flag and !flag across properties also catches two
 * properties sharing one setting. The written values stay in the store after the test.
 */
using System.Configuration;
using Settings52;
using Xunit;

namespace Rennetor.Tests.Settings52Tests
{
    public class SettingsRWTests
    {
        [Fact]
        public void EachSettingIsSavedAndReadBackFromTheStore()
        {
            bool flag = !SettingsRW.GenerateMaterialSelections;
            SettingsRW.GenerateMaterialSelections = flag;
            SettingsRW.SaveParameterListInSWFile = flag;
            SettingsRW.ShowSaveOptionsDialog = !flag;
            SettingsRW.SaveSWFile = flag;
            SettingsRW.EmbedPathInSWFile = !flag;
            SettingsRW.EmbedSWFileInMph = flag;
            SettingsRW.SelectServerAtStartup = !flag;
            SettingsRW.TransferSelectionsToRENNETOR = flag;
            SettingsRW.SaveSelectionListInSWFile = !flag;
            SettingsRW.LastLoadedVersion = "5.2.0." + (flag ? 1 : 2);

            // Drop the values held in memory: what is read now comes from the saved user settings.
            var store = (ApplicationSettingsBase)typeof(SettingsRW).Assembly.GetType("Settings52.Properties.Settings").GetProperty("Default").GetValue(null);
            // The generated Settings class is reached by reflection through its static Default
            // property; Reload discards the cached values.
            store.Reload();

            // Each read must match what was written before the reload.
            Assert.Equal(flag, SettingsRW.GenerateMaterialSelections);
            Assert.Equal(flag, SettingsRW.SaveParameterListInSWFile);
            Assert.Equal(!flag, SettingsRW.ShowSaveOptionsDialog);
            Assert.Equal(flag, SettingsRW.SaveSWFile);
            Assert.Equal(!flag, SettingsRW.EmbedPathInSWFile);
            Assert.Equal(flag, SettingsRW.EmbedSWFileInMph);
            Assert.Equal(!flag, SettingsRW.SelectServerAtStartup);
            Assert.Equal(flag, SettingsRW.TransferSelectionsToRENNETOR);
            Assert.Equal(!flag, SettingsRW.SaveSelectionListInSWFile);
            Assert.Equal("5.2.0." + (flag ? 1 : 2), SettingsRW.LastLoadedVersion);
        }
    }
}
