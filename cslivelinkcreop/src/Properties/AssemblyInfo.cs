using System.Reflection;
using System.Runtime.CompilerServices;

// This build's version, as Module1 notes it in the shared version notes.
[assembly: AssemblyVersion("5.2.1.0")]
[assembly: AssemblyFileVersion("5.2.1.0")]
[assembly: InternalsVisibleTo("Rennetor.Tests")]
