// Stand-in for the add-in contracts of the .NET Framework (System.AddIn.Contract), which Mono
// does not ship: the two interfaces that the One Window contracts name. The handle contracts
// themselves come from WPF's FrameworkElementAdapters, which do not run under Mono either.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.AddIn.Contract
{
    public interface IContract
    {
    }

    public interface INativeHandleContract : IContract
    {
    }
}
