namespace Rennetor.NData {

    public abstract class NFileTransfer {

        /// <summary>
        /// Does nothing here; only subclasses that take binary data keep it.
        /// </summary>
        public virtual void StoreBinaryData( int ID, byte[] binaryData ) {

            // This should never happen
            // NFileHandler is where the specialization happens.
            //
            // That the execution reach this method may be a sign that 
            // there is a missing implementation.
        }

        /// <summary>
        /// Shallow copy: arrays and objects are shared with the original.
        /// </summary>
        public virtual NFileTransfer GetCopy(  ) {
            return ( NFileTransfer )this.MemberwiseClone(  );
        }
    }
}
