/*
 * Declares the callback signature for handlers that take one ManagedRendererMessage and return
 * nothing.
 */
namespace cscontext3d
{
public delegate void RendererMessageHandler(ManagedRendererMessage rendererMessage);
}
