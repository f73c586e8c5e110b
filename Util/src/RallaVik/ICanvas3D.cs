using System;

namespace RallaVik
{
    /*
     * Wrapper around a standard SWT in-process Canvas to include other 
     * common methods needed in both a SWT and JOGL based environment.
     * 
     * The intention is you only need to provide an implementation of this
     * interface, with a ICanvasContext3DListener and hook this Canvas into
     * the corresponding local renderer message channel, and you will get all
     * of the standard Context3DMessages that other rendering environments
     * currently get.
     * 
     * All methods must be thread safe.
     */
    public interface ICanvas3D : IDisposable
    {
        /// <summary>
        /// Implementations must be thread safe, as the type comment requires.
        /// </summary>
        void CreateGraphicsContext();
        void RequestKeyboardFocus();
        void SetCanvasCursor(int cursorId, bool fromRenderer);
    }
}
