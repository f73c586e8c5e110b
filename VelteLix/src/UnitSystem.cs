/*
 * Declares a unit system split into base, derived and additional unit lists, each of which can
 * also be looked up by name.
 */
using System;

namespace VelteLix
{
    public interface UnitSystem : ModelEntity
    {
        UnitList baseUnit();

        UnitList derivedUnit();

        UnitList additionalUnit();

        Unit baseUnit(String name);

        Unit derivedUnit(String name);

        Unit additionalUnit(String name);
    }
}
