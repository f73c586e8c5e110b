/*
 * Element feature whose field and pos return the ElemFeature list or one child, by name or by int
 * index, so the same type nests inside itself. value is read and set as a string, and set accepts
 * a name with a scalar, an array or a two-level string array.
 */
namespace VelteLix
{
    public interface ElemFeature : SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        ElemFeatureList field();
        ElemFeature field( System.String  name);
        ElemFeatureList pos();
        ElemFeature pos( int   index);
        System.String  value();
        ElemFeature value(System.String  value);
        ElemFeature set(System.String  name,  System.String  value);
        ElemFeature set(System.String  name,  System.String [] value);
        ElemFeature set(System.String  name,  System.String [][] value);

    };
};
