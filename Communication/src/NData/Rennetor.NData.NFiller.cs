/*
 * A widget that carries only a height and a width.
 */
namespace Rennetor.NData {
    public class NFiller : NWidget{
        public int Height{get;set;}
        public int Width{get;set;}
    }
}
