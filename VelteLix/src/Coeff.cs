/*
 * Contract for an entity holding two string arrays, field and intRule. Each array is read whole
 * and set either whole or at one position. It also owns a CoeffFeature list that is reached by tag
 * or extended with create. Setters return Coeff, so calls can be chained.
 */
using System;
namespace VelteLix
{
    public interface Coeff : ModelEntity, PrimitiveModelEntity
    {
        Coeff field(System.String [] fields);
        Coeff field(int pos,  System.String  field);
        System.String [] field();
        CoeffFeatureList feature();
        Coeff intRule(System.String [] irlist);
        Coeff intRule(int pos,  System.String  irule);
        System.String [] intRule();
        CoeffFeature feature(System.String  tag);
        CoeffFeature create(System.String  tag);
    };
};
