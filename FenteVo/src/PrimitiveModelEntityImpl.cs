/*
 * Wraps a VelteLix.PrimitiveModelEntity for COM clients through the PrimitiveModelEntity interface
 * and forwards every member to the instance in r. Equality and hashing defer to r, and Equals
 * returns false for anything that is not a PrimitiveModelEntityImpl.
 */
namespace FenteVo {

    using System;
    using System.Runtime.InteropServices;

    // Note: this class has ComVisible(true) which means it is visible
    // to COM clients.
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PrimitiveModelEntityImpl : PrimitiveModelEntity {

        private VelteLix.PrimitiveModelEntity r;

        internal PrimitiveModelEntityImpl(VelteLix.PrimitiveModelEntity r){
            this.r = r;
        }

        public override String ToString() {
            String pcs0;
            pcs0 = r.ToString();
            return pcs0;
        }
        public override int GetHashCode() {
            int pcs0;
            pcs0 = r.GetHashCode();
            return pcs0;
        }
        public override bool Equals(Object obj) {
            var obj0 = obj as PrimitiveModelEntityImpl;
            if (obj0 == null)
                return false;
            bool pcs0;
            pcs0 = r.Equals(obj0.r);
            return pcs0;
        }
        public PrimitiveModelEntity getContainer() {
            VelteLix.PrimitiveModelEntity pcs0;
            pcs0 = r.getContainer();
            // A null container from r is returned as null instead of as a wrapper around null, so
            // callers can test the result directly.
            PrimitiveModelEntity pcs1 = pcs0 == null ? null : new PrimitiveModelEntityImpl(pcs0);
            return pcs1;
        }
        public String getDisplayString() {
            String pcs0;
            pcs0 = r.getDisplayString();
            return pcs0;
        }
    }
}
