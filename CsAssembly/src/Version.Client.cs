using System;

/// <summary> Structure containing version information for a Rennetor Release and Build
/// </summary>
public struct Version
{
	private const string name = "5.1";
	private const string major = "0";
	private const string build = "234";

	/// <summary>
	/// Keep these in step with name, major and build above; FullVersion joins all three with dots.
	/// </summary>
	public const string MajorVersion = "5.1.0";
	public const string FullVersion = "5.1.0.234";
}
