/*
 * Exposes one VelteLix.PhysicsPkg.PhysicsProp to COM clients and forwards every call to it. Reads
 * pass the name straight through and return the result; two-dimensional results go through
 * ConvertUtils.ja2a and are cast to .NET two-dimensional arrays. The loosely typed set and
 * setIndex methods choose an overload on the wrapped object by testing the runtime types of their
 * Object arguments in a fixed order. They treat omitted arguments as
 * System.Reflection.Missing.Value and widen Int16 to Int32. Calls that return another entity wrap
 * it in a new PhysicsPropImpl, ModelEntityImpl or PrimitiveModelEntityImpl, so callers should
 * compare wrappers with Equals, which compares the wrapped objects, rather than by reference.
 */
namespace FenteVo
{
    /// <summary>
    /// Implementation of FenteVo.PhysicsProp
        /// Defines methods for getting information about physics properties.
    /// </summary>

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through the implemented PhysicsProp interface, and late-bound calls resolve
    /// against that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PhysicsPropImpl : PhysicsProp
    {
        /// <summary>
        /// The wrapped object behind every member of this class. It is assigned only in the
        /// constructor, so one wrapper always forwards to the same underlying object.
        /// </summary>
        private VelteLix.PhysicsPkg.PhysicsProp r;
        /// <summary>
        /// Constructs an implementation of FenteVo.PhysicsProp
        /// </summary>

        internal PhysicsPropImpl(VelteLix.PhysicsPkg.PhysicsProp r)
        {
            // There is no null check, so r must be non-null: every member, including Equals,
            // GetHashCode and ToString, dereferences it and would throw NullReferenceException.
            // The constructor is internal, so wrappers are created only inside this assembly, for
            // example by setIndex below.
            this.r = r;
        }

        /// <summary>
        /// Wraps the function getAllowedPropertyValues of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String[] getAllowedPropertyValues(System.String name)
        {
            return (System.String[])r.getAllowedPropertyValues(name);        
        }

        /// <summary>
        /// Wraps the function getBoolean of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.Boolean getBoolean(System.String name)
        {
            return (System.Boolean)r.getBoolean(name);        
        }

        /// <summary>
        /// Wraps the function getDblStringArray of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String[,] getDblStringArray(System.String pname)
        {
            // The value from r goes through ConvertUtils.ja2a first. The cast throws
            // InvalidCastException if that conversion does not yield a String[,].
            return (System.String[,])ConvertUtils.ja2a(r.getDblStringArray(pname));        
        }

        /// <summary>
        /// Wraps the function getDoubleArray of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.Double[] getDoubleArray(System.String name)
        {
            // One-dimensional results need no conversion and are returned as r gives them, unlike
            // the matrix getters, which pass through ja2a.
            return (System.Double[])r.getDoubleArray(name);        
        }

        /// <summary>
        /// Wraps the function getDoubleMatrix of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.Double[,] getDoubleMatrix(System.String name)
        {
            // Same conversion path as getDblStringArray, but the result must be a Double[,] or the
            // cast throws InvalidCastException.
            return (System.Double[,])ConvertUtils.ja2a(r.getDoubleMatrix(name));        
        }

        /// <summary>
        /// Wraps the function getString of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String getString(System.String name)
        {
            return (System.String)r.getString(name);        
        }

        /// <summary>
        /// Wraps the function getStringArray of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String[] getStringArray(System.String pname)
        {
            return (System.String[])r.getStringArray(pname);        
        }

        /// <summary>
        /// Wraps the function getStringMatrix of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String[,] getStringMatrix(System.String pname)
        {
            // Also routed through ja2a; the only difference from getDblStringArray is which method
            // of r is called.
            return (System.String[,])ConvertUtils.ja2a(r.getStringMatrix(pname));        
        }

        /// <summary>
        /// Wraps the function getValueType of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String getValueType(System.String name)
        {
            return (System.String)r.getValueType(name);        
        }

        /// <summary>
        /// Wraps the function hasProperty of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.Boolean hasProperty(System.String name)
        {
            // Lets a caller test a property name before choosing which typed getter to call with
            // it.
            return (System.Boolean)r.hasProperty(name);        
        }

        /// <summary>
        /// Wraps the function properties of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public System.String[] properties()
        {
            return (System.String[])r.properties();        
        }

        /// <summary>
        /// Wraps the function set of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public void set([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {
            // Branches are tried top to bottom and the first match wins. Each two-argument form
            // needs o3 and o4 to be Missing.Value, which is what an omitted optional Object
            // argument arrives as. For example, set("p", "v") lands here and calls r.set(string,
            // string).
            if (o1 is System.String && o2 is System.String && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, (System.String)o2);
                return;
            }

