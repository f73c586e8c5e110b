/*
 * Measurement contract with a GeomObjectSelection, returning entity counts, volume, boundary
 * volume, and vertex coordinates and distances.
 */
namespace VelteLix
{
    public interface GeomMeasure : ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        int[] getNEntities();
        GeomObjectSelection selection();
        double getVolume();
        double getBoundaryVolume();
        double[] getVtxCoord();
        double[] getVtxDistance();
    };
};
