/*
 * Vertical placement modes for a background image: repeat, fill, top, center, bottom.
 */
namespace Rennetor.NData {
    public enum BgImageVerticalMode {
        REPEAT, FILL, TOP, CENTER, BOTTOM
    }
}
