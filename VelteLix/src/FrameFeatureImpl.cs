/*
 * Handles a frame feature on a selection entity. type, refframe, sorder, coorddof and coordexpr
 * each have a no-argument getter and setters that return the reply cast to FrameFeature. The
 * coordinate lists can be replaced whole with a string array or changed at one position.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class FrameFeatureImpl : SelectionEntityImpl, FrameFeature
    {
        internal FrameFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public VelteLix.FrameFeature type(string type)
        {
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"type",new Object[]{0,type});
        }
        public string type()
        {
            return (string) APIEngine.RunMethod(this,"type",new Object[]{});
        }
        public VelteLix.FrameFeature refframe(string frameTag)
        {
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"refframe",new Object[]{0,frameTag});
        }
        public string refframe()
        {
            return (string) APIEngine.RunMethod(this,"refframe",new Object[]{});
        }
        public int sorder()
        {
            // The reply is unboxed to int, so a null or non-int reply throws at the cast.
            return (int) APIEngine.RunMethod(this,"sorder",new Object[]{});
        }
        public VelteLix.FrameFeature sorder(int order)
        {
            // order follows a 5, the code these files pair with int values.
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"sorder",new Object[]{5,order});
        }
        public VelteLix.FrameFeature coorddof(string[] dofs)
        {
            // The whole array is sent after a 1.
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"coorddof",new Object[]{1,dofs});
        }
        public VelteLix.FrameFeature coorddof(int pos,string dof)
        {
            // In the single-entry form the position goes first, after a 5, then the dof string,
            // after a 0.
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"coorddof",new Object[]{5,pos,0,dof});
        }
        public VelteLix.FrameFeature coordexpr(string[] dofs)
        {
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"coordexpr",new Object[]{1,dofs});
        }
        public VelteLix.FrameFeature coordexpr(int pos,string expr)
        {
            // Same position-and-value pattern as coorddof, applied to the expression list.
            return (VelteLix.FrameFeature) APIEngine.RunMethod(this,"coordexpr",new Object[]{5,pos,0,expr});
        }
        public string[] coorddof()
        {
            return (string[]) APIEngine.RunMethod(this,"coorddof",new Object[]{});
        }
        public string[] coordexpr()
        {
            return (string[]) APIEngine.RunMethod(this,"coordexpr",new Object[]{});
        }
    }
}
