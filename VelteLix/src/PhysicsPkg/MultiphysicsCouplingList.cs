/*
 * Declares the coupling list, whose create takes a tag, a feature, a geometry and an optional
 * dimension, and returns a MultiphysicsCoupling.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface MultiphysicsCouplingList : ModelEntityList<MultiphysicsCoupling>, IListMove
    {
        MultiphysicsCoupling create(String tag, String feature, String geom, int dim);

        MultiphysicsCoupling create(String tag, String feature, String geom);
    }
}
