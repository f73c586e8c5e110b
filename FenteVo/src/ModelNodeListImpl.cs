/*
 * Wraps one VelteLix.ModelNodeList for COM clients, passing each call on to the wrapped list r and
 * wrapping every VelteLix object it returns in the matching FenteVo Impl class. Nodes returned by
 * create, copy, duplicate and get come back as new ModelNodeImpl wrappers. The list operations,
 * such as clear, remove, index, size and tags, are reached by casting r to
 * VelteLix.ModelEntityList<VelteLix.ModelNode>. Optional COM arguments arrive as Missing and are
 * dispatched by runtime type to the matching overload, and any other combination raises
 * ArgumentException.
 */
using VelteLix;
using System; 
using System.Runtime.InteropServices;
using System.Reflection; 

namespace FenteVo
{
  [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
  public class ModelNodeListImpl: ModelNodeList
  { 
   /// <summary>
   /// The wrapped list. Only the constructor assigns it, and every member reads it.
   /// </summary>
   private VelteLix.ModelNodeList r; 
   internal ModelNodeListImpl(VelteLix.ModelNodeList r)
   { 
     this.r = r; 
   } 
   /// <summary>
   /// The checks run in order and each needs o1 to be a string. o2 then picks the overload: Missing
   /// for the one-argument form, a string for the two-string form, a bool for the string-and-bool
   /// form. For example, create("c1", true) fails the first two tests and calls r.create("c1",
   /// true), while create("c1", 2) or create() throws ArgumentException.
   /// </summary>
   public ModelNode create([Optional] object o1, [Optional] object o2)
   {
     if ((o1 is string) && (o2 is Missing))
     {
       VelteLix.ModelNode r1 = r.create((string)((string)o1)); 
       FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
       return r2; 
     }
     if ((o1 is string) && (o2 is string))
     {
       VelteLix.ModelNode r1 = r.create((string)((string)o1), (string)((string)o2)); 
       FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
       return r2; 
     }
     if ((o1 is string) && (o2 is bool))
     {
       VelteLix.ModelNode r1 = r.create((string)((string)o1), (bool)((bool)o2)); 
       FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
       return r2; 
     }
     throw new System.ArgumentException(String.Format("Invalid argument type for function: ModelNodeList.create"));
   } 
   public ModelNode createExtraDim(string arg0)
   { 
     VelteLix.ModelNode r1 = r.createExtraDim(arg0); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   /// <summary>
   /// This and the list operations below cast r to
   /// VelteLix.ModelEntityList&lt;VelteLix.ModelNode&gt; before calling it. The cast is checked at
   /// run time and throws InvalidCastException if r is not of that type.
   /// </summary>
   public void clear()
   { 
     ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).clear(); 
   } 
   /// <summary>
   /// o1 and o2 must both be strings. o3 then chooses between the two-string copy (o3 Missing) and
   /// the three-string copy (o3 a string). Any other mix, such as a null or numeric argument,
   /// throws ArgumentException.
   /// </summary>
   public ModelNode copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
   {
     if ((o1 is string) && (o2 is string) && (o3 is Missing))
     {
       VelteLix.ModelNode r1 = ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).copy((string)((string)o1), (string)((string)o2)); 
       FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
       return r2; 
     }
     if ((o1 is string) && (o2 is string) && (o3 is string))
     {
       VelteLix.ModelNode r1 = ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).copy((string)((string)o1), (string)((string)o2), (string)((string)o3)); 
       FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
       return r2; 
     }
     throw new System.ArgumentException(String.Format("Invalid argument type for function: ModelNodeList.copy"));
   } 
   public ModelNode copyTo(string newTag, string tag, string insertAfter)
   { 
     VelteLix.ModelNode r1 = ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).copyTo(newTag, tag, insertAfter); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ModelNode duplicate(string newTag, string tag)
   { 
     VelteLix.ModelNode r1 = ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).duplicate(newTag, tag); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ModelNode duplicateTo(string newTag, string tag, string insertAfter)
   { 
     VelteLix.ModelNode r1 = ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).duplicateTo(newTag, tag, insertAfter); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   /// <summary>
   /// The looked-up node is wrapped as it comes back. A null from r is wrapped as well, giving the
   /// caller a ModelNodeImpl whose members throw NullReferenceException.
   /// </summary>
   public ModelNode get(string tag)
   { 
     VelteLix.ModelNode r1 = ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).get(tag); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public int index(string tag)
   { 
     return ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).index(tag); 
   } 
   public void remove(string tag)
   { 
     ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).remove(tag); 
   } 
   public int size()
   { 
     return ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).size(); 
   } 
   public string[] tags()
   { 
     return ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).tags(); 
   } 
   public string uniquetag(string tag)
   { 
     return ((VelteLix.ModelEntityList<VelteLix.ModelNode>)r).uniquetag(tag); 
   } 
   /// <summary>
   /// From here on the members come from ModelEntity. Their setters return a ModelEntityImpl, so a
   /// COM caller chaining after them no longer sees the list operations.
   /// </summary>
   public ModelEntity active(bool flag)
   { 
     VelteLix.ModelEntity r1 = r.active(flag); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string get_author()
   { 
     return r.author(); 
   } 
   public ModelEntity author(string name)
   { 
     VelteLix.ModelEntity r1 = r.author(name); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string get_comments()
   { 
     return r.comments(); 
   } 
   public ModelEntity comments(string comment)
   { 
     VelteLix.ModelEntity r1 = r.comments(comment); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string dateCreated()
   { 
     return r.dateCreated(); 
   } 
   public string dateModified()
   { 
     return r.dateModified(); 
   } 
   /// <summary>
   /// Missing selects r.docMarker() and a string selects r.docMarker(string). Anything else, null
   /// included, throws ArgumentException.
   /// </summary>
   public string docMarker([Optional] object o1)
   {
     if (o1 is Missing)
     {
       return r.docMarker(); 
     }
     if (o1 is string)
     {
       return r.docMarker((string)((string)o1)); 
     }
     throw new System.ArgumentException(String.Format("Invalid argument type for function: ModelNodeList.docMarker"));
   } 
   /// <summary>
   /// This follows the same dispatch as docMarker, passing on to r.help().
   /// </summary>
   public string help([Optional] object o1)
   {
     if (o1 is Missing)
     {
       return r.help(); 
     }
     if (o1 is string)
     {
       return r.help((string)((string)o1)); 
     }
     throw new System.ArgumentException(String.Format("Invalid argument type for function: ModelNodeList.help"));
   } 
   public string icon()
   { 
     return r.icon(); 
   } 
   public bool isActive()
   { 
     return r.isActive(); 
   } 
   public string get_label()
   { 
     return r.label(); 
   } 
   public ModelEntity label(string label)
   { 
     VelteLix.ModelEntity r1 = r.label(label); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string lastModifiedBy()
   { 
     return r.lastModifiedBy(); 
   } 
   public string get_model()
   { 
     return r.model(); 
   } 
   public ModelEntity model(string modelTag)
   { 
     VelteLix.ModelEntity r1 = r.model(modelTag); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string get_name()
   { 
     return r.name(); 
   } 
   public ModelEntity name(string arg0)
   { 
     VelteLix.ModelEntity r1 = r.name(arg0); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public ModelEntity resetAuthor(string name)
   { 
     VelteLix.ModelEntity r1 = r.resetAuthor(name); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string scope()
   { 
     return r.scope(); 
   } 
   public string get_tag()
   { 
     return r.tag(); 
   } 
   public ModelEntity tag(string tag)
   { 
     VelteLix.ModelEntity r1 = r.tag(tag); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public long timeCreated()
   { 
     return r.timeCreated(); 
   } 
   public long timeModified()
   { 
     return r.timeModified(); 
   } 
   public string get_version()
   { 
     return r.version(); 
   } 
   public ModelEntity version(string version)
   { 
     VelteLix.ModelEntity r1 = r.version(version); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 

   public override string ToString()
   {
     return r.ToString(); 
   } 

   /// <summary>
   /// Hashing and equality both defer to r, so separate wrappers around equal lists hash alike and
   /// compare equal.
   /// </summary>
   public override int GetHashCode()
   {
     return r.GetHashCode(); 
   } 

   public override bool Equals(object obj)
   {
     // Any object that is not a ModelNodeListImpl, null included, yields false before r is
     // consulted.
     ModelNodeListImpl impl = obj as ModelNodeListImpl; 
     if (impl == null)
     {
       return false; 
     }
     return r.Equals(impl.r); 
   } 
   /// <summary>
   /// The container reaches the caller only through the PrimitiveModelEntity interface, whatever
   /// kind r returns.
   /// </summary>
   public PrimitiveModelEntity getContainer()
   { 
     VelteLix.PrimitiveModelEntity r1 = r.getContainer(); 
     FenteVo.PrimitiveModelEntity r2 = new PrimitiveModelEntityImpl(r1);
     return r2; 
   } 
   public string getDisplayString()
   { 
     return r.getDisplayString(); 
   } 

 } 

} 
