/*
 * Extends LocalSelection with an extraDim getter and setter. extraDimSel returns one
 * LocalSelection by geometry tag, or a string array when called without arguments.
 */
using System;

namespace VelteLix
{
    public interface XDLocalSelection : LocalSelection
    {
        String extraDim();

        XDLocalSelection extraDim(String attachdimtag);

        LocalSelection extraDimSel(String xdgeomtag);

        String[] extraDimSel();
    }
}