            // A String[] never satisfies `is System.String`, so arrays and single strings cannot
            // be confused by the branch above.
            if (o1 is System.String && o2 is System.String[] && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, (System.String[])o2);
                return;
            }

            // The two-dimensional array is passed through ConvertUtils.a2ja before it reaches r,
            // which is the reverse of what the matrix getters do.
            if (o1 is System.String && o2 is System.String[,] && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, ConvertUtils.a2ja((System.String[,])o2));
                return;
            }

            // A boxed Boolean matches neither Double nor Int32, so its place relative to the
            // numeric branches does not change the outcome.
            if (o1 is System.String && o2 is System.Boolean && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, (System.Boolean)o2);
                return;
            }

            // Only a boxed Double matches here. Single, Int64 and Decimal values match no branch
            // for o2 and reach the ArgumentException at the end.
            if (o1 is System.String && o2 is System.Double && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, (System.Double)o2);
                return;
            }

            if (o1 is System.String && o2 is System.Double[] && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, (System.Double[])o2);
                return;
            }

            if (o1 is System.String && o2 is System.Double[,] && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, ConvertUtils.a2ja((System.Double[,])o2));
                return;
            }

            // Int16 is accepted as well as Int32 and widened with Convert.ToInt32, which cannot
            // overflow for either type; for example, short 5 becomes int 5. Byte and Int64 are not
            // accepted.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2));
                return;
            }

            // Only Int32[] matches; an Int16[] is not widened like a scalar and falls through to
            // the exception.
            if (o1 is System.String && o2 is System.Int32[] && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, (System.Int32[])o2);
                return;
            }

            // Integer matrices take the same a2ja path as string and double matrices.
            if (o1 is System.String && o2 is System.Int32[,] && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, ConvertUtils.a2ja((System.Int32[,])o2));
                return;
            }

            // From here on o2 is an integer and a third argument follows. For example, set("p", 2,
            // "x") reaches this branch and calls r.set(string, int, string).
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.String && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), (System.String)o3);
                return;
            }

            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.String[] && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), (System.String[])o3);
                return;
            }

            // A Double third argument matches here; an integer third argument is handled by the
            // branch at 709 instead, so set("p", 1, 2) never reaches this one.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.Double && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), (System.Double)o3);
                return;
            }

            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.Double[] && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), (System.Double[])o3);
                return;
            }

            // Both integers are widened separately, so mixing Int16 and Int32, as in set("p",
            // (short)1, 2), still matches.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                return;
            }

            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.Int32[] && o4 == System.Reflection.Missing.Value) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), (System.Int32[])o3);
                return;
            }

            // Four-argument forms need integers in o2 and o3; only the type of o4 selects among
            // them. For example, set("p", 1, 2, "x") lands here.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.String) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (System.String)o4);
                return;
            }

            // set("p", 1, 2, 3.5) lands here; a Single 3.5f in o4 would not match and would throw.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Double) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (System.Double)o4);
                return;
            }

            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
                r.set((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                return;
            }

            // Reached for a null or non-string first argument, for a null anywhere a value is
            // tested, and for set("p") with only one argument, because a Missing.Value o2 matches
            // no branch.
            throw new System.ArgumentException("Invalid argument type for function: PhysicsProp.set");
        }

        /// <summary>
        /// Wraps the function setIndex of VelteLix.PhysicsPkg.PhysicsProp 
        /// </summary>

        public FenteVo.PhysicsProp setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {
            // In every setIndex branch o3 must be an integer, widened from Int16 if needed.
            // Three-argument forms need o4 omitted. For example, setIndex("p", "v", 0) calls
            // r.setIndex(string, string, int), and the returned object is wrapped in a new
            // PhysicsPropImpl.
            if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            // Unlike set, setIndex has no branch for two-dimensional arrays, so a String[,] or
            // Double[,] in o2 reaches the exception.
            if (o1 is System.String && o2 is System.String[] && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.String[])o2, System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            // Each successful branch wraps r's return value in a fresh wrapper, so two calls give
            // distinct wrapper objects even where Equals may hold.
            if (o1 is System.String && o2 is System.Boolean && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.Boolean)o2, System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            if (o1 is System.String && o2 is System.Double && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.Double)o2, System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            if (o1 is System.String && o2 is System.Double[] && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.Double[])o2, System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            // With o4 omitted, two integers mean an Int32 value in o2 and an Int32 in o3;
            // setIndex("p", 7, 0) lands here rather than at 797.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            if (o1 is System.String && o2 is System.Int32[] && (o3 is System.Int32 || o3 is System.Int16) && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.Int32[])o2, System.Convert.ToInt32(o3));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            // Four-argument forms exist only for String, Double and integer values. For example,
            // setIndex("p", "v", 0, 1) lands here.
            if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            if (o1 is System.String && o2 is System.Double && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, (System.Double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            // Three integers follow the name; all are widened independently with Convert.ToInt32.
            if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
                VelteLix.PhysicsPkg.PhysicsProp resultj = r.setIndex((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                FenteVo.PhysicsProp resulti = new PhysicsPropImpl(resultj);
                return resulti;
            }

            // Reached, among other cases, by four-argument calls whose o2 is a Boolean, String[],
            // Double[] or Int32[], since none of the four-argument branches accepts those types.
            throw new System.ArgumentException("Invalid argument type for function: PhysicsProp.setIndex");
        }

        /// <summary>
        /// Wraps the function active of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity active(System.Boolean flag)
        {
            // The cast throws InvalidCastException if the wrapped object is not a
            // VelteLix.ModelEntity. The result is wrapped as a ModelEntityImpl, so the caller gets
            // the ModelEntity interface rather than a PhysicsProp.
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).active(flag);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function author of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_author()
        {
            // The get_ prefix separates this no-argument read from the one-argument author
            // overload below, which returns a wrapped entity.
            return (System.String)((VelteLix.ModelEntity)r).author();        
        }

        /// <summary>
        /// Wraps the function author of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity author(System.String name)
        {
            // Like the other one-argument ModelEntity calls, this returns whatever r returns,
            // wrapped in a new ModelEntityImpl.
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function comments of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_comments()
        {
            return (System.String)((VelteLix.ModelEntity)r).comments();        
        }

        /// <summary>
        /// Wraps the function comments of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity comments(System.String comment)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function dateCreated of VelteLix.ModelEntity 
        /// </summary>

        public System.String dateCreated()
        {
            return (System.String)((VelteLix.ModelEntity)r).dateCreated();        
        }

        /// <summary>
        /// Wraps the function dateModified of VelteLix.ModelEntity 
        /// </summary>

        public System.String dateModified()
        {
            return (System.String)((VelteLix.ModelEntity)r).dateModified();        
        }

        /// <summary>
        /// Wraps the function docMarker of VelteLix.ModelEntity 
        /// </summary>

        public System.String docMarker([Optional] Object o1)
        {
            // An omitted argument arrives as Missing.Value and selects the no-argument overload on
            // r.
            if (o1 == System.Reflection.Missing.Value) {
                return ((VelteLix.ModelEntity)r).docMarker();
            }

            // A string argument is passed through to the one-argument overload.
            if (o1 is System.String) {
                return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
            }

            // Reached for null and for any non-string value, such as docMarker(null) or
            // docMarker(3).
            throw new System.ArgumentException("Invalid argument type for function: PhysicsProp.docMarker");
        }

        /// <summary>
        /// Wraps the function help of VelteLix.ModelEntity 
        /// </summary>

        public System.String help([Optional] Object o1)
        {
            // Same dispatch as docMarker: an omitted argument calls the no-argument overload.
            if (o1 == System.Reflection.Missing.Value) {
                return ((VelteLix.ModelEntity)r).help();
            }

            if (o1 is System.String) {
                return ((VelteLix.ModelEntity)r).help((System.String)o1);
            }

            // Null or non-string arguments reach this exception, as in docMarker.
            throw new System.ArgumentException("Invalid argument type for function: PhysicsProp.help");
        }

        /// <summary>
        /// Wraps the function icon of VelteLix.ModelEntity 
        /// </summary>

        public System.String icon()
        {
            return (System.String)((VelteLix.ModelEntity)r).icon();        
        }

        /// <summary>
        /// Wraps the function isActive of VelteLix.ModelEntity 
        /// </summary>

        public System.Boolean isActive()
        {
            return (System.Boolean)((VelteLix.ModelEntity)r).isActive();        
        }

        /// <summary>
        /// Wraps the function label of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_label()
        {
            return (System.String)((VelteLix.ModelEntity)r).label();        
        }

        /// <summary>
        /// Wraps the function label of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity label(System.String label)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function lastModifiedBy of VelteLix.ModelEntity 
        /// </summary>

        public System.String lastModifiedBy()
        {
            return (System.String)((VelteLix.ModelEntity)r).lastModifiedBy();        
        }

        /// <summary>
        /// Wraps the function model of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_model()
        {
            return (System.String)((VelteLix.ModelEntity)r).model();        
        }

        /// <summary>
        /// Wraps the function model of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity model(System.String modelTag)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function name of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_name()
        {
            return (System.String)((VelteLix.ModelEntity)r).name();        
        }

        /// <summary>
        /// Wraps the function name of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity name(System.String arg0)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function resetAuthor of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity resetAuthor(System.String name)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function scope of VelteLix.ModelEntity 
        /// </summary>

        public System.String scope()
        {
            return (System.String)((VelteLix.ModelEntity)r).scope();        
        }

        /// <summary>
        /// Wraps the function tag of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_tag()
        {
            return (System.String)((VelteLix.ModelEntity)r).tag();        
        }

        /// <summary>
        /// Wraps the function tag of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity tag(System.String tag)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function timeCreated of VelteLix.ModelEntity 
        /// </summary>

        public System.Int64 timeCreated()
        {
            // Returned as Int64, as r gives it; no conversion to a date happens in this class.
            return (System.Int64)((VelteLix.ModelEntity)r).timeCreated();        
        }

        /// <summary>
        /// Wraps the function timeModified of VelteLix.ModelEntity 
        /// </summary>

        public System.Int64 timeModified()
        {
            return (System.Int64)((VelteLix.ModelEntity)r).timeModified();        
        }

        /// <summary>
        /// Wraps the function version of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_version()
        {
            return (System.String)((VelteLix.ModelEntity)r).version();        
        }

        /// <summary>
        /// Wraps the function version of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity version(System.String version)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function ToString of java.lang.Object 
        /// </summary>

        public override System.String ToString()
        {
            // The text comes entirely from the wrapped object, so two wrappers around the same r
            // print the same.
            return (System.String)((System.Object)r).ToString();        
        }

        /// <summary>
        /// Wraps the function hashCode of java.lang.Object 
        /// </summary>

        public override System.Int32 GetHashCode()
        {
            // Delegating to r keeps the hash consistent with Equals, which also compares only the
            // wrapped objects.
            return (System.Int32)((System.Object)r).GetHashCode();        
        }

        /// <summary>
        /// Wraps the function equals of java.lang.Object 
        /// </summary>

        public override System.Boolean Equals(System.Object arg0)
        {
            // The `as` cast yields null both for a null argument and for an object of another
            // type, and both cases return false.
            FenteVo.PhysicsPropImpl arg0i = arg0 as FenteVo.PhysicsPropImpl;
            if (arg0i == null) {
                return false;            
            }
            // Equality is decided by the wrapped objects, so two distinct PhysicsPropImpl
            // instances around the same r are equal.
            return (System.Boolean)((System.Object)r).Equals((System.Object)arg0i.r);        
        }

        /// <summary>
        /// Wraps the function getContainer of VelteLix.PrimitiveModelEntity 
        /// </summary>

        public FenteVo.PrimitiveModelEntity getContainer()
        {
            // The cast throws InvalidCastException if r is not a VelteLix.PrimitiveModelEntity.
            // The container is returned as a new PrimitiveModelEntityImpl wrapper.
            VelteLix.PrimitiveModelEntity resultj = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            FenteVo.PrimitiveModelEntity resulti = new PrimitiveModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function getDisplayString of VelteLix.PrimitiveModelEntity 
        /// </summary>

        public System.String getDisplayString()
        {
            return (System.String)((VelteLix.PrimitiveModelEntity)r).getDisplayString();        
        }

        /// <summary>
        /// Wraps the function hasParam of VelteLix.ParameterContainer 
        /// </summary>

        public System.Boolean hasParam(System.String pname)
        {
            // r is cast to VelteLix.ParameterContainer for this call and the next; that cast
            // throws InvalidCastException if r does not implement it.
            return (System.Boolean)((VelteLix.ParameterContainer)r).hasParam(pname);        
        }

        /// <summary>
        /// Wraps the function param of VelteLix.ParameterContainer 
        /// </summary>

        public System.String[] param()
        {
            // Returns the parameter names as r gives them, without going through ConvertUtils.
            return (System.String[])((VelteLix.ParameterContainer)r).param();        
        }
    }
}
