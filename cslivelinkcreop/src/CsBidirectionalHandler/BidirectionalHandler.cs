using System;
using Rennetor.Bidirectional.Base;

namespace CsBidirectionalHandler
{
    /// <summary>
    /// The Creo side of the solver's pipe service. Its operations on the Creo session are in no
    /// source here, so it stays abstract; it holds what its loader (GetCsBidirectionalHandler)
    /// calls.
    /// </summary>
    public abstract class BidirectionalHandler : BidirectionalBase, IDisposable
    {
        void IDisposable.Dispose()
        {
        }
    }
}
