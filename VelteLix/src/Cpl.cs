/*
 * Feature contract whose child lookup and creation are typed as Cpl and CplList, with a named
 * LocalSelection accessor and a type string getter.
 */
using System;
namespace VelteLix
{
    public interface Cpl : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.Cpl methods
        //
        CplList feature();
        Cpl feature( System.String  tag);
        LocalSelection selection( System.String  name);
        System.String  type();

        //
        // VelteLix.PropFeature methods
        //

        Cpl create(System.String  tag, System.String  oper);
    };
};
