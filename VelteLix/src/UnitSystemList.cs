/*
 * Declares the unit-system list, with create by name and an array of built-in tags.
 */
using System;

namespace VelteLix
{
    public interface UnitSystemList : ModelEntityList<UnitSystem>
    {
        UnitSystem create(String name);

        String[] builtInTags();

    }
}
