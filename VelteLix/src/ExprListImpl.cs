/*
 * Manages the list of expressions: create sends a tag and a geometry string, and move repositions
 * an entry by tag.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExprListImpl : GenericModelEntityListImpl<Expr>, ExprList
    {
        internal ExprListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public Expr create(string tag,string geom)
        {
            return (Expr) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,geom});
        }
        public void move(string tag,int newPosition)
        {
            // newPosition follows a 5, the code these files pair with int arguments.
            APIEngine.RunMethod(this,"move",new Object[]{0,tag,5,newPosition});
        }
    }
}
