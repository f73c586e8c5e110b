/*
 * Wraps a VelteLix ComponentProbeFeatureList for COM clients, and every member forwards to the
 * list in r. create takes two fixed strings and wraps its result in ProbeFeatureImpl, while copy,
 * copyTo, duplicate, duplicateTo and get wrap the VelteLix PropFeature the list returns in
 * PropFeatureImpl. Metadata members wrap returned entities in ModelEntityImpl or
 * PrimitiveModelEntityImpl. Only copy, docMarker and help inspect argument types at run time.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Without a generated class interface, COM clients reach these members only through
    /// ComponentProbeFeatureList.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ComponentProbeFeatureListImpl : ComponentProbeFeatureList
    {
        /// <summary>
        /// The wrapped probe feature list, set once and used by every member.
        /// </summary>
        VelteLix.ComponentProbeFeatureList r;
        /// <summary>
        /// Internal, so only this assembly creates wrappers; r is not checked, and a null list
        /// fails on the first call.
        /// </summary>
        internal ComponentProbeFeatureListImpl(VelteLix.ComponentProbeFeatureList r) { this.r = r; }
        /// <summary>
        /// Both parameters are typed String, so no runtime dispatch happens; tag and oper go
        /// straight to r.create, and the result is wrapped as ProbeFeatureImpl.
        /// </summary>
        public ProbeFeature create(String tag, String oper)
        {
            VelteLix.ProbeFeature tmp = r.create(tag, oper);
            return new ProbeFeatureImpl(tmp);
        }
        public void clear()
        {
            r.clear();
        }
        /// <summary>
        /// Two strings go to the two-argument copy and three to the three-argument one; Missing in
        /// the second slot, or a non-string third argument, throws ArgumentException.
        /// </summary>
        public PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if (o1 is String && o2 is String && o3 is Missing)
            {
                VelteLix.PropFeature tmp = r.copy((String)o1, (String)o2);
                return new PropFeatureImpl(tmp);
            }
            else if (o1 is String && o2 is String && o3 is String)
            {
                VelteLix.PropFeature tmp = r.copy((String)o1, (String)o2, (String)o3);
                return new PropFeatureImpl(tmp);
            }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentProbeFeatureList.copy"); }
        }
        public PropFeature copyTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.PropFeature tmp = r.copyTo(newTag, tag, insertAfter);
            return new PropFeatureImpl(tmp);
        }
        public PropFeature duplicate(String newTag, String tag)
        {
            VelteLix.PropFeature tmp = r.duplicate(newTag, tag);
            return new PropFeatureImpl(tmp);
        }
        public PropFeature duplicateTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.PropFeature tmp = r.duplicateTo(newTag, tag, insertAfter);
            return new PropFeatureImpl(tmp);
        }
        /// <summary>
        /// Every call wraps the result in a new PropFeatureImpl, so identical lookups do not return
        /// the same wrapper object.
        /// </summary>
        public PropFeature get(String tag)
        {
            VelteLix.PropFeature tmp = r.get(tag);
            return new PropFeatureImpl(tmp);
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
        /// Reads through r.author() with no argument; author(String) below passes a name and wraps
        /// the returned entity, as the other get_ members do with their namesakes.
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
        public String docMarker([Optional]object o1)
        {
            if (o1 is Missing) { return r.docMarker(); }
            else if (o1 is String) { return r.docMarker((String)o1); }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentProbeFeatureList.docMarker"); }
        }
        /// <summary>
        /// An omitted argument calls r.help() and a string calls r.help(String); null or any other
        /// type throws.
        /// </summary>
        public String help([Optional]object o1)
        {
            if (o1 is Missing) { return r.help(); }
            else if (o1 is String) { return r.help((String)o1); }
            else { throw new System.ArgumentException("Invalid argument type for function: ComponentProbeFeatureList.help"); }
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
        /// Only another ComponentProbeFeatureListImpl wrapping an equal list compares equal,
        /// consistent with GetHashCode delegating to r.
        /// </summary>
        public override bool Equals(object obj)
        {
            ComponentProbeFeatureListImpl comObj = obj as ComponentProbeFeatureListImpl;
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
