/*
 * Declares the unit list with three create forms: by symbol and quantity, by an integer dimension
 * array, or by units and powers.
 */
using System;

namespace VelteLix
{
    public interface UnitList : ModelEntityList<Unit>
    {
        Unit create(String name, String symbol, String quantity);

        Unit create(String name, int[] dim);

        Unit create(String name, String[] units, int[] powers);

    }
}
