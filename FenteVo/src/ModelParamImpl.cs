/*
 * Exposes a wrapped model parameter to COM clients by forwarding every call to the object held in
 * r, cast to whichever base type declares that member. Methods that take [Optional] Object
 * arguments choose an overload by testing the runtime types of the arguments in a fixed order. An
 * omitted argument arrives as System.Reflection.Missing, and ArgumentException is thrown when no
 * pattern matches. Calls that return another model object wrap the result in a new Impl wrapper
 * instead of returning this. Equality and hashing delegate to the wrapped object, so two wrappers
 * around the same object compare equal.
 */
namespace FenteVo
{
    using global::System.Runtime.InteropServices;
    using global::System;
    using global::System.Reflection;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModelParamImpl :  global::FenteVo.ModelParam
    {
        /// <summary>
        /// Wrapped object that every member delegates to. It is set once by the constructor and
        /// never reassigned. Each call casts it to ParamBase, ExpressionBase, ModelEntity or
        /// PrimitiveModelEntity; if the object is not of that type, that member throws
        /// InvalidCastException.
        /// </summary>
        private global::VelteLix.ModelParam r;

        /// <summary>
        /// Internal, so only code in this assembly creates these wrappers. The argument is stored
        /// as given without a null check; a null reference only fails later, when the first member
        /// tries to call through it.
        /// </summary>
        internal ModelParamImpl(global::VelteLix.ModelParam r)
        {
            this.r = r;
        }

        /// <summary>
        /// A string with the second argument omitted calls evaluate(String), and two strings call
        /// the two-argument form. A null in either slot matches neither test, because null is
        /// String is false, so the call ends in the ArgumentException.
        /// </summary>
        public double evaluate([Optional] Object o1, [Optional] Object o2)
        {		
            if (o1 is String && o2 is Missing) 
				return ((global::VelteLix.ParamBase)this.r).evaluate((String) o1);
            if (o1 is String &&
			  o2 is String) 
				return ((global::VelteLix.ParamBase)this.r).evaluate((String) o1, (String) o2);
            throw new ArgumentException("Invalid argument type for function: ModelParam.evaluate");
        }
        
        /// <summary>
        /// Uses the same dispatch as evaluate but forwards to evaluateComplex. The double array
        /// from the wrapped object is returned as received.
        /// </summary>
        public double[] evaluateComplex([Optional] Object o1, [Optional] Object o2)
        {		
            if (o1 is String && o2 is Missing) 
				return ((global::VelteLix.ParamBase)this.r).evaluateComplex((String) o1);
            if (o1 is String &&
			  o2 is String) 
				return ((global::VelteLix.ParamBase)this.r).evaluateComplex((String) o1, (String) o2);
            throw new ArgumentException("Invalid argument type for function: ModelParam.evaluateComplex");
        }
        
        /// <summary>
        /// Takes a plain String, so there is no argument dispatch; the name goes straight to the
        /// wrapped object.
        /// </summary>
        public String evaluateUnit(String name)
        {		
            
            return ((global::VelteLix.ParamBase)this.r).evaluateUnit(name);
        }
        
        /// <summary>
        /// Tries five argument shapes, and each one fixes every slot, so at most one can match a
        /// call. Trailing slots must be Missing, which means an extra argument is rejected rather
        /// than ignored. For example, (path, ';') takes the second branch and (path, ';', true)
        /// takes the fourth. The separator must arrive as a boxed char: a one-character string in
        /// o2 with o3 omitted fits no branch and throws.
        /// </summary>
        public void loadFile([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {		
            if (o1 is String && o2 is Missing && o3 is Missing && o4 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).loadFile((String)o1);
				return;
			}
			if (o1 is String &&
			  o2 is char &&
			  o3 is Missing &&
			  o4 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).loadFile((String)o1, (char)o2);
				return;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is String &&
			  o4 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).loadFile((String)o1, (String)o2, (String)o3);
				return;
			}
			if (o1 is String &&
			  o2 is char &&
			  o3 is bool &&
			  o4 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).loadFile((String)o1, (char)o2, (bool)o3);
				return;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is String &&
			  o4 is bool)
			{
				((global::VelteLix.ParamBase)this.r).loadFile((String)o1, (String)o2, (String)o3, (bool)o4);
				return;
			}
			// Reached for any other combination, including null, numeric or mixed arguments.
			throw new ArgumentException("Invalid argument type for function: ModelParam.loadFile");
        }
        
        /// <summary>
        /// Uses the same scheme as loadFile, with six slots and five mutually exclusive shapes. The
        /// three-string forms require two or three trailing bools, so a call of (String, String,
        /// String) with nothing after it fits none of the branches and throws.
        /// </summary>
        public void saveFile([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4, [Optional] Object o5, [Optional] Object o6)
        {		
            if (o1 is String && o2 is Missing && o3 is Missing && o4 is Missing && o5 is Missing && o6 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).saveFile((String)o1);
				return;
			}
			if (o1 is String &&
			  o2 is char &&
			  o3 is Missing &&
			  o4 is Missing &&
			  o5 is Missing &&
			  o6 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).saveFile((String)o1, (char)o2);
				return;
			}
			if (o1 is String &&
			  o2 is char &&
			  o3 is bool &&
			  o4 is Missing &&
			  o5 is Missing &&
			  o6 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).saveFile((String)o1, (char)o2, (bool)o3);
				return;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is String &&
			  o4 is bool &&
			  o5 is bool &&
			  o6 is Missing)
			{
				((global::VelteLix.ParamBase)this.r).saveFile((String)o1, (String)o2, (String)o3, (bool)o4, (bool)o5);
				return;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is String &&
			  o4 is bool &&
			  o5 is bool &&
			  o6 is bool)
			{
				((global::VelteLix.ParamBase)this.r).saveFile((String)o1, (String)o2, (String)o3, (bool)o4, (bool)o5, (bool)o6);
				return;
			}
			throw new ArgumentException("Invalid argument type for function: ModelParam.saveFile");
        }

        /// <summary>
        /// Mutators inherited from ExpressionBase return a new ExpressionBaseImpl around whatever
        /// the wrapped object returns, not this wrapper. That new wrapper never equals this one
        /// under Equals, which accepts only ModelParamImpl.
        /// </summary>
        public ExpressionBase clear()
        {		
            global::VelteLix.ExpressionBase r1 = ((global::VelteLix.ExpressionBase)this.r).clear();
            ExpressionBase r2 = new ExpressionBaseImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Getter form of descr: this one-argument version reads the value, while descr(var, descr)
        /// below writes it and returns a wrapper.
        /// </summary>
        public String get_descr(String var)
        {		
            
            return ((global::VelteLix.ExpressionBase)this.r).descr(var);
        }
        
        public ExpressionBase descr(String var, String descr)
        {		
            global::VelteLix.ExpressionBase r1 = ((global::VelteLix.ExpressionBase)this.r).descr(var, descr);
            ExpressionBase r2 = new ExpressionBaseImpl(r1);
			return r2;
        }
        
        public String get(String var)
        {		
            
            return ((global::VelteLix.ExpressionBase)this.r).get(var);
        }
        
        public ExpressionBase remove(String var)
        {		
            global::VelteLix.ExpressionBase r1 = ((global::VelteLix.ExpressionBase)this.r).remove(var);
            ExpressionBase r2 = new ExpressionBaseImpl(r1);
			return r2;
        }
        
        public ExpressionBase rename(String oldName, String newName)
        {		
            global::VelteLix.ExpressionBase r1 = ((global::VelteLix.ExpressionBase)this.r).rename(oldName, newName);
            ExpressionBase r2 = new ExpressionBaseImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// The four overloads depend on whether o2 holds a string or a double and whether o3
        /// carries a string. A boxed int is not a double, so set(name, 3) with an int fits no
        /// branch and throws, while set(name, 3.0) matches the double form.
        /// </summary>
        public void set([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {		
            if (o1 is String &&
			  o2 is String &&
			  o3 is Missing)
			{
				((global::VelteLix.ExpressionBase)this.r).set((String)o1, (String)o2);
				return;
			}
			if (o1 is String &&
			  o2 is double &&
			  o3 is Missing)
			{
				((global::VelteLix.ExpressionBase)this.r).set((String)o1, (double)o2);
				return;
			}
			if (o1 is String &&
			  o2 is String &&
			  o3 is String)
			{
				((global::VelteLix.ExpressionBase)this.r).set((String)o1, (String)o2, (String)o3);
				return;
			}
			if (o1 is String &&
			  o2 is double &&
			  o3 is String)
			{
				((global::VelteLix.ExpressionBase)this.r).set((String)o1, (double)o2, (String)o3);
				return;
			}
			throw new ArgumentException("Invalid argument type for function: ModelParam.set");
        }
        
        /// <summary>
        /// The name array comes back exactly as the wrapped object returns it.
        /// </summary>
        public String[] varnames()
        {		
            
            return ((global::VelteLix.ExpressionBase)this.r).varnames();
        }
        
        /// <summary>
        /// ModelEntity setters return a fresh ModelEntityImpl around the wrapped object's result.
        /// Because that result is not a ModelParamImpl, Equals against this wrapper is false.
        /// </summary>
        public ModelEntity active(bool flag)
        {		
            global::VelteLix.ModelEntity r1 = ((global::VelteLix.ModelEntity)this.r).active(flag);
            ModelEntity r2 = new ModelEntityImpl(r1);
			return r2;
        }
        
        /// <summary>
        /// Getter half of the author pair. Each get_ member here reads the value that its
        /// same-named one-argument counterpart sets.
        /// </summary>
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
        /// form. Null or any other type throws.
        /// </summary>
        public String docMarker([Optional] Object o1)
        {		
            if (o1 is Missing) 
				return ((global::VelteLix.ModelEntity)this.r).docMarker();
            if (o1 is String) 
				return ((global::VelteLix.ModelEntity)this.r).docMarker((String) o1);
            throw new ArgumentException("Invalid argument type for function: ModelParam.docMarker");
        }
        
        /// <summary>
        /// Dispatches like docMarker: Missing selects help(), a string selects help(String).
        /// </summary>
        public String help([Optional] Object o1)
        {		
            if (o1 is Missing) 
				return ((global::VelteLix.ModelEntity)this.r).help();
            if (o1 is String) 
				return ((global::VelteLix.ModelEntity)this.r).help((String) o1);
            throw new ArgumentException("Invalid argument type for function: ModelParam.help");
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
        /// Like the other ModelEntity setters, this wraps the returned entity rather than returning
        /// this.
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
        /// Text, hash and equality all come from the wrapped object, so this wrapper has no
        /// identity of its own.
        /// </summary>
        public override String ToString()
        {		
            
            return this.r.ToString();
        }

        /// <summary>
        /// Uses the wrapped object's hash, which keeps it consistent with Equals: wrappers that
        /// compare equal produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Compares the wrapped objects, not the wrapper references. Any object of another type
        /// gives false, including the ModelEntityImpl or ExpressionBaseImpl returned by the setters
        /// above, even when it wraps the same object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            ModelParamImpl ol = obj as ModelParamImpl;
            if (ol == null)
            {
                return false;
            }

            return this.r.Equals(ol.r);
        }
        
        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl, whatever its concrete type.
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
