/*
 * Handles an event entity in the engine. condition, period and start each pair a no-argument
 * getter that returns the current string with a one-argument setter that returns the reply cast to
 * Event, so setters can be chained. reinit either lists the initializations or fetches one by tag.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class EventImpl : ModelEntityImpl, Event
    {
        internal EventImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public Event condition(string expr)
        {
            // The expression is sent after a 0, as every string argument in these files is.
            return (Event) APIEngine.RunMethod(this,"condition",new Object[]{0,expr});
        }
        public string condition()
        {
            return (string) APIEngine.RunMethod(this,"condition",new Object[]{});
        }
        public Event period(string expr)
        {
            return (Event) APIEngine.RunMethod(this,"period",new Object[]{0,expr});
        }
        public string period()
        {
            return (string) APIEngine.RunMethod(this,"period",new Object[]{});
        }
        public InitList reinit()
        {
            // With no tag the whole InitList comes back; passing a tag returns a single Init
            // instead.
            return (InitList) APIEngine.RunMethod(this,"reinit",new Object[]{});
        }
        public Init reinit(string tag)
        {
            return (Init) APIEngine.RunMethod(this,"reinit",new Object[]{0,tag});
        }
        public Event start(string expr)
        {
            return (Event) APIEngine.RunMethod(this,"start",new Object[]{0,expr});
        }
        public string start()
        {
            return (string) APIEngine.RunMethod(this,"start",new Object[]{});
        }
    }
}
