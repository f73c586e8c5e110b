/*
 * Exposes a wrapped multigrid level to COM clients by forwarding each call to r. The level's own
 * discretization and mesh members are called directly; property access goes through PropFeature,
 * the level selection through SelectionEntity, and metadata through ModelEntity and
 * PrimitiveModelEntity. Matrix getters pass their results through ConvertUtils.ja2a to produce the
 * rectangular arrays the interface declares, and setters pass rectangular inputs through
 * ConvertUtils.a2ja first. Overloaded members take [Optional] Object arguments and pick an
 * overload by runtime type, treating Missing as an omitted argument and widening Int16 wherever an
 * int is expected. Results that are model objects come back in new wrappers, while equality and
 * hashing follow the wrapped object.
 */
namespace FenteVo
{
    using global::System.Runtime.InteropServices;
    using global::System;
    using global::System.Reflection;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MultigridLevelImpl :  global::FenteVo.MultigridLevel
    {
        /// <summary>
        /// Wrapped level that every member delegates to. It is assigned only in the constructor.
        /// Property and metadata members cast it to PropFeature, SelectionEntity, ModelEntity or
        /// PrimitiveModelEntity, and each cast throws if the object is not of that type.
        /// </summary>
        private global::VelteLix.MultigridLevel r;

        /// <summary>
        /// Internal, so only this assembly builds these wrappers. The argument is stored without a
        /// null check, so a null reference only fails on the first call through it.
        /// </summary>
        internal MultigridLevelImpl(global::VelteLix.MultigridLevel r)
        {
            this.r = r;
        }

        /// <summary>
        /// Getter half of the discretization pair, taking only the physics name. The two-argument
        /// form sets the value and returns a wrapper around the level that the wrapped object hands
        /// back.
        /// </summary>
        public String get_discretization(String physics)
        {		
            return this.r.discretization(physics);
        }
        
        /// <summary>
        /// Returns a new MultigridLevelImpl rather than this. Under Equals it matches this wrapper
        /// only if the wrapped object's own Equals says the two levels match.
        /// </summary>
        public MultigridLevel discretization(String physics, String disc)
        {		
            global::VelteLix.MultigridLevel r1 = this.r.discretization(physics, disc);
            MultigridLevel r2 = new MultigridLevelImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Same getter and setter split as discretization, but keyed by geometry name.
        /// </summary>
        public String get_mesh(String geom)
        {		
            return this.r.mesh(geom);
        }
        
        /// <summary>
        /// Wraps the returned level, as discretization does.
        /// </summary>
        public MultigridLevel mesh(String geom, String mesh)
        {		
            global::VelteLix.MultigridLevel r1 = this.r.mesh(geom, mesh);
            MultigridLevel r2 = new MultigridLevelImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Property getters cast r to PropFeature and read the named property. What happens for a
        /// name that does not exist is decided entirely by the wrapped object.
        /// </summary>
        public String[] getAllowedPropertyValues(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getAllowedPropertyValues(name);
        }
        
        public bool getBoolean(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getBoolean(name);
        }
        
        public bool[] getBooleanArray(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getBooleanArray(name);
        }
        
        /// <summary>
        /// ConvertUtils.ja2a converts whatever the wrapped object returns into the rectangular
        /// bool[,] that this method declares. The double, int and String matrix getters below go
        /// through the same conversion.
        /// </summary>
        public bool[,] getBooleanMatrix(String name)
        {		
            
            return ConvertUtils.ja2a(((global::VelteLix.PropFeature)this.r).getBooleanMatrix(name));
        }
        
        public double getDouble(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getDouble(name);
        }
        
        public double[] getDoubleArray(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getDoubleArray(name);
        }
        
        public double[,] getDoubleMatrix(String name)
        {		
            
            return ConvertUtils.ja2a(((global::VelteLix.PropFeature)this.r).getDoubleMatrix(name));
        }
        
        /// <summary>
        /// The index and keys for the named property come straight from the wrapped object, with no
        /// adjustment here.
        /// </summary>
        public int getEntryKeyIndex(String name, String key)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getEntryKeyIndex(name, key);
        }
        
        public String[] getEntryKeys(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getEntryKeys(name);
        }
        
        public int getInt(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getInt(name);
        }
        
        public int[] getIntArray(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getIntArray(name);
        }
        
        public int[,] getIntMatrix(String name)
        {		
            
            return ConvertUtils.ja2a(((global::VelteLix.PropFeature)this.r).getIntMatrix(name));
        }
        
        /// <summary>
        /// Tries four shapes in order: a name alone, a name plus a string, a name plus one index,
        /// and a name plus two indices. Indices may be a boxed int or an Int16 and are widened with
        /// Convert.ToInt32, so a short 2 arrives as int 2. A long or byte index fits no branch and
        /// throws, and so does a null in any slot.
        /// </summary>
        public String getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {		
            if (o1 is String &&
			  o2 is Missing &&
			  o3 is Missing)
			return ((global::VelteLix.PropFeature)this.r).getString((String)o1);
			if (o1 is String &&
			   o2 is String &&
			   o3 is Missing)
			return ((global::VelteLix.PropFeature)this.r).getString((String)o1, (String)o2);
			if (o1 is String &&
			   (o2 is int || o2 is Int16) &&
			   o3 is Missing)
			return ((global::VelteLix.PropFeature)this.r).getString((String)o1, Convert.ToInt32(o2));
			if (o1 is String && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16))
			return ((global::VelteLix.PropFeature)this.r).getString((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
			throw new ArgumentException("Invalid argument type for function: MultigridLevel.getString");
        }
        
        public String[] getStringArray(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getStringArray(name);
        }
        
        public String[,] getStringMatrix(String name)
        {		
            
            return ConvertUtils.ja2a(((global::VelteLix.PropFeature)this.r).getStringMatrix(name));
        }
        
        /// <summary>
        /// Returns the type string that the wrapped object reports for itself; unlike the members
        /// around it, it takes no property name.
        /// </summary>
        public String getType()
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getType();
        }
        
        public String getValueType(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).getValueType(name);
        }
        
        public bool hasProperty(String name)
        {		
            
            return ((global::VelteLix.PropFeature)this.r).hasProperty(name);
        }
        
        public bool hasSelection()
        {		
            
            return ((global::VelteLix.PropFeature)this.r).hasSelection();
        }
        
        /// <summary>
        /// The wrapped object returns a PropFeature, which is wrapped in a PropFeatureImpl. Equals
        /// on this class therefore never matches that result.
        /// </summary>
        public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition)
        {		
            global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).move(name, firstIndex, lastIndex, newPosition);
            PropFeature r2 = new PropFeatureImpl(r1);
			return r2;
        }
        
        public String[] properties()
        {		
            
            return ((global::VelteLix.PropFeature)this.r).properties();
        }
        
        /// <summary>
        /// Wraps the returned PropFeature in the same way as move.
        /// </summary>
        public PropFeature remove(String name, int index)
        {		
            global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).remove(name, index);
            PropFeature r2 = new PropFeatureImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// The no-argument selection goes through SelectionEntity and returns the level's
        /// LocalSelection. In contrast, get_selection(name) goes through PropFeature to fetch a
        /// named AbstractSelection.
        /// </summary>
        public LocalSelection selection()
        {		
            global::VelteLix.LocalSelection r1 = ((global::VelteLix.SelectionEntity)this.r).selection();
            LocalSelection r2 = new LocalSelectionImpl(r1);
			return r2;
        }
        
        public AbstractSelection get_selection(String name)
        {		
            global::VelteLix.AbstractSelection r1 = ((global::VelteLix.PropFeature)this.r).selection(name);
            AbstractSelection r2 = new AbstractSelectionImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Has twelve branches, one for each value type and rank: string, bool, double and int,
        /// each as a scalar, a one-dimensional array or a rectangular matrix. Matrices pass through
        /// ConvertUtils.a2ja before the call. Each test checks an exact boxed type, so a float or
        /// long value matches none and throws. An int[] is never a double[], so integer arrays
        /// reach the int[] overload. A short scalar is widened to int.
        /// </summary>
        public void set([Optional] Object o1, [Optional] Object o2)
        {		
            if (o1 is String &&
			  o2 is String)
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (String)o2);
				return;
			}
			if (o1 is String &&
			  o2 is String[])
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (String[])o2);
				return;
			}
			if (o1 is String &&
			  o2 is String[,])
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, ConvertUtils.a2ja((String[,])o2));
				return;
			}
			if (o1 is String &&
			  o2 is bool)
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (bool)o2);
				return;
			}
			if (o1 is String &&
			  o2 is bool[])
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (bool[])o2);
				return;
			}
			if (o1 is String &&
			  o2 is bool[,])
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, ConvertUtils.a2ja((bool[,])o2));
				return;
			}
			if (o1 is String &&
			  o2 is double)
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (double)o2);
				return;
			}
			if (o1 is String &&
			  o2 is double[])
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (double[])o2);
				return;
			}
			if (o1 is String &&
			  o2 is double[,])
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, ConvertUtils.a2ja((double[,])o2));
				return;
			}
			if ((o1 is String &&
			   o2 is int || o2 is Int16))
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, Convert.ToInt32(o2));
				return;
			}
			if ((o1 is String &&
			   o2 is int[]))
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, (int[])o2);
				return;
			}
			if ((o1 is String &&
			   o2 is int[,]))
			{
				((global::VelteLix.PropFeature)this.r).set((String)o1, ConvertUtils.a2ja((int[,])o2));
				return;
			}
			throw new ArgumentException("Invalid argument type for function: MultigridLevel.set");
        }
        
        /// <summary>
        /// Sets one keyed entry of the named property. The type of o3 selects the string, bool,
        /// double or int overload, and Int16 is widened to int. Every branch wraps the returned
        /// PropFeature in a new PropFeatureImpl, and any value of another type throws.
        /// </summary>
        public PropFeature setEntry([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {		
            if (o1 is String &&
			  o2 is String &&
			  o3 is String)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setEntry((String)o1, (String)o2, (String)o3);
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is bool)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setEntry((String)o1, (String)o2, (bool)o3);
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is double)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setEntry((String)o1, (String)o2, (double)o3);
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if ((o1 is String &&
			   o2 is String &&
			   o3 is int || o3 is Int16))
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setEntry((String)o1, (String)o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			throw new ArgumentException("Invalid argument type for function: MultigridLevel.setEntry");
        }
        
        /// <summary>
        /// Has twelve branches. When o4 is omitted, o2 may be a string, bool, double or int scalar,
        /// or an array of one of those, and o3 is the index. When o4 is present, only scalars are
        /// allowed and o3 and o4 are both indices. For example, ("p", 1.5, 2) takes the double
        /// branch with index 2, ("p", 1.5, 2, 0) takes the double two-index branch, and a double[]
        /// with two indices fits nothing and throws.
        /// </summary>
        public PropFeature setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {		
            if (o1 is String &&
			   o2 is String &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (String)o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is String[] &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (String[])o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is bool &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (bool)o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is bool[] &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (bool[])o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is double &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (double)o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is double[] &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (double[])o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			// With an int value, the int scalar and the index are both widened from int or Int16.
			// For example, ("p", 5, 2) sets value 5 at index 2.
			if (o1 is String &&
			   (o2 is int || o2 is Int16) &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is int[] &&
			   (o3 is int || o3 is Int16) &&
			   o4 is Missing)
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (int[])o2, Convert.ToInt32(o3));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is String &&
			   (o3 is int || o3 is Int16) &&
			   (o4 is int || o4 is Int16))
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (String)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is bool &&
			   (o3 is int || o3 is Int16) &&
			   (o4 is int || o4 is Int16))
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			if (o1 is String &&
			   o2 is double &&
			   (o3 is int || o3 is Int16) &&
			   (o4 is int || o4 is Int16))
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			// The last shape takes an int value with two indices; every other argument combination
			// falls through to the exception.
			if (o1 is String && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
			{
				global::VelteLix.PropFeature r1 = ((global::VelteLix.PropFeature)this.r).setIndex((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature r2 = new PropFeatureImpl(r1);
				return r2;
			}
			throw new ArgumentException("Invalid argument type for function: MultigridLevel.setIndex");
        }

        /// <summary>
        /// Metadata setters cast r to ModelEntity and return a new ModelEntityImpl around the
        /// result, which never equals this wrapper under Equals.
        /// </summary>
        public ModelEntity active(bool flag)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).active(flag);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        public String get_author()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).author();
        }
        
        public ModelEntity author(String name)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).author(name);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        public String get_comments()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).comments();
        }
        
        public ModelEntity comments(String comment)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).comments(comment);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        public String dateCreated()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).dateCreated();
        }
        
        public String dateModified()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).dateModified();
        }
        
        /// <summary>
        /// An omitted argument calls the no-argument docMarker and a string calls the one-argument
        /// form. Null or other types throw.
        /// </summary>
        public String docMarker([Optional] Object o1)
        {		
            if (o1 is Missing) 
				return ((global::VelteLix.ModelEntity)this.r).docMarker();
            if (o1 is String) 
				return ((global::VelteLix.ModelEntity)this.r).docMarker((String) o1);
            throw new ArgumentException("Invalid argument type for function: MultigridLevel.docMarker");
        }
        
        /// <summary>
        /// Uses the same dispatch as docMarker, choosing between help() and help(String).
        /// </summary>
        public String help([Optional] Object o1)
        {		
            if (o1 is Missing) 
				return ((global::VelteLix.ModelEntity)this.r).help();
            if (o1 is String) 
				return ((global::VelteLix.ModelEntity)this.r).help((String) o1);
            throw new ArgumentException("Invalid argument type for function: MultigridLevel.help");
        }
        
        public String icon()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).icon();
        }
        
        public bool isActive()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).isActive();
        }
        
        public String get_label()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).label();
        }
        
        public ModelEntity label(String label)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).label(label);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        public String lastModifiedBy()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).lastModifiedBy();
        }
        
        public String get_model()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).model();
        }
        
        public ModelEntity model(String modelTag)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).model(modelTag);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        public String get_name()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).name();
        }
        
        public ModelEntity name(String arg0)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).name(arg0);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Returns a wrapped entity like the other setters; it does not return this level.
        /// </summary>
        public ModelEntity resetAuthor(String name)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).resetAuthor(name);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        public String scope()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).scope();
        }
        
        public String get_tag()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).tag();
        }
        
        public ModelEntity tag(String tag)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).tag(tag);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Returns the long that the wrapped object gives, with no conversion to a date in this
        /// code.
        /// </summary>
        public long timeCreated()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).timeCreated();
        }
        
        public long timeModified()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).timeModified();
        }
        
        public String get_version()
        {		
            
            return ((global::VelteLix.ModelEntity)this.r).version();
        }
        
        public ModelEntity version(String version)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).version(version);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Text, hash and equality all defer to the wrapped level.
        /// </summary>
        public override String ToString()
        {		
            
            return this.r.ToString();
        }

        /// <summary>
        /// Uses the wrapped object's hash so that it stays consistent with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Two MultigridLevelImpl wrappers are equal when their wrapped levels are equal. Any other
        /// type gives false, including the PropFeatureImpl and ModelEntityImpl results returned by
        /// this class.
        /// </summary>
        public override bool Equals(Object obj)
        {
            MultigridLevelImpl ol = obj as MultigridLevelImpl;
            if (ol == null)
            {
                return false;
            }

            return this.r.Equals(ol.r);
        }
        
        /// <summary>
        /// The container comes back as a PrimitiveModelEntityImpl, whatever its concrete type.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {		
            global::VelteLix.PrimitiveModelEntity r1 = ((global::VelteLix.PrimitiveModelEntity)this.r).getContainer();
            PrimitiveModelEntity r2 = new PrimitiveModelEntityImpl(r1);
			return r2;
        }
        
        public String getDisplayString()
        {		
            
            return ((global::VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
        }
    }
}
