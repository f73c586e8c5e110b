/*
 * Creates fields in the engine's field list: create sends tag and field name as two 0-prefixed
 * strings and casts the reply to Field.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class FieldListImpl : ModelEntityListImpl<Field>, FieldList
    {
        internal FieldListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public Field create(string tag,string fieldname)
        {
            return (Field) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,fieldname});
        }
    }
}
