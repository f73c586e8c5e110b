/*
 * Wraps a VelteLix.SavePointSelectionList for COM in the same way as SavePointSelectionImpl. List
 * operations such as create, copy, duplicate, get, remove and move forward to the single field r,
 * and each returned SelectionFeature is wrapped in a new SelectionFeatureImpl. create and copy
 * emulate overloads by testing the runtime types of their [Optional] object arguments, where
 * omitted ones arrive as System.Reflection.Missing. The ModelEntity members call r directly,
 * without the casts used in SavePointSelectionImpl, and equality and hashing defer to r.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  /// <summary>
  /// With ClassInterfaceType.None, COM clients bind only through the SavePointSelectionList
  /// interface, not a generated class interface.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
 public class SavePointSelectionListImpl : SavePointSelectionList {

    /// <summary>
    /// The wrapped list that every member delegates to. It is set only in the constructor.
    /// </summary>
    private VelteLix.SavePointSelectionList r;

    /// <summary>
    /// Only code in this assembly can construct the wrapper, and the argument is stored without a
    /// null check.
    /// </summary>
    internal SavePointSelectionListImpl(VelteLix.SavePointSelectionList r) {
    this.r = r;
    }

    // com.rennetor.model.SelectionFeatureList
    public  SelectionFeature create([Optional] object o1, [Optional] object o2)
    {
                // Only two shapes are accepted: (tag) with o2 omitted, or (tag, String). A null or
                // non-string argument matches neither and throws ArgumentException.
                if (o1 is String && o2 is System.Reflection.Missing)
                {
                        VelteLix.SelectionFeature retVal = r.create((String) o1);
                        SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String)
                {
                        VelteLix.SelectionFeature retVal = r.create((String) o1, (String) o2);
                        SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                        return retValObject;
                }
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelectionList.create");
        }

        // com.rennetor.model.ModelEntityList
        public void clear()
        {
                 r.clear();
        }

        public  SelectionFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
                // Only two string forms are accepted: two strings with o3 omitted, or three
                // strings. Any other combination, including a null o3, throws.
                if (o1 is String && o2 is String && o3 is System.Reflection.Missing) {
                        VelteLix.SelectionFeature retVal = r.copy((String) o1, (String) o2);
                        SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String && o3 is String) {
                        VelteLix.SelectionFeature retVal = r.copy((String) o1, (String) o2, (String) o3);
                        SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                        return retValObject;
                }
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelectionList.copy");
        }

        public  SelectionFeature copyTo(String newTag, String tag, String insertAfter)
        {
                // copyTo, duplicate and duplicateTo take typed parameters, so they need no
                // dispatch; their arguments go to r unchanged and the result is wrapped in
                // SelectionFeatureImpl.
                VelteLix.SelectionFeature retVal = r.copyTo(newTag, tag, insertAfter);
                SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                return retValObject;
        }

        public  SelectionFeature duplicate(String newTag, String tag)
        {
                VelteLix.SelectionFeature retVal = r.duplicate(newTag, tag);
                SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                return retValObject;
        }

        public  SelectionFeature duplicateTo(String newTag, String tag, String insertAfter)
        {
                VelteLix.SelectionFeature retVal = r.duplicateTo(newTag, tag, insertAfter);
                SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                return retValObject;
        }

        public  SelectionFeature get(String tag)
        {
                // Whatever r.get returns is passed straight to a new SelectionFeatureImpl; no
                // lookup or check happens in this class.
                VelteLix.SelectionFeature retVal = r.get(tag);
                SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                return retValObject;
        }

        public int index(String tag)
        {
                // index, remove, size, tags and uniquetag return or act on r's values directly,
                // with no conversion.
                return r.index(tag);
        }

        public void remove(String tag)
        {
                 r.remove(tag);
        }

        public int size()
        {
                return r.size();
        }

        public String[] tags()
        {
                return r.tags();
        }

        public String uniquetag(String tag)
        {
                return r.uniquetag(tag);
        }

        // com.rennetor.model.ModelEntity
        public  ModelEntity active(bool flag)
        {
                // As in SavePointSelectionImpl, each ModelEntity setter wraps its result in a new
                // ModelEntityImpl typed as ModelEntity.
                VelteLix.ModelEntity retVal = r.active(flag);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String get_author()
        {
                return r.author();
        }

        public  ModelEntity author(String name)
        {
                VelteLix.ModelEntity retVal = r.author(name);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String get_comments()
        {
                return r.comments();
        }

        public  ModelEntity comments(String comment)
        {
                VelteLix.ModelEntity retVal = r.comments(comment);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String dateCreated()
        {
                return r.dateCreated();
        }

        public String dateModified()
        {
                return r.dateModified();
        }

        public String docMarker([Optional] object o1)
        {
                // An omitted argument calls the parameterless overload and a string calls the
                // one-argument overload. Null or any other type throws.
                if (o1 is System.Reflection.Missing)
                   return      r.docMarker();
                else
                if (o1 is String)
                        return       r.docMarker((String) o1);
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelectionList.docMarker");
        }

        public String help([Optional] object o1)
        {
                // This follows the same rule as docMarker: omitted, string, or ArgumentException.
                if (o1 is System.Reflection.Missing)
                   return      r.help();
                else
                if (o1 is String)
                        return       r.help((String) o1);
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelectionList.help");
        }

        public String icon()
        {
                return r.icon();
        }

        public bool isActive()
        {
                return r.isActive();
        }

        public String get_label()
        {
                // Unlike SavePointSelectionImpl, the label, model, name and tag calls here need no
                // cast to pick an overload.
                return r.label();
        }

        public  ModelEntity label(String label)
        {
                VelteLix.ModelEntity retVal = r.label(label);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String lastModifiedBy()
        {
                return r.lastModifiedBy();
        }

        public String get_model()
        {
                return r.model();
        }

        public  ModelEntity model(String modelTag)
        {
                // Here model(modelTag) returns a ModelEntity wrapper, whereas the same call on
                // SavePointSelectionImpl returns a SelectionFeature.
                VelteLix.ModelEntity retVal = r.model(modelTag);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String get_name()
        {
                return r.name();
        }

        public  ModelEntity name(String arg0)
        {
                VelteLix.ModelEntity retVal = r.name(arg0);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public  ModelEntity resetAuthor(String name)
        {
                VelteLix.ModelEntity retVal = r.resetAuthor(name);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String scope()
        {
                return r.scope();
        }

        public String get_tag()
        {
                return r.tag();
        }

        public  ModelEntity tag(String tag)
        {
                VelteLix.ModelEntity retVal = r.tag(tag);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public long timeCreated()
        {
                return r.timeCreated();
        }

        public long timeModified()
        {
                return r.timeModified();
        }

        public String get_version()
        {
                return r.version();
        }

        public  ModelEntity version(String version)
        {
                VelteLix.ModelEntity retVal = r.version(version);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        // java.lang.Object
        public override String ToString()
        {
                   // ToString, GetHashCode and Equals all defer to r, so two wrappers around equal
                   // lists compare equal and share a hash code.
                   return       r.ToString();
        }

        public override int GetHashCode()
        {
                   return       r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
                // The as cast yields null both for a null argument and for any other wrapper
                // class, so Equals returns false in those cases.
                SavePointSelectionListImpl temp = obj as SavePointSelectionListImpl;
                if (Object.ReferenceEquals(temp, null))
                        return       false;
                return       r.Equals(temp.r);
        }

        // com.rennetor.model.PrimitiveModelEntity
        public PrimitiveModelEntity getContainer()
        {
                // The container is always wrapped as a PrimitiveModelEntityImpl.
                VelteLix.PrimitiveModelEntity retVal = r.getContainer();
                PrimitiveModelEntity retValObject = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(retVal);
                return retValObject;
        }

        public String getDisplayString()
        {
                return r.getDisplayString();
        }

        // com.rennetor.model.IListMove
        public void move(String tag, int newPosition)
        {
                 // Both arguments are forwarded unchanged, so any range checking on newPosition
                 // happens inside r.move.
                 r.move(tag, newPosition);
        }
    }
}
