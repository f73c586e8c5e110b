/*
 * Builds the INITIALIZE_PREFS command from a LightweightPreferences snapshot, sending both its
 * contents and its installation contents. It also sends parallel name and value arrays for
 * defaults the snapshot lacks: the system temp directory and the user's personal folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaVik;

namespace Rennetor.Command
{
    public class InitializePreferencesCommand : BridgeCommand {

        public InitializePreferencesCommand() : base(CommandType.INITIALIZE_PREFS) {
            LightweightPreferences prefs = new LightweightPreferences();
            AddParameter("Prefs", prefs.Contents.ToArray());
            AddParameter("InstPrefs", prefs.InstContents.ToArray());
            var propsToSet = new List<String>();
            var prefsValues = new List<String>();
            // Only keys absent from the snapshot get a default; an existing entry is kept whatever
            // its value, and index i of the names pairs with index i of the values.
            if ( !prefs.NameToValue.ContainsKey("tempfiles.tempfiles.tmpdir") ) {
                propsToSet.Add("tempfiles.tempfiles.tmpdir");
                prefsValues.Add(SystemUtil.GetSystemTempDir());
            }
            if (!prefs.NameToValue.ContainsKey("file.defaultlocations.all")) {
                propsToSet.Add("file.defaultlocations.all");
                prefsValues.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }
            AddParameter("PrefChangeProps", propsToSet.ToArray());
            AddParameter("PrefChangeValues", prefsValues.ToArray());
        }
    }
}
