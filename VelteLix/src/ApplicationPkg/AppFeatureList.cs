/*
 * Narrows the inherited feature list so that create returns an AppFeature.
 */
using System;

namespace VelteLix.ApplicationPkg
{
    public interface AppFeatureList : PropFeatureList
    {
        /// <summary>
        /// The new modifier lets this create hide an inherited member with the same parameters, so
        /// calls through this interface return an AppFeature.
        /// </summary>
        new AppFeature create(String tag, String oper);
    }
}
