/*
 * Holds an empty disposable helper: Dispose calls the protected Dispose(true), which runs an empty
 * ReleaseResources and then suppresses finalization, so disposing it currently releases nothing.
 */
using System;
using System.Windows.Forms;
using msclr; 

namespace CsAssociativity
{
    /// <summary>
    /// Utility class for Associativity functions
    /// </summary>
    public class AssociativityUtils : IDisposable
    {
        public AssociativityUtils()
        {
        }

        private void ReleaseResources()
        {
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
}
