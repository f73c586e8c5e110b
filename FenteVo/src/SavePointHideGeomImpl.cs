/*
 * Exposes a VelteLix.SavePointHideGeom to COM callers as the FenteVo SavePointHideGeom interface,
 * holding it in r and forwarding every call to it. Each method casts r to the VelteLix type that
 * declares the wanted member (HideGeom, LocalSelection, Selection, AbstractSelection, ModelEntity
 * or PrimitiveModelEntity) and calls that member. Strings, numbers and arrays come back as they
 * are, while returned VelteLix objects are wrapped in new FenteVo wrapper objects. Methods with
 * [Optional] object parameters pick a VelteLix overload from the runtime types of their arguments,
 * treat System.Reflection.Missing as an omitted argument, and throw ArgumentException when no
 * pattern fits.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
    /// object only through the interfaces it implements, while ComVisible(true) makes the type
    /// visible to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SavePointHideGeomImpl : SavePointHideGeom
    {
        /// <summary>
        /// The wrapped VelteLix object; only the constructor assigns it and every member reads it,
        /// so it alone decides what each call returns.
        /// </summary>
        private VelteLix.SavePointHideGeom r;
        /// <summary>
        /// Internal, so only code in this assembly creates wrappers; the argument is stored with no
        /// null check, and with a null r the forwarding calls throw NullReferenceException.
        /// </summary>
        internal SavePointHideGeomImpl(VelteLix.SavePointHideGeom r)
        {
            this.r = r;
        }

        /// <summary>
        /// Passes entities to the HideGeom view of r and wraps the result in a new HideGeomImpl;
        /// the ref array is only read, so the caller's reference is left as it was, and two calls
        /// give two distinct wrapper objects.
        /// </summary>
        public HideGeom addMeshControl(ref int[] entities)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.HideGeom)r).addMeshControl(entities);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        /// <summary>
        /// Picks the VelteLix overload from the argument types; COM passes
        /// System.Reflection.Missing for an omitted [Optional] argument, so meshControlEntities(2)
        /// arrives as o1 = 2, o2 = Missing and takes the one-argument call.
        /// </summary>
        public int[] meshControlEntities([Optional] object o1, [Optional] object o2)
        {
        	int[] g;
        // An int o1 matches whatever o2 holds, while a short o1 matches only when o2 is omitted;
        // Convert.ToInt32 widens a short, so (short)3 becomes 3.
        if  ((o1 is int || (o1 is short && o2 is System.Reflection.Missing))) {
        		g = ((VelteLix.HideGeom)r).meshControlEntities(System.Convert.ToInt32(o1));
        		
                return g;
        
            }
        // With o1 = "g1" and o2 = 2 this calls the two-argument overload with the string and the
        // number 2.
        if  ((o1 is string && o2 is int || o2 is short)) {
        		g = ((VelteLix.HideGeom)r).meshControlEntities((string)o1, System.Convert.ToInt32(o2));
        		
                return g;
        
            }
        // Reached when neither test matches, for example a string o1 with o2 omitted, or a double
        // o1.
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeom.meshControlEntities");        }
        /// <summary>
        /// Same shape as addMeshControl, forwarding to HideGeom.removeMeshControl and wrapping the
        /// result in a new HideGeomImpl.
        /// </summary>
        public HideGeom removeMeshControl(ref int[] entities)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.HideGeom)r).removeMeshControl(entities);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        /// <summary>
        /// Same shape again for setMeshControl; the array is handed on and not reassigned.
        /// </summary>
        public HideGeom setMeshControl(ref int[] entities)
        {
        	VelteLix.HideGeom g;
        		g = ((VelteLix.HideGeom)r).setMeshControl(entities);
                HideGeom h = new FenteVo.HideGeomImpl(g);
                return h;
        
            }
        /// <summary>
        /// get_named returns the string from the parameterless named(), while named(string) below
        /// calls the one-argument overload and wraps the LocalSelection it returns.
        /// </summary>
        public string get_named()
        {
        	string g;
        		g = ((VelteLix.LocalSelection)r).named();
                return g;
        
            }
        public LocalSelection named(string selTag)
        {
        	VelteLix.LocalSelection g;
        		g = ((VelteLix.LocalSelection)r).named(selTag);
                LocalSelection h = new FenteVo.LocalSelectionImpl(g);
                return h;
        
            }
        /// <summary>
        /// Forwards to Selection.add and wraps the result in a new SelectionImpl; the ref array is
        /// not reassigned here.
        /// </summary>
        public Selection add(ref int[] entities)
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).add(entities);
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        /// <summary>
        /// all, allGeom, allVoids and global differ only in the Selection member they call, and
        /// each returns a new SelectionImpl.
        /// </summary>
        public Selection all()
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).all();
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        public Selection allGeom()
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).allGeom();
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        public Selection allVoids()
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).allVoids();
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        /// <summary>
        /// Same dispatch as meshControlEntities: the one-number form goes to Selection.entities,
        /// the string-and-number form to AbstractSelection.entities, and anything else throws
        /// ArgumentException.
        /// </summary>
        public int[] entities([Optional] object o1, [Optional] object o2)
        {
        	int[] g;
        if  ((o1 is int || (o1 is short && o2 is System.Reflection.Missing))) {
        		g = ((VelteLix.Selection)r).entities(System.Convert.ToInt32(o1));
        		
                return g;
        
            }
        if  ((o1 is string && o2 is int || o2 is short)) {
        		g = ((VelteLix.AbstractSelection)r).entities((string)o1, System.Convert.ToInt32(o2));
        		
                return g;
        
            }
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeom.entities");        }
        /// <summary>
        /// get_geom returns the string from the parameterless AbstractSelection.geom, while the
        /// geom overload below returns a Selection wrapper.
        /// </summary>
        public string get_geom()
        {
        	string g;
        		g = ((VelteLix.AbstractSelection)r).geom();
                return g;
        
            }
        /// <summary>
        /// Tries four argument patterns in order and returns from the first match, so the order
        /// matters: geom("g1") takes the first branch, geom(2) the second and geom("g1", 2) the
        /// third, because its o2 is not Missing and its o1 is not a number.
        /// </summary>
        public Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
        	VelteLix.Selection g;
        if  ((o1 is string && (o2 is System.Reflection.Missing && (o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)))) {
        		g = ((VelteLix.Selection)r).geom((string)o1);
        		
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        // An int o1 is accepted whatever the other arguments hold, while a short o1 needs all the
        // others omitted.
        if  ((o1 is int || (o1 is short && (o2 is System.Reflection.Missing && (o3 is System.Reflection.Missing && o4 is System.Reflection.Missing))))) {
        		g = ((VelteLix.Selection)r).geom(System.Convert.ToInt32(o1));
        		
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        if  ((o1 is string && (o2 is int || o2 is short) && (o3 is System.Reflection.Missing && o4 is System.Reflection.Missing))) {
        		g = ((VelteLix.Selection)r).geom((string)o1, System.Convert.ToInt32(o2));
        		
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        // Four-argument form: o2 and o3 go through Convert.ToInt32 and o4 is cast to string[].
        if  ((o1 is string && o2 is int || (o2 is short && o3 is int || (o3 is short && o4 is string[])))) {
        		g = ((VelteLix.Selection)r).geom((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string[])o4);
        		
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        // Reached when no branch matches, such as geom() with every argument omitted.
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeom.geom");        }
        public Selection global()
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).global();
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        /// <summary>
        /// Forwards the flag to Selection.inherit and wraps the returned Selection.
        /// </summary>
        public Selection inherit(bool flag)
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).inherit(flag);
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        /// <summary>
        /// inputDimension and inputEntities return the Selection's values as VelteLix gives them,
        /// with no wrapping.
        /// </summary>
        public int inputDimension()
        {
        	int g;
        		g = ((VelteLix.Selection)r).inputDimension();
                return g;
        
            }
        public int[] inputEntities()
        {
        	int[] g;
        		g = ((VelteLix.Selection)r).inputEntities();
        		
                return g;
        
            }
        /// <summary>
        /// The parameter is optional for COM, yet only an int or short is accepted, so omitting it
        /// passes Missing and throws ArgumentException.
        /// </summary>
        public int[] interiorEntities([Optional] object o1)
        {
        	int[] g;
        if  ((o1 is int || o1 is short)) {
        		g = ((VelteLix.Selection)r).interiorEntities(System.Convert.ToInt32(o1));
        		
                return g;
        
            }
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeom.interiorEntities");        }
        /// <summary>
        /// isGeom, isGlobal and isInheriting pass the Selection's boolean straight back.
        /// </summary>
        public bool isGeom()
        {
        	bool g;
        		g = ((VelteLix.Selection)r).isGeom();
                return g;
        
            }
        public bool isGlobal()
        {
        	bool g;
        		g = ((VelteLix.Selection)r).isGlobal();
                return g;
        
            }
        public bool isInheriting()
        {
        	bool g;
        		g = ((VelteLix.Selection)r).isInheriting();
                return g;
        
            }
        /// <summary>
        /// remove wraps its result like add does, while set returns nothing, so a set call cannot
        /// be chained.
        /// </summary>
        public Selection remove(ref int[] entities)
        {
        	VelteLix.Selection g;
        		g = ((VelteLix.Selection)r).remove(entities);
                Selection h = new FenteVo.SelectionImpl(g);
                return h;
        
            }
        public void set(ref int[] entities)
        {
        		((VelteLix.Selection)r).set(entities);
        
            }
        /// <summary>
        /// dimension and objects return the arrays from AbstractSelection without copying them
        /// here.
        /// </summary>
        public int[] dimension()
        {
        	int[] g;
        		g = ((VelteLix.AbstractSelection)r).dimension();
        		
                return g;
        
            }
        public string[] objects()
        {
        	string[] g;
        		g = ((VelteLix.AbstractSelection)r).objects();
        		
                return g;
        
            }
        /// <summary>
        /// The ModelEntity members follow a getter/setter split: get_X returns a string from the
        /// parameterless call, and X(value) returns a new ModelEntityImpl around whatever the
        /// one-argument call returns.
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
        /// Missing selects the parameterless docMarker and a string selects the one-argument form;
        /// any other value, null included, throws ArgumentException.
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
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeom.docMarker");        }
        /// <summary>
        /// Dispatches just like docMarker, to the two help overloads.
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
        throw new System.ArgumentException("Invalid argument type for function: SavePointHideGeom.help");        }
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
        /// timeCreated and timeModified return the long values from ModelEntity without conversion.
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
        /// ToString, GetHashCode and Equals all defer to r, so two wrappers around equal VelteLix
        /// objects compare equal and hash alike.
        /// </summary>
        public override string ToString() {
            return r.ToString();
        }
        public override int GetHashCode() {
            return r.GetHashCode();
        }
        /// <summary>
        /// Null or any object that is not a SavePointHideGeomImpl makes the `as` cast yield null,
        /// and the result is false.
        /// </summary>
        public override bool Equals(object obj) {
		            SavePointHideGeomImpl castObj = obj as SavePointHideGeomImpl;
		            if (castObj == null) {
		                return false;
		            }
		            return this.r.Equals(castObj.r);
        }
        /// <summary>
        /// getContainer wraps its result in a new PrimitiveModelEntityImpl, while getDisplayString
        /// returns its string directly.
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
