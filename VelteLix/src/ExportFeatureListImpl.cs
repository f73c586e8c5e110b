/*
 * Manages the list of export features: three create overloads that differ only in how many strings
 * they send, plus run and move.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExportFeatureListImpl : PropFeatureListImpl, ExportFeatureList
    {
        internal ExportFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }

        public VelteLix.ExportFeature create(string tag,string oper)
        {
            return (VelteLix.ExportFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,oper});
        }
        public VelteLix.ExportFeature create(string tag,string plotGroupTag,string exportType)
        {
            // Three strings, each after a 0, in this order: tag, plot group tag, export type.
            return (VelteLix.ExportFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,plotGroupTag,0,exportType});
        }
        public void run()
        {
            APIEngine.RunMethod(this,"run",new Object[]{});
        }
        public VelteLix.ExportFeature create(string tag,string plotGroupTag,string plotName,string exportType)
        {
            return (VelteLix.ExportFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,plotGroupTag,0,plotName,0,exportType});
        }
        public void move(string tag,int newPosition)
        {
            // The new position is an int, so it follows a 5 rather than the 0 used for strings.
            APIEngine.RunMethod(this,"move",new Object[]{0,tag,5,newPosition});
        }
    }
}
