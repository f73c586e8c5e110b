/*
 * A font given by name, size and numeric style.
 */
namespace Rennetor.NData {
    public class NFont {
        public string Name{get;set;}
        public double Size{get;set;}
        public int Style{get;set;}
    }
}
