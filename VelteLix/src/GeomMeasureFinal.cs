/*
 * Same measurement methods as GeomMeasure, but selection returns a MeshSelection instead of a
 * GeomObjectSelection.
 */
namespace VelteLix
{
    public interface GeomMeasureFinal : ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        int[] getNEntities();
        MeshSelection selection();
        double getVolume();
        double getBoundaryVolume();
        double[] getVtxCoord();
        double[] getVtxDistance();
    };
};
