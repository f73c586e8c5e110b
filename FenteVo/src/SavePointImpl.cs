/*
 * Wraps a VelteLix.SavePoint for COM callers; the wrapper defines just the PrimitiveModelEntity
 * members and the object overrides, each forwarded to the held r.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SavePointImpl : SavePoint
    {
        private VelteLix.SavePoint r;
        internal SavePointImpl(VelteLix.SavePoint r)
        {
            this.r = r;
        }

        public override string ToString() {
            return r.ToString();
        }
        public override int GetHashCode() {
            return r.GetHashCode();
        }
        /// <summary>
        /// Two SavePointImpl wrappers are equal when their r values are equal, and null or any
        /// other type gives false.
        /// </summary>
        public override bool Equals(object obj) {
		            SavePointImpl castObj = obj as SavePointImpl;
		            if (castObj == null) {
		                return false;
		            }
		            return this.r.Equals(castObj.r);
        }
        /// <summary>
        /// getContainer returns a new PrimitiveModelEntityImpl around r's container, and
        /// getDisplayString passes its string back unchanged.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
        	VelteLix.PrimitiveModelEntity g;
        		g = ((VelteLix.PrimitiveModelEntity)r).getContainer();
                PrimitiveModelEntity h = new FenteVo.PrimitiveModelEntityImpl(g);
                return h;
        
            }
        public string getDisplayString()
        {
        	string g;
        		g = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
                return g;
        
            }
    
    
            }
}
