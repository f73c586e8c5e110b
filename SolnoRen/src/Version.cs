public struct Version {
    const string name = "5.1";
    const string major = "0";
    const string build = "234";

    /// <summary>
    /// Yields "5.1.0".
    /// </summary>
    public const string MajorVersion = name + "." + major;
    public const string FullVersion = name + "." + major + "." + build;
}
