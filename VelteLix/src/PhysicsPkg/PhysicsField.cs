/*
 * Declares a field entity whose component names can be read, replaced as a whole array, or set at
 * one position.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface PhysicsField : ModelEntity
    {
        PhysicsField component(string[] names);

        PhysicsField component(int pos, string name);

        String[] component();

        String field();

        PhysicsField field(String name);
    }
}
