/*
 * Gives access to a view's CanvasCache through one getter method.
 */
using MineLia.Util;

namespace MineLia
{
    public interface ICanvasCacheContainer
    {
        CanvasCache GetCanvasCache();
    }
}
