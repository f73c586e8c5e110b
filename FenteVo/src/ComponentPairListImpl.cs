/*
 * Exposes a VelteLix ComponentPairList to COM clients by wrapping it and forwarding each call to
 * the list held in r. Methods declared with optional object parameters look at the runtime types
 * of their arguments to pick the matching VelteLix overload, and throw ArgumentException when no
 * pattern fits. VelteLix objects coming back are wrapped again in PairImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl, so callers receive only types from this namespace. The wrapper keeps
 * no state beyond r, so any required call order is the wrapped list's own.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so clients reach these
    /// members only through the implemented ComponentPairList interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ComponentPairListImpl : ComponentPairList
    {
        /// <summary>
        /// The wrapped list, set once by the constructor and read by every member; equality,
        /// hashing and the display text all come from it.
        /// </summary>
        VelteLix.ComponentPairList r;
        /// <summary>
        /// Internal, so wrappers are built only inside this assembly; r is stored without a check,
        /// and a null list shows up as a NullReferenceException on the first forwarded call.
        /// </summary>
        internal ComponentPairListImpl(VelteLix.ComponentPairList r) { this.r = r; }
        /// <summary>
        /// An omitted [Optional] object argument arrives as Missing, which the branches test for; a
        /// null argument matches no "is" test and ends in the ArgumentException. The branches are
        /// tried in order: ("p1","tag") uses the two-string overload, ("p1","tag",2) the integer
        /// one, ("p1","tag","other") the three-string one and ("p1","tag","other",2) the
        /// four-argument one.
        /// </summary>
        public Pair create([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
        {
            if (o1 is String && o2 is String && o3 is Missing && o4 is Missing)
            {
                VelteLix.Pair tmp = r.create((String)o1, (String)o2);
                return new PairImpl(tmp);
            }
            else if (o1 is String && o2 is String && (o3 is int || o3 is System.Int16) && o4 is Missing)
            {
                VelteLix.Pair tmp = r.create((String)o1, (String)o2, Convert.ToInt32(o3));
                return new PairImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String && o4 is Missing)
            {
                VelteLix.Pair tmp = r.create((String)o1, (String)o2, (String)o3);
                return new PairImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String && (o4 is int || o4 is System.Int16))
            {
                VelteLix.Pair tmp = r.create((String)o1, (String)o2, (String)o3, Convert.ToInt32(o4));
                return new PairImpl(tmp);
            }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPairList.create"); }
        }
        public void clear()
        {
            r.clear();
        }
        /// <summary>
        /// Two strings go to the two-argument copy and three strings to the three-argument one; a
        /// missing second argument or a non-string third argument throws ArgumentException.
        /// </summary>
        public Pair copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if (o1 is String && o2 is String && o3 is Missing)
            {
                VelteLix.Pair tmp = r.copy((String)o1, (String)o2);
                return new PairImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String)
            {
                VelteLix.Pair tmp = r.copy((String)o1, (String)o2, (String)o3);
                return new PairImpl(tmp);
            }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPairList.copy"); }
        }
        public Pair copyTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.Pair tmp = r.copyTo(newTag, tag, insertAfter);
            return new PairImpl(tmp);
        }
        public Pair duplicate(String newTag, String tag)
        {
            VelteLix.Pair tmp = r.duplicate(newTag, tag);
            return new PairImpl(tmp);
        }
        public Pair duplicateTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.Pair tmp = r.duplicateTo(newTag, tag, insertAfter);
            return new PairImpl(tmp);
        }
        /// <summary>
        /// Each call builds a new PairImpl around the result, so two calls with the same tag return
        /// distinct wrapper objects.
        /// </summary>
        public Pair get(String tag)
        {
            VelteLix.Pair tmp = r.get(tag);
            return new PairImpl(tmp);
        }
        public Int32 index(String tag)
        {
            return r.index(tag);
        }
        public void remove(String tag)
        {
            r.remove(tag);
        }
        public Int32 size()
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
        public ModelEntity active(Boolean flag)
        {
            VelteLix.ModelEntity tmp = r.active(flag);
            return new ModelEntityImpl(tmp);
        }
        /// <summary>
        /// Reads through the zero-argument r.author(), while author(String) below passes a value on
        /// and wraps the entity that comes back; the other get_ members pair with their
        /// one-argument namesakes the same way.
        /// </summary>
        public String get_author()
        {
            return r.author();
        }
        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity tmp = r.author(name);
            return new ModelEntityImpl(tmp);
        }
        public String get_comments()
        {
            return r.comments();
        }
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity tmp = r.comments(comment);
            return new ModelEntityImpl(tmp);
        }
        public String dateCreated()
        {
            return r.dateCreated();
        }
        public String dateModified()
        {
            return r.dateModified();
        }
        /// <summary>
        /// No argument calls r.docMarker() and a string calls r.docMarker(String); anything else,
        /// null included, throws. help below follows the same rule.
        /// </summary>
        public String docMarker([Optional]object o1)
        {
            if (o1 is Missing) { return r.docMarker(); }
            else if (o1 is String) { return r.docMarker((String)o1); }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPairList.docMarker"); }
        }
        public String help([Optional]object o1)
        {
            if (o1 is Missing) { return r.help(); }
            else if (o1 is String) { return r.help((String)o1); }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPairList.help"); }
        }
        public String icon()
        {
            return r.icon();
        }
        public Boolean isActive()
        {
            return r.isActive();
        }
        public String get_label()
        {
            return r.label();
        }
        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity tmp = r.label(label);
            return new ModelEntityImpl(tmp);
        }
        public String lastModifiedBy()
        {
            return r.lastModifiedBy();
        }
        public String get_model()
        {
            return r.model();
        }
        public ModelEntity model(String modelTag)
        {
            VelteLix.ModelEntity tmp = r.model(modelTag);
            return new ModelEntityImpl(tmp);
        }
        public String get_name()
        {
            return r.name();
        }
        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity tmp = r.name(arg0);
            return new ModelEntityImpl(tmp);
        }
        public ModelEntity resetAuthor(String name)
        {
            VelteLix.ModelEntity tmp = r.resetAuthor(name);
            return new ModelEntityImpl(tmp);
        }
        public String scope()
        {
            return r.scope();
        }
        public String get_tag()
        {
            return r.tag();
        }
        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity tmp = r.tag(tag);
            return new ModelEntityImpl(tmp);
        }
        public Int64 timeCreated()
        {
            return r.timeCreated();
        }
        public Int64 timeModified()
        {
            return r.timeModified();
        }
        public String get_version()
        {
            return r.version();
        }
        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity tmp = r.version(version);
            return new ModelEntityImpl(tmp);
        }
        public override string ToString()
        {
            return r.ToString();
        }
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        /// <summary>
        /// Only another ComponentPairListImpl can be equal, and only when the wrapped lists are
        /// equal; GetHashCode above also delegates to r, which keeps the two consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            ComponentPairListImpl comObj = obj as ComponentPairListImpl;
            if(comObj == null) { return false; }
            return r.Equals(comObj.r);
        }
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity tmp = r.getContainer();
            return new PrimitiveModelEntityImpl(tmp);
        }
        public String getDisplayString()
        {
            return r.getDisplayString();
        }
        public void move(String tag, Int32 newPosition)
        {
            r.move(tag, newPosition);
        }
    }
}
