/*
 * Creates elements through the engine by sending tag and type to "create" and casting the reply to
 * Element.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ElemListImpl : ModelEntityListImpl<Element>, ElemList
    {
        internal ElemListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public Element create(string tag,string type)
        {
            return (Element) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,type});
        }
    }
}
