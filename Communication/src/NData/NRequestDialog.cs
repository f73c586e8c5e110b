/*
 * NDialog that carries a title, a question and a default answer string.
 */
namespace Rennetor.NData
{
    public class NRequestDialog : NDialog
    {
        public string Title { get; set; }
        public string Question { get; set; }
        public string DefaultString { get; set; }
        public NRequestDialog() {}
    }
}
