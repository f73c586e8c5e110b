/*
 * Kind tag read from ILocalRendererMessage to tell its three message categories apart.
 */
namespace RallaVik
{
    public enum LocalRendererMessageType
    {
        Context3D,
        Exception,
        StatusBarData
    }
}
