/*
 * Exposes list operations on the batch feature list by casting r to
 * VelteLix.ModelEntityList<VelteLix.PropFeature> and forwarding each call. Entries come back as
 * PropFeature values wrapped in new PropFeatureImpl objects, not as BatchFeatureImpl.
 * Batch-specific members such as run or attach are therefore not reachable on them.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo {
    public partial class BatchFeatureListImpl : BatchFeatureList {
        public void clear(){
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
        }
        /// <summary>
        /// Two strings forward to the two-argument copy, and three strings forward to the
        /// three-argument one. A null, non-string or Missing first or second argument throws
        /// ArgumentException.
        /// </summary>
        public PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3){
            if ((o1 is string) && (o2 is string) && (o3 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string) o2);
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is string) && (o3 is string))
            {
                VelteLix.PropFeature tmp = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string) o2, (string) o3);
                return new PropFeatureImpl(tmp);
            }
            throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeatureList.copy");
        }
        /// <summary>
        /// copyTo and duplicateTo each take an insertAfter tag on top of the arguments of duplicate
        /// and the two-string copy.
        /// </summary>
        public PropFeature copyTo(string newTag, string tag, string insertAfter){
            VelteLix.PropFeature tmp = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
            return new PropFeatureImpl(tmp);
        }
        public PropFeature duplicate(string newTag, string tag){
            VelteLix.PropFeature tmp = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
            return new PropFeatureImpl(tmp);
        }
        public PropFeature duplicateTo(string newTag, string tag, string insertAfter){
            VelteLix.PropFeature tmp = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
            return new PropFeatureImpl(tmp);
        }
        public PropFeature get(string tag){
            VelteLix.PropFeature tmp = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
            return new PropFeatureImpl(tmp);
        }
        /// <summary>
        /// index and size return the underlying int unchanged; the wrapper adds no range checks.
        /// </summary>
        public int index(string tag){
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
        }
        public void remove(string tag){
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
        }
        public int size(){
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
        }
        public string[] tags(){
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
        }
        public string uniquetag(string tag){
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
        }
    }
} // end of namespace FenteVo
