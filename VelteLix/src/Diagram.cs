/*
 * Diagram contract with a View accessor and a DiagramFeature list with lookup by tag. Its create
 * returns a DiagramFeature rather than a Diagram.
 */
using System;
namespace VelteLix
{
    public interface Diagram : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.Diagram methods
        //

        DiagramFeatureList feature();
        DiagramFeature feature(System.String  tag);
        View view();


        //
        // VelteLix.PropFeature methods
        //

        DiagramFeature create(System.String  tag, System.String  oper);
    };
};
