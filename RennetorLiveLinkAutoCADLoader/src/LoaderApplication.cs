namespace Rennetor.LiveLink.AutoCAD.Loader
{
    using Autodesk.AutoCAD.Runtime;

    /// <summary>
    /// The plug-in's load entry: AutoCAD calls Initialize when it loads this assembly, and the
    /// bootstrapper composes the LiveLink.
    /// </summary>
    public class LoaderApplication : IExtensionApplication
    {
        private Bootstrapper _Bootstrapper;

        public void Initialize()
        {
            _Bootstrapper = new Bootstrapper();
        }

        public void Terminate()
        {
        }
    }
}
