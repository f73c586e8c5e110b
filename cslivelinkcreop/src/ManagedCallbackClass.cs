using System;

using System.ServiceModel;
using System.Windows.Forms;

//! ManagedCallbackClass class forwards managed callbacks to the native functions.
internal class ManagedCallbackClass : IDisposable
{
    public ManagedCallbackClass()
    {
    }

    /// <summary>
    /// Holds no resources, so disposal only suppresses finalization.
    /// </summary>
    private void ReleaseResources()
    {
    }

    //! CallParameterSelection function interface to ManagedCallbackClass class to invoke parameterSelection function.
    public void CallParameterSelection()
    {
        // Forwards directly to native code; this wrapper adds no checks or error handling.
        Module1.parameterSelection();
    }

    //! CallInitializeRibbon function interface to ManagedCallbackClass class to invoke InitializeRibbon function.
    public void CallInitializeRibbon()
    {
        // Invoked from the managed side to run the native ribbon setup.
        Module1.InitializeRibbon();
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
