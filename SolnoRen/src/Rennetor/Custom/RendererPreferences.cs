/*
 * Reads the chosen renderer from the key/value preferences and rewrites the preferences file to
 * change it. GetRendererPreferences builds an instance with the default "ogl" and then overrides
 * it from the entries LightweightPreferences exposes. ChangeRenderer is static and edits the file
 * named by SystemUtil.GetPreferencesFilename directly: it replaces matching lines, appends a line,
 * or creates the file. It does not update the Renderer of any existing instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RallaVik;
using Rennetor.Logging;

namespace Rennetor.Custom
{
    public class RendererPreferences
    {
        public string Renderer { get; private set; }

        /// <summary>
        /// The key is matched exactly, with no trimming, both when reading entries and when
        /// rewriting file lines.
        /// </summary>
        public const string RendererPrefProperty = "graphics.rendering.3drend";

        private RendererPreferences()
        {
            //Defaults
            this.Renderer = "ogl";
        }

        public static RendererPreferences GetRendererPreferences()
        {
            RendererPreferences prefs = new RendererPreferences();

            prefs.readPrefsFile();
            return prefs;
        }

        private void readPrefsFile()
        {
            // Preferences are in simple key/value pair format
            LightweightPreferences lPrefs = new LightweightPreferences();

            //Extract properties
            String key, value;
            // If no entry has the key, Renderer keeps the "ogl" default; if several do, the last
            // one enumerated wins.
            foreach (KeyValuePair<string, string> anEntry in lPrefs.NameToValue)
            {
                key = anEntry.Key;
                value = anEntry.Value;

                if (key == RendererPrefProperty)
                {
                    this.Renderer = value;
                }
            }
        }

        public static void ChangeRenderer(string newRenderer)
        {
            string fileName = SystemUtil.GetPreferencesFilename();
            // For example, ChangeRenderer("d3d") writes the line graphics.rendering.3drend=d3d.
            string newRendererPref = RendererPrefProperty + "=" + newRenderer;

            try
            {
                if (File.Exists(fileName))
                {
                    string[] lines = File.ReadAllLines(fileName);

                    //Are we overwriting an existing pref, or adding a new line
                    bool preferenceFound = false;

                    // Every non-comment line whose text before the first '=' equals the key is
                    // replaced, so duplicates are all rewritten. A line such as
                    // "graphics.rendering.3drend = d3d" gives a name with a trailing space, which
                    // does not match, so a second line is appended.
                    for (int innerLineLoop = 0; innerLineLoop < lines.Length; innerLineLoop++)
                    {
                        //Ignore commented lines
                        if (lines[innerLineLoop].StartsWith("#"))
                        {
                            continue;
                        }
                        else
                        {
                            int eqOffset = lines[innerLineLoop].IndexOf('=');
                            if (eqOffset >= 0)
                            {
                                string pref_name = lines[innerLineLoop].Substring(0, eqOffset);

                                if (pref_name == RendererPrefProperty)
                                {
                                    lines[innerLineLoop] = newRendererPref;
                                    preferenceFound = true;
                                }
                            }
                        }
                    }//Loop

                    if (!preferenceFound)
                    {
                        //We need to add an entry for this new preference - easy peasy with an array
                        int currentLength = lines.Length;
                        // Appending keeps every existing line, comments included, in its original
                        // order, with the new entry last.
                        Array.Resize(ref lines, currentLength + 1);
                        lines[currentLength] = newRendererPref;
                    }

                    File.WriteAllLines(fileName, lines);
                }
                else
                {
                    // File simply does not exist - never been set as yet - we therefore need to create it with the renderer as the only entry
                    File.WriteAllLines(fileName, new string[] { newRendererPref });
                }
            }
            catch (IOException e)
            {
                // Only IOException is logged here; other exception types from the file calls reach
                // the caller.
                Logger.Log("Failed to load/save preference file '" + fileName + "':  " + e.Message);
            }
        }
    }
}
