/*
 * Exposes the VelteLix.ModelEntity and PrimitiveModelEntity members on the batch feature list
 * wrapper by casting its field r to those interfaces and forwarding each call. Reads return the
 * underlying value directly, while calls that return an entity wrap it in a new ModelEntityImpl or
 * PrimitiveModelEntityImpl. The casts throw InvalidCastException if r does not implement the
 * target interface.
 */
using System.Runtime.InteropServices;

namespace FenteVo {
    public partial class BatchFeatureListImpl : BatchFeatureList {
        /// <summary>
        /// Returns a fresh ModelEntityImpl around the result rather than this list wrapper. Because
        /// the declared return type is ModelEntity, further chained calls cannot reach the
        /// list-specific members.
        /// </summary>
        public ModelEntity active(bool flag){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).active(flag);
            return new ModelEntityImpl(tmp);
        }
        /// <summary>
        /// get_author reads through the no-argument overload, while author(name) below writes
        /// through the one-argument overload and returns a wrapper.
        /// </summary>
        public string get_author() {
            return ((VelteLix.ModelEntity)r).author();
        }
        public ModelEntity author(string name){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).author(name);
            return new ModelEntityImpl(tmp);
        }
        public string get_comments() {
            return ((VelteLix.ModelEntity)r).comments();
        }
        public ModelEntity comments(string comment){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).comments(comment);
            return new ModelEntityImpl(tmp);
        }
        public string dateCreated(){
            return ((VelteLix.ModelEntity)r).dateCreated();
        }
        public string dateModified(){
            return ((VelteLix.ModelEntity)r).dateModified();
        }
        /// <summary>
        /// An omitted o1 arrives as System.Reflection.Missing and selects docMarker(), and a string
        /// selects docMarker(string). Null or any other type throws an ArgumentException naming
        /// BatchFeatureList.docMarker.
        /// </summary>
        public string docMarker([Optional]object o1){
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)r).docMarker();
            if (o1 is string)
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeatureList.docMarker");
        }
        /// <summary>
        /// Dispatches the same way as docMarker, on Missing or string.
        /// </summary>
        public string help([Optional]object o1){
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)r).help();
            if (o1 is string)
                return ((VelteLix.ModelEntity)r).help((string)o1);
            throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeatureList.help");
        }
        public string icon(){
            return ((VelteLix.ModelEntity)r).icon();
        }
        public bool isActive(){
            return ((VelteLix.ModelEntity)r).isActive();
        }
        public string get_label() {
            return ((VelteLix.ModelEntity)r).label();
        }
        public ModelEntity label(string label){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).label(label);
            return new ModelEntityImpl(tmp);
        }
        public string lastModifiedBy(){
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }
        public string get_model() {
            return ((VelteLix.ModelEntity)r).model();
        }
        public ModelEntity model(string modelTag){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).model(modelTag);
            return new ModelEntityImpl(tmp);
        }
        public string get_name() {
            return ((VelteLix.ModelEntity)r).name();
        }
        public ModelEntity name(string arg0){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).name(arg0);
            return new ModelEntityImpl(tmp);
        }
        public ModelEntity resetAuthor(string name){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).resetAuthor(name);
            return new ModelEntityImpl(tmp);
        }
        public string scope(){
            return ((VelteLix.ModelEntity)r).scope();
        }
        public string get_tag() {
            return ((VelteLix.ModelEntity)r).tag();
        }
        public ModelEntity tag(string tag){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).tag(tag);
            return new ModelEntityImpl(tmp);
        }
        /// <summary>
        /// timeCreated and timeModified return the underlying long unchanged, while dateCreated and
        /// dateModified return strings.
        /// </summary>
        public long timeCreated(){
            return ((VelteLix.ModelEntity)r).timeCreated();
        }
        public long timeModified(){
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public string get_version() {
            return ((VelteLix.ModelEntity)r).version();
        }
        public ModelEntity version(string version){
            VelteLix.ModelEntity tmp = ((VelteLix.ModelEntity)r).version(version);
            return new ModelEntityImpl(tmp);
        }
        /// <summary>
        /// ToString, GetHashCode and Equals all defer to the wrapped list, so two wrappers of one
        /// list hash and compare alike.
        /// </summary>
        public override string ToString()
        {
            return ((System.Object)r).ToString();
        }
        public override int GetHashCode(){
            return ((System.Object)r).GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // A null obj, or any type other than BatchFeatureListImpl, compares unequal even if it
            // wraps the same object.
            BatchFeatureListImpl tmp = obj as BatchFeatureListImpl;
            if (tmp == null)
                return false;
            return ((System.Object)r).Equals(tmp.r);
        }
        public PrimitiveModelEntity getContainer(){
            // The container is fetched through the PrimitiveModelEntity cast and wrapped in a new
            // PrimitiveModelEntityImpl.
            VelteLix.PrimitiveModelEntity tmp = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            return new PrimitiveModelEntityImpl(tmp);
        }
        public string getDisplayString(){
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }
} // end of namespace FenteVo
