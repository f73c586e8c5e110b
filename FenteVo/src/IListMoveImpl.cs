/*
 * Lets COM clients call a single move operation on a VelteLix.IListMove, forwarding the tag and
 * new position unchanged and returning nothing.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;
    using Microsoft.CSharp;
    
    [ClassInterface(ClassInterfaceType.None)]  
    [ComVisible(true)]
    public class IListMoveImpl : IListMove
    {
        
        private VelteLix.IListMove r;
        
        internal IListMoveImpl(VelteLix.IListMove r)
        {
            this.r = r;
        }
        
        public void move(
                string tag, 
                int newPosition)
        {
            r.move(
                    tag, 
                    newPosition);
        }
    }
}
