/*
 * Declares the view-feature list, whose create returns a ViewFeature for a tag and a type.
 */
using System;

namespace VelteLix
{
    public interface ViewFeatureList : PropFeatureList, IListMove
    {
        new ViewFeature create(String tag, String type);
    }
}
