/*
 * Pairs an image path with an integer resolution for printing.
 */
namespace Rennetor.NData
{
    public class NPrint
    {
        public string ImagePath { get; set; }
        public int Resolution { get; set; }
    }
}
