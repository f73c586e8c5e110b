// Conversions between the native adaptor's strings and .NET strings.
unsafe class Module1
{
    /// <summary>The null-terminated UTF-16 text at the pointer; a null pointer gives "".</summary>
    internal static unsafe string da(char* str)
    {
        return new string(str);
    }
}
