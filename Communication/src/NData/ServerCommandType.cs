/*
 * Two server command kinds: GUI and BACKGROUND, the first being the default.
 */
namespace Rennetor.NData
{
    public enum ServerCommandType
    {
        GUI, BACKGROUND
    }
}
