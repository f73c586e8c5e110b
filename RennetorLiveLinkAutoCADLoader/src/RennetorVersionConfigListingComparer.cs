using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Loader 
{
    /// <summary>
    /// Installs count as equal when their ConfigListing strings match, so builds that share a
    /// common number collapse into one entry.
    /// </summary>
    internal class RennetorVersionConfigListingComparer : IEqualityComparer<RennetorVersion> 
    {
        /// <summary>
        /// Returns a value indicating whether the two specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        public bool Equals(RennetorVersion x, RennetorVersion y) 
        {
            // Null is never equal to anything, not even another null.
            if(x == null || y == null) { return false;}
            // A null ConfigListing on x throws here; the bootstrapper always sets it, possibly to
            // an empty string.
            return x.ConfigListing.Equals(y.ConfigListing);
        }

        /// <summary>
        /// Returns the hash code of the specified object.
        /// </summary>
        /// <param name="obj">The object to return a hash code for.</param>
        /// <returns>
        /// A hash code for the specified object, or 0 if it is null.
        /// </returns>
        public int GetHashCode(RennetorVersion obj) 
        {
            if(obj == null) {return 0;}
            // Must hash the same field Equals compares so Distinct groups entries consistently.
            return obj.ConfigListing.GetHashCode();
        }
    }
}
