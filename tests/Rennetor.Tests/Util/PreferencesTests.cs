/*
 * Tests the shared Preferences instance. HandleChange stores a batch of name/value pairs and then
 * tells the listeners registered for each changed name. The test class itself is the listener and
 * records each call together with another key's value from the same batch. It also checks the
 * string-array encoding, and that missing or non-boolean values throw CsException.
 */
using System.Collections.Generic;
using RallaVik;
using Xunit;

namespace Rennetor.Tests.RallaVikTests
{
    public class PreferencesTests : IPreferenceListener
    {
        private readonly List<string> changes = new List<string>();

        public void PreferenceChange(string pref, string newValue)
        {
            // The whole batch is stored before any listener runs.
            changes.Add(pref + "=" + newValue + "/" + Preferences.GetInstance().Get("test.other"));
        }

        [Fact]
        public void ChangesAreStoredThenListenersTold()
        {
            Preferences prefs = Preferences.GetInstance();
            prefs.AddPreferenceListener("test.flag", this);
            // The encoded list holds a and b$cc, which read back as a and b,c.
            prefs.HandleChange(new[] { "test.flag", "test.other", "test.list" }, new[] { "on", "2", Preferences.EncodeStringArray(new[] { "a", "b$cc" }) });
            prefs.RemovePreferenceListener("test.flag", this);
            // The listener is removed before this change, so off reaches no listener and the
            // record keeps only the first call.
            prefs.HandleChange(new[] { "test.flag" }, new[] { "off" });

            Assert.Equal(new[] { "test.flag=on/2" }, changes);
            Assert.False(prefs.GetBoolean("test.flag"));
            Assert.Equal(new[] { "a", "b,c" }, prefs.GetStringArray("test.list"));
        }

        [Fact]
        public void MissingOrNonBooleanPreferenceThrows()
        {
            Preferences prefs = Preferences.GetInstance();
            prefs.HandleChange(new[] { "test.yes" }, new[] { "yes" });
            Assert.Throws<CsException>(() => prefs.Get("test.none"));
            Assert.Throws<CsException>(() => prefs.GetStringArray("test.none"));
            Assert.Throws<CsException>(() => prefs.GetBoolean("test.yes"));
            // An empty encoded string decodes to no elements, not to one empty element.
            Assert.Empty(Preferences.DecodeToStringArray(""));
        }
    }
}
