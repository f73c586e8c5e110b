/*
 * Creates events in the engine's event list: create sends tag and type as two 0-prefixed strings
 * and casts the reply to Event.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class EventListImpl : ModelEntityListImpl<Event>, EventList
    {
        internal EventListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public Event create(string tag,string type)
        {
            return (Event) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,type});
        }
    }
}
