/*
 * Exposes the VelteLix.ModelEntity and PrimitiveModelEntity members on the batch feature wrapper
 * by casting the wrapped field r to those interfaces and forwarding each call. Getters return the
 * underlying value unchanged. Each setter-style call wraps the returned VelteLix.ModelEntity in a
 * new ModelEntityImpl, so chained calls continue on that wrapper rather than on this
 * BatchFeatureImpl. Every call depends on r implementing the cast target; if it does not, the cast
 * throws InvalidCastException.
 */
using System.Runtime.InteropServices;
namespace FenteVo{
  public partial class BatchFeatureImpl : BatchFeature
  {
    /// <summary>
    /// Returns a new ModelEntityImpl wrapper rather than this object, so two calls never yield the
    /// same reference, even when the underlying result is the same object.
    /// </summary>
    public ModelEntity active(bool flag){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).active(flag);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public string get_author() {
      return ((VelteLix.ModelEntity)r).author();
    }
    public ModelEntity author(string name){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).author(name);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public string get_comments() {
      return ((VelteLix.ModelEntity)r).comments();
    }
    public ModelEntity comments(string comment){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).comments(comment);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public string dateCreated(){
      return ((VelteLix.ModelEntity)r).dateCreated();
    }
    public string dateModified(){
      return ((VelteLix.ModelEntity)r).dateModified();
    }
    /// <summary>
    /// An omitted optional argument arrives as System.Reflection.Missing and selects the
    /// no-argument overload, and a string selects the one-argument overload. Anything else throws
    /// ArgumentException, including null, because null fails both type tests.
    /// </summary>
    public string docMarker([Optional]object o1){
      if (o1 is System.Reflection.Missing)
          return ((VelteLix.ModelEntity)r).docMarker();
      if (o1 is string)
          return ((VelteLix.ModelEntity)r).docMarker((string)o1);
      throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeature.docMarker");
    }
    /// <summary>
    /// Uses the same dispatch as docMarker: Missing calls help(), a string calls help(string), and
    /// any other value or null throws.
    /// </summary>
    public string help([Optional]object o1){
      if (o1 is System.Reflection.Missing)
          return ((VelteLix.ModelEntity)r).help();
      if (o1 is string)
          return ((VelteLix.ModelEntity)r).help((string)o1);
      throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeature.help");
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
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).label(label);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public string lastModifiedBy(){
      return ((VelteLix.ModelEntity)r).lastModifiedBy();
    }
    public string get_model() {
      return ((VelteLix.ModelEntity)r).model();
    }
    public ModelEntity model(string modelTag){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).model(modelTag);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public string get_name() {
      return ((VelteLix.ModelEntity)r).name();
    }
    public ModelEntity name(string arg0){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).name(arg0);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public ModelEntity resetAuthor(string name){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).resetAuthor(name);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    public string scope(){
      return ((VelteLix.ModelEntity)r).scope();
    }
    public string get_tag() {
      return ((VelteLix.ModelEntity)r).tag();
    }
    public ModelEntity tag(string tag){
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).tag(tag);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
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
       VelteLix.ModelEntity rtmp = ((VelteLix.ModelEntity)r).version(version);
       ModelEntity rnew = new ModelEntityImpl(rtmp);
       return rnew;
    }
    /// <summary>
    /// ToString, GetHashCode and Equals all delegate to the wrapped object, so they agree with each
    /// other.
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
      // Only another BatchFeatureImpl can compare equal; a null obj, or a different wrapper type
      // around the same object, yields false. Two BatchFeatureImpl instances around the same
      // underlying object are equal, which matches GetHashCode.
      BatchFeatureImpl rtmp = obj as BatchFeatureImpl;
      if (rtmp == null)
        return false;
      return ((System.Object)r).Equals(rtmp.r);
    }
    public PrimitiveModelEntity getContainer(){
       // Here the cast is to PrimitiveModelEntity rather than ModelEntity, and the container is
       // wrapped in a new PrimitiveModelEntityImpl.
       VelteLix.PrimitiveModelEntity rtmp = ((VelteLix.PrimitiveModelEntity)r).getContainer();
       PrimitiveModelEntity rnew = new PrimitiveModelEntityImpl(rtmp);
       return rnew;
    }
    public string getDisplayString(){
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }
  }
} // end of namespace FenteVo
