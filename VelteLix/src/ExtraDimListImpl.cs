/*
 * Manages the list of ExtraDim features: create sends tag and operation as strings and returns an
 * ExtraDimFeature, and move passes the tag with an int position after a 5.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExtraDimListImpl : PropFeatureListImpl, ExtraDimList
    {
        internal ExtraDimListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }

        public VelteLix.ExtraDimFeature create(string tag,string oper)
        {
            return (VelteLix.ExtraDimFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,oper});
        }
        public void move(string tag,int newPosition)
        {
            APIEngine.RunMethod(this,"move",new Object[]{0,tag,5,newPosition});
        }
    }
}
