/*
 * Handles a field entity whose shape, field name and type can be read with no-argument calls or
 * set with one-argument calls that return the reply cast to Field. geom is only read here.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class FieldImpl : ModelEntityImpl, Field
    {
        internal FieldImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public Field shape(string[] shlist)
        {
            // The shape list is a string array, sent after 1 rather than the 0 used for single
            // strings.
            return (Field) APIEngine.RunMethod(this,"shape",new Object[]{1,shlist});
        }
        public string[] shape()
        {
            return (string[]) APIEngine.RunMethod(this,"shape",new Object[]{});
        }
        public string field()
        {
            return (string) APIEngine.RunMethod(this,"field",new Object[]{});
        }
        public Field field(string fname)
        {
            return (Field) APIEngine.RunMethod(this,"field",new Object[]{0,fname});
        }
        public string geom()
        {
            return (string) APIEngine.RunMethod(this,"geom",new Object[]{});
        }
        public string type()
        {
            return (string) APIEngine.RunMethod(this,"type",new Object[]{});
        }
        public Field type(string type)
        {
            return (Field) APIEngine.RunMethod(this,"type",new Object[]{0,type});
        }
    }
}
