/*
 * Horizontal placement modes for a background image: repeat, fill, left, center, right.
 */
namespace Rennetor.NData {
    public enum BgImageHorizontalMode {
        REPEAT, FILL, LEFT, CENTER, RIGHT
    }
}
