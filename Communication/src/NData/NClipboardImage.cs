/*
 * Holds an image path and a flag saying whether it is set.
 */
namespace Rennetor.NData
{
    public class NClipboardImage
    {
        public string ImagePath { get; set; }
        public bool IsSet { get; set; }
    }
}
