/*
 * Builds an initialize command of the caller's chosen type, carrying a GUI-events flag and two
 * parallel arrays of preference names and values.
 */
using System;
using RallaVik;

namespace Rennetor.Command
{
    public class BasicInitializeCommand : BridgeCommand {

        public BasicInitializeCommand(CommandType commandType, bool includeGUIEventsInAnswers, String[] prefProps, String[] prefValues) : base(commandType) {
            AddParameter("IncludeGUIEventsInAnswers", includeGUIEventsInAnswers);
            AddParameter("PrefChangeProps", prefProps);
            AddParameter("PrefChangeValues", prefValues);
        }

    }
}
