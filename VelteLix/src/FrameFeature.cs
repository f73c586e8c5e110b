/*
 * Frame feature contract holding a type, a reference frame tag, an sorder integer and two string
 * arrays, coorddof and coordexpr. Each array is set whole or at one position, and every setter
 * returns FrameFeature for chaining.
 */
namespace VelteLix
{
    public interface FrameFeature : SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        FrameFeature type(System.String  type);
        System.String  type();
        FrameFeature refframe(System.String  frameTag);
        System.String  refframe();
        int sorder();
        FrameFeature sorder( int  order);
        FrameFeature coorddof( System.String [] dofs);
        FrameFeature coorddof( int  pos,  System.String  dof);
        FrameFeature coordexpr( System.String [] dofs);
        FrameFeature coordexpr( int  pos,  System.String  expr);
        System.String [] coorddof();
        System.String [] coordexpr();
    };
};
