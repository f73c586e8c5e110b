/*
 * Exposes a VelteLix.SavePointHideGeomList to COM as the FenteVo SavePointHideGeomList interface
 * by forwarding each call to the held list r. List operations go through the HideGeomList or
 * ModelEntityList<VelteLix.HideGeom> view of r, and any returned element is wrapped in a new
 * HideGeomImpl. ModelEntity and PrimitiveModelEntity members are forwarded the same way, through
 * casts of r. copy picks an overload from the runtime types of its optional arguments and throws
 * ArgumentException when none fits, and equality, hashing and ToString defer to r.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// COM clients reach this wrapper only through the interfaces it implements, since no class
    /// interface is generated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SavePointHideGeomListImpl : SavePointHideGeomList
    {
        /// <summary>
        /// The wrapped list; every member reads it and none reassigns it after construction.
        /// </summary>
        private VelteLix.SavePointHideGeomList r;
        /// <summary>
        /// Stores the list as given, with no null check.
        /// </summary>
        internal SavePointHideGeomListImpl(VelteLix.SavePointHideGeomList r)
        {
            this.r = r;
        }

        /// <summary>
        /// Calls HideGeomList.create with the tag and wraps the returned element; nothing is
        /// cached, so each call returns a fresh HideGeomImpl.
        /// </summary>
        public HideGeom create(string tag)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.HideGeomList)r).create(tag);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        /// <summary>
        /// Forwards to the generic ModelEntityList clear and returns nothing.
        /// </summary>
        public void clear()
        {
        		((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).clear();
        
            }
        /// <summary>
        /// Two strings with o3 omitted select the two-string copy, and three strings select the
        /// three-string copy, so copy("a", "b") takes the first branch; omitting o2, or passing a
        /// non-string o3, throws ArgumentException.
        /// </summary>
        public HideGeom copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
        	VelteLix.HideGeom g;
        if  ((o1 is string && (o2 is string && o3 is System.Reflection.Missing))) {
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).copy((string)o1, (string)o2);
        		
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        if  ((o1 is string && o2 is string && o3 is string)) {
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).copy((string)o1, (string)o2, (string)o3);
        		
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeomList.copy");        }
        /// <summary>
        /// copyTo, duplicate and duplicateTo take fixed string parameters, so no type dispatch is
        /// needed, and each wraps the element VelteLix returns in a new HideGeomImpl.
        /// </summary>
        public HideGeom copyTo(string newTag, string tag, string insertAfter)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).copyTo(newTag, tag, insertAfter);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        public HideGeom duplicate(string newTag, string tag)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).duplicate(newTag, tag);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        public HideGeom duplicateTo(string newTag, string tag, string insertAfter)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).duplicateTo(newTag, tag, insertAfter);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        /// <summary>
        /// Looks up by tag through ModelEntityList.get and wraps whatever comes back in a new
        /// HideGeomImpl.
        /// </summary>
        public HideGeom get(string tag)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).get(tag);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        /// <summary>
        /// index, size, tags and uniquetag return the ModelEntityList values unchanged.
        /// </summary>
        public int index(string tag)
        {
        	int g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).index(tag);
                return g;
        
            }
        /// <summary>
        /// Forwards the tag to ModelEntityList.remove and returns nothing.
        /// </summary>
        public void remove(string tag)
        {
        		((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).remove(tag);
        
            }
        public int size()
        {
        	int g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).size();
                return g;
        
            }
        public string[] tags()
        {
        	string[] g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).tags();
        		
                return g;
        
            }
        public string uniquetag(string tag)
        {
        	string g;
        		g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).uniquetag(tag);
                return g;
        
            }
        /// <summary>
        /// The ModelEntity members here use the list's own ModelEntity view: get_X returns the
        /// string, and X(value) returns a new ModelEntityImpl.
        /// </summary>
        public ModelEntity active(bool flag)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).active(flag);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public string get_author()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).author();
                return g;
        
            }
        public ModelEntity author(string name)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).author(name);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public string get_comments()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).comments();
                return g;
        
            }
        public ModelEntity comments(string comment)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).comments(comment);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public string dateCreated()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).dateCreated();
                return g;
        
            }
        public string dateModified()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).dateModified();
                return g;
        
            }
        /// <summary>
        /// Missing calls the parameterless docMarker and a string the one-argument form, while any
        /// other value, null included, throws ArgumentException.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
        	string g;
        if  (o1 is System.Reflection.Missing) {
        		g = ((VelteLix.ModelEntity)r).docMarker();
        		
                return g;
        
            }
        if  (o1 is string) {
        		g = ((VelteLix.ModelEntity)r).docMarker((string)o1);
        		
                return g;
        
            }
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeomList.docMarker");        }
        /// <summary>
        /// Same dispatch as docMarker, for the help overloads.
        /// </summary>
        public string help([Optional] object o1)
        {
        	string g;
        if  (o1 is System.Reflection.Missing) {
        		g = ((VelteLix.ModelEntity)r).help();
        		
                return g;
        
            }
        if  (o1 is string) {
        		g = ((VelteLix.ModelEntity)r).help((string)o1);
        		
                return g;
        
            }
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeomList.help");        }
        public string icon()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).icon();
                return g;
        
            }
        public bool isActive()
        {
        	bool g;
        		g = ((VelteLix.ModelEntity)r).isActive();
                return g;
        
            }
        public string get_label()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).label();
                return g;
        
            }
        public ModelEntity label(string label)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).label(label);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public string lastModifiedBy()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).lastModifiedBy();
                return g;
        
            }
        public string get_model()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).model();
                return g;
        
            }
        public ModelEntity model(string modelTag)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).model(modelTag);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public string get_name()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).name();
                return g;
        
            }
        public ModelEntity name(string arg0)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).name(arg0);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public ModelEntity resetAuthor(string name)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).resetAuthor(name);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        public string scope()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).scope();
                return g;
        
            }
        public string get_tag()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).tag();
                return g;
        
            }
        public ModelEntity tag(string tag)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).tag(tag);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        /// <summary>
        /// Times come back as the long values VelteLix gives.
        /// </summary>
        public long timeCreated()
        {
        	long g;
        		g = ((VelteLix.ModelEntity)r).timeCreated();
                return g;
        
            }
        public long timeModified()
        {
        	long g;
        		g = ((VelteLix.ModelEntity)r).timeModified();
                return g;
        
            }
        public string get_version()
        {
        	string g;
        		g = ((VelteLix.ModelEntity)r).version();
                return g;
        
            }
        public ModelEntity version(string version)
        {
        	VelteLix.ModelEntity g;
        		g = ((VelteLix.ModelEntity)r).version(version);
                ModelEntity h = new FenteVo.ModelEntityImpl(g);
                return h;
        
            }
        /// <summary>
        /// Deferring to r lets separate wrappers around equal lists compare equal and share a hash
        /// code.
        /// </summary>
        public override string ToString() {
            return r.ToString();
        }
        public override int GetHashCode() {
            return r.GetHashCode();
        }
        /// <summary>
        /// Returns false for null or for any object that is not a SavePointHideGeomListImpl.
        /// </summary>
        public override bool Equals(object obj) {
		            SavePointHideGeomListImpl castObj = obj as SavePointHideGeomListImpl;
		            if (castObj == null) {
		                return false;
		            }
		            return this.r.Equals(castObj.r);
        }
        /// <summary>
        /// Wraps the container in a new PrimitiveModelEntityImpl on every call.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
        	VelteLix.PrimitiveModelEntity g;
        		g = ((VelteLix.PrimitiveModelEntity)r).getContainer();
                PrimitiveModelEntity h = new FenteVo.PrimitiveModelEntityImpl(g);
                return h;
        
            }
        public string getDisplayString()
        {
        	string g;
        		g = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
                return g;
        
            }
    
    
            }
}
