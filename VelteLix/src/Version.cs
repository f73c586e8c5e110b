/*
 * Release version strings as compile-time constants; the full form appends the build number.
 */
using System;

public struct Version
{
    private const string name="5.1";
    private const string major="0";
    private const string build="234";

    public const string MajorVersion="5.1.0";
    public const string FullVersion="5.1.0.234";

}
