/*
 * Sends every system property whose key starts with "cs.", except for six excluded keys, as two
 * parallel arrays of names and values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.CommunicationUtil;
using RallaVik;

namespace Rennetor.Command
{
    public class InitializeSystemPropertiesCommand : BridgeCommand {

        public InitializeSystemPropertiesCommand() : base(CommandType.INITIALIZE_SYSTEM_PROPS) {
            var propsToSet = new List<String>();
            var propsValues = new List<String>();
            // These keys are never forwarded even though they start with "cs.": for example
            // "cs.root" is skipped, while a key such as "cs.foo" would be sent.
            ISet<string> noProperties = new HashSet<string>{
                                                            "cs.root", 
                                                            "cs.recoverydir", 
                                                            "cs.singleprocess", 
                                                            "cs.tmpdir",
                                                            "cs.apiclient", 
                                                            "cs.applicationserver"};
            foreach (String key in SystemUtil.GetPropertiesKeys()) {
                // StartsWith is case-sensitive here, so a key such as "CS.root" is not matched and
                // is not sent.
                if (key.StartsWith("cs.") && !noProperties.Contains(key)) {
                    propsToSet.Add(key);
                    propsValues.Add(SystemUtil.GetProperty(key));
                }
            }
            AddParameter("SystemProps", propsToSet.ToArray());
            AddParameter("SystemPropValues", propsValues.ToArray());
        }

    }
}
