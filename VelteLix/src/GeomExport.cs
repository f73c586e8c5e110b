/*
 * Export settings contract with get and set pairs for the Compat, STL format, length unit and ACIS
 * version strings, plus a GeomObjectSelection. Every setter returns void, so these settings cannot
 * be chained.
 */
using System;

namespace VelteLix
{
    public interface GeomExport : ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        System.String  getCompat();
        void setCompat(System.String  value);
        System.String  getSTLFormat();
        void setSTLFormat(System.String  value);
        string getLengthUnit();
        void setLengthUnit(string unit);
        System.String  getAcisVersion();
        void setAcisVersion(System.String  version);
        GeomObjectSelection selection();
    };
};
