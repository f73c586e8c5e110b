/*
 * Declares a unit with getter and setter pairs for symbol, scale, offset, quantity and aliases,
 * where each setter returns the unit. definition builds the unit from unit names and integer
 * powers.
 */
using System;

namespace VelteLix
{
    public interface Unit : ModelEntity
    {
        int[] dimension();

        String symbol();

        double scale();

        double offset();

        Unit definition(String[] units, int[] powers);

        Unit symbol(String symbol);

        Unit scale(double scale);

        Unit offset(double offset);

        String quantity();

        Unit quantity(String id);

        String[] aliases();

        Unit aliases(String[] aliases);
    }
}
