/*
 * Wraps a VelteLix ComponentPhysicsList for COM callers: each member forwards to the list in r,
 * and returned VelteLix objects are wrapped in PhysicsImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl. Members with optional object parameters choose an underlying overload
 * from the runtime types of their arguments, including one- and two-dimensional string arrays, and
 * throw ArgumentException when none matches. Two-dimensional arrays pass through ConvertUtils.a2ja
 * before they reach VelteLix. The wrapper holds no state of its own beyond r.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// With no class interface generated, COM clients see only the members of the implemented
    /// ComponentPhysicsList interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ComponentPhysicsListImpl : ComponentPhysicsList
    {
        /// <summary>
        /// The wrapped physics list; assigned only in the constructor, and every member forwards to
        /// it.
        /// </summary>
        VelteLix.ComponentPhysicsList r;
        /// <summary>
        /// Internal construction keeps wrapper creation inside this assembly; a null list is not
        /// rejected here and fails on the first forwarded call.
        /// </summary>
        internal ComponentPhysicsListImpl(VelteLix.ComponentPhysicsList r) { this.r = r; }
        /// <summary>
        /// Omitted arguments arrive as Missing, and null matches no test, so it throws. Six
        /// argument shapes are recognised: the third slot decides between array, nothing and
        /// string, and when it is a string the fourth slot may be empty, a string array or a
        /// two-dimensional string array. For example, ("p1","Solid") takes the two-argument
        /// overload and ("p1","Solid",new[]{"geom1"}) the array one.
        /// </summary>
        public Physics create([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
        {
            if (o1 is String && o2 is String && o3 is String[] && o4 is Missing)
            {
                VelteLix.PhysicsPkg.Physics tmp = r.create((String)o1, (String)o2, (String[])o3);
                return new PhysicsImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String[,] && o4 is Missing)
            {
                VelteLix.PhysicsPkg.Physics tmp = r.create((String)o1, (String)o2, ConvertUtils.a2ja((String[,])o3));
                return new PhysicsImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is Missing && o4 is Missing)
            {
                VelteLix.PhysicsPkg.Physics tmp = r.create((String)o1, (String)o2);
                return new PhysicsImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String && o4 is Missing)
            {
                VelteLix.PhysicsPkg.Physics tmp = r.create((String)o1, (String)o2, (String)o3);
                return new PhysicsImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String && o4 is String[])
            {
                VelteLix.PhysicsPkg.Physics tmp = r.create((String)o1, (String)o2, (String)o3, (String[])o4);
                return new PhysicsImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String && o4 is String[,])
            {
                VelteLix.PhysicsPkg.Physics tmp = r.create((String)o1, (String)o2, (String)o3, ConvertUtils.a2ja((String[,])o4));
                return new PhysicsImpl(tmp);
            }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPhysicsList.create"); }
        }
        public void clear()
        {
            r.clear();
        }
        /// <summary>
        /// Two strings select the two-argument copy and three the three-argument one; a Missing
        /// second argument or a non-string third argument throws.
        /// </summary>
        public Physics copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if (o1 is String && o2 is String && o3 is Missing)
            {
                VelteLix.PhysicsPkg.Physics tmp = r.copy((String)o1, (String)o2);
                return new PhysicsImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String)
            {
                VelteLix.PhysicsPkg.Physics tmp = r.copy((String)o1, (String)o2, (String)o3);
                return new PhysicsImpl(tmp);
            }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPhysicsList.copy"); }
        }
        public Physics copyTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.PhysicsPkg.Physics tmp = r.copyTo(newTag, tag, insertAfter);
            return new PhysicsImpl(tmp);
        }
        public Physics duplicate(String newTag, String tag)
        {
            VelteLix.PhysicsPkg.Physics tmp = r.duplicate(newTag, tag);
            return new PhysicsImpl(tmp);
        }
        public Physics duplicateTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.PhysicsPkg.Physics tmp = r.duplicateTo(newTag, tag, insertAfter);
            return new PhysicsImpl(tmp);
        }
        /// <summary>
        /// A new PhysicsImpl is built on every call, so repeated lookups of the same tag give
        /// separate wrapper objects.
        /// </summary>
        public Physics get(String tag)
        {
            VelteLix.PhysicsPkg.Physics tmp = r.get(tag);
            return new PhysicsImpl(tmp);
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
        /// The zero-argument r.author() reads the value; author(String) below passes one on and
        /// wraps the returned entity, and the other get_ members pair the same way.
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
        /// Missing calls the parameterless r.docMarker() and a string calls the one-argument form;
        /// any other type, or null, throws.
        /// </summary>
        public String docMarker([Optional]object o1)
        {
            if (o1 is Missing) { return r.docMarker(); }
            else if (o1 is String) { return r.docMarker((String)o1); }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPhysicsList.docMarker"); }
        }
        public String help([Optional]object o1)
        {
            if (o1 is Missing) { return r.help(); }
            else if (o1 is String) { return r.help((String)o1); }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentPhysicsList.help"); }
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
        /// Equality holds only between two ComponentPhysicsListImpl objects whose wrapped lists are
        /// equal, matching the hash taken from r above.
        /// </summary>
        public override bool Equals(object obj)
        {
            ComponentPhysicsListImpl comObj = obj as ComponentPhysicsListImpl;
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
