/*
 * Exposes a VelteLix.MeshFeature to COM clients through the FenteVo MeshFeature interface,
 * forwarding every call to the one wrapped object held in r. A call that yields another VelteLix
 * object wraps it in a new FenteVo wrapper, so callers never hold the underlying object directly.
 * Status, property and entity members reach the underlying members by casting r to
 * GeomMeshFeature, PropFeature, ModelEntity or PrimitiveModelEntity at call time. Methods with
 * Optional Object parameters test the argument types in a fixed order to pick an underlying
 * overload, and throw ArgumentException when none matches. Equality and hashing defer to the
 * wrapped object.
 */
using System;
using VelteLix;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None means COM generates no class interface for this type, so COM clients
    /// see only the interfaces it implements, here MeshFeature.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MeshFeatureImpl : MeshFeature
    {     
        /// <summary>
        /// The single wrapped object, set once by the constructor and dereferenced by every member,
        /// so a wrapper built around null fails with NullReferenceException at its first call.
        /// </summary>
        private VelteLix.MeshFeature r;

        /// <summary>
        /// Internal, so COM clients cannot construct one directly; they get wrappers from methods
        /// such as create here and in MeshFeatureListImpl.
        /// </summary>
        internal MeshFeatureImpl(VelteLix.MeshFeature r)
        {
            this.r = r;
        }


        /// <summary>
        /// Each call builds a new wrapper around the underlying result, so two calls never return
        /// the same reference; compare results with Equals, which looks at the wrapped objects.
        /// </summary>
        public MeshFeature create(String tag, String oper)
        {
            VelteLix.MeshFeature retVal = r.create(tag, oper);
            MeshFeature retVal0 = new MeshFeatureImpl(retVal);
            return retVal0;
        }

    
        public void expand()
        {
            r.expand();
        }

    
        /// <summary>
        /// The returned MeshFeatureListImpl forwards to whatever list object r.feature() returned,
        /// not to a copy made here.
        /// </summary>
        public MeshFeatureList feature()
        {
            VelteLix.MeshFeatureList retVal = r.feature();
            MeshFeatureList retVal0 = new MeshFeatureListImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// Calls the one-argument overload r.feature(tag) and wraps the single feature it returns
        /// in a new MeshFeatureImpl.
        /// </summary>
        public MeshFeature get_feature(String tag)
        {
            VelteLix.MeshFeature retVal = r.feature(tag);
            MeshFeature retVal0 = new MeshFeatureImpl(retVal);
            return retVal0;
        }

    
        public void importData()
        {
            r.importData();
        }

    
        public MeshProblemFeatureList problem()
        {
            VelteLix.MeshProblemFeatureList retVal = r.problem();
            MeshProblemFeatureList retVal0 = new MeshProblemFeatureListImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// Same pattern as get_feature for problem entries: the result of the tagged overload
        /// r.problem(tag) is wrapped in MeshProblemFeatureImpl.
        /// </summary>
        public MeshProblemFeature get_problem(String tag)
        {
            VelteLix.MeshProblemFeature retVal = r.problem(tag);
            MeshProblemFeature retVal0 = new MeshProblemFeatureImpl(retVal);
            return retVal0;
        }

    
        public LocalSelection selection()
        {
            VelteLix.LocalSelection retVal = r.selection();
            LocalSelection retVal0 = new LocalSelectionImpl(retVal);
            return retVal0;
        }

    
        public LocalSelection get_selection(String name)
        {
            VelteLix.LocalSelection retVal = r.selection(name);
            LocalSelection retVal0 = new LocalSelectionImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// The status members from here to warnings cast r to VelteLix.GeomMeshFeature on every
        /// call; if the wrapped object is not of that type the cast throws InvalidCastException
        /// before any underlying call runs.
        /// </summary>
        public String[] errors()
        {
            return ((VelteLix.GeomMeshFeature)r).errors();
        }

    
        public bool hasError()
        {
            return ((VelteLix.GeomMeshFeature)r).hasError();
        }

    
        public bool hasProblem()
        {
            return ((VelteLix.GeomMeshFeature)r).hasProblem();
        }

    
        public bool hasWarning()
        {
            return ((VelteLix.GeomMeshFeature)r).hasWarning();
        }

    
        public bool isBuilt()
        {
            return ((VelteLix.GeomMeshFeature)r).isBuilt();
        }

    
        public String message()
        {
            return ((VelteLix.GeomMeshFeature)r).message();
        }

    
        public String[] problems()
        {
            return ((VelteLix.GeomMeshFeature)r).problems();
        }

    
        public String status()
        {
            return ((VelteLix.GeomMeshFeature)r).status();
        }

    
        public String[] warnings()
        {
            return ((VelteLix.GeomMeshFeature)r).warnings();
        }

    
        /// <summary>
        /// From here to setIndex members cast r to VelteLix.PropFeature; scalar and one-dimensional
        /// results are returned exactly as the underlying call gives them.
        /// </summary>
        public String[] getAllowedPropertyValues(String name)
        {
            return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
        }

    
        public bool getBoolean(String name)
        {
            return ((VelteLix.PropFeature)r).getBoolean(name);
        }

    
        public bool[] getBooleanArray(String name)
        {
            return ((VelteLix.PropFeature)r).getBooleanArray(name);
        }

    
        /// <summary>
        /// ConvertUtils.ja2a turns the underlying result into the rectangular bool[,] this method
        /// declares; the double, int and String matrix getters use the same conversion.
        /// </summary>
        public bool[,] getBooleanMatrix(String name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
        }

    
        public double getDouble(String name)
        {
            return ((VelteLix.PropFeature)r).getDouble(name);
        }

    
        public double[] getDoubleArray(String name)
        {
            return ((VelteLix.PropFeature)r).getDoubleArray(name);
        }

    
        public double[,] getDoubleMatrix(String name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
        }

    
        public int getEntryKeyIndex(String name, String key)
        {
            return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
        }

    
        public String[] getEntryKeys(String name)
        {
            return ((VelteLix.PropFeature)r).getEntryKeys(name);
        }

    
        public int getInt(String name)
        {
            return ((VelteLix.PropFeature)r).getInt(name);
        }

    
        public int[] getIntArray(String name)
        {
            return ((VelteLix.PropFeature)r).getIntArray(name);
        }

    
        public int[,] getIntMatrix(String name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
        }

    
        /// <summary>
        /// Selects one of four underlying overloads: (name), (name, String), (name, index) or
        /// (name, index, index). An argument a COM caller leaves out arrives as
        /// System.Reflection.Missing, and the checks use that to tell the shorter forms from the
        /// longer ones.
        /// </summary>
        public String getString([System.Runtime.InteropServices.Optional]Object o1, [System.Runtime.InteropServices.Optional]Object o2, [System.Runtime.InteropServices.Optional]Object o3)
        {
            if (((o1 is String) && (o2 is System.Reflection.Missing)) && (o3 is System.Reflection.Missing))
                return ((VelteLix.PropFeature)r).getString(((String)o1));

            if ((((o1 is String) && (o2 is String)) && (o3 is System.Reflection.Missing)))
                return ((VelteLix.PropFeature)r).getString(((String)o1), ((String)o2));


            // Example: getString("n", (short)2) fails the String test above, matches here, and
            // calls getString("n", 2) after Convert.ToInt32 widens the short.
            if (((o1 is String) && (o2 is int || o2 is short) && (o3 is System.Reflection.Missing)))
                return ((VelteLix.PropFeature)r).getString(((String)o1), Convert.ToInt32(o2));


            if ((((o1 is String) && (o2 is int || o2 is short) && (o3 is int || o3 is short))))
                return ((VelteLix.PropFeature)r).getString(((String)o1), Convert.ToInt32(o2), Convert.ToInt32(o3));


            // Reached for a null or non-String name, a long or double index, a third argument
            // given with the second left out, or any other unmatched combination.
            throw new System.ArgumentException("Invalid argument type for function: MeshFeature.getString");
        }

    
        public String[] getStringArray(String name)
        {
            return ((VelteLix.PropFeature)r).getStringArray(name);
        }

    
        public String[,] getStringMatrix(String name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
        }

    
        public String getType()
        {
            return ((VelteLix.PropFeature)r).getType();
        }

    
        public String getValueType(String name)
        {
            return ((VelteLix.PropFeature)r).getValueType(name);
        }

    
        public bool hasProperty(String name)
        {
            return ((VelteLix.PropFeature)r).hasProperty(name);
        }

    
        public bool hasSelection()
        {
            return ((VelteLix.PropFeature)r).hasSelection();
        }

    
        /// <summary>
        /// The result is a new PropFeatureImpl around whatever the underlying move returns, not
        /// this MeshFeatureImpl; remove and setEntry return the same kind of wrapper.
        /// </summary>
        public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition)
        {
            VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
            PropFeature retVal0 = new PropFeatureImpl(retVal);
            return retVal0;
        }

    
        public string[] properties()
        {
            return ((VelteLix.PropFeature)r).properties();
        }

    
        public PropFeature remove(String name, int index)
        {
            VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).remove(name, index);
            PropFeature retVal0 = new PropFeatureImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// Requires o1 to be a String and dispatches on the runtime type of o2, returning from the
        /// first branch that matches. A boxed value matches only its exact type, so float, long or
        /// decimal values fail every test and reach the ArgumentException, as does a null or
        /// omitted o2.
        /// </summary>
        public void set([System.Runtime.InteropServices.Optional]Object o1, [System.Runtime.InteropServices.Optional]Object o2)
        {
            if (((o1 is String) && (o2 is String)))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((String)o2));
                return;
            }

    
            if (((o1 is String) && (o2 is String[])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((String[])o2));
                return;
            }

    
            // ConvertUtils.a2ja turns the two-dimensional array into the form the underlying set
            // takes for matrices; the bool, double and int matrix branches do the same.
            if (((o1 is String) && (o2 is String[,])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ConvertUtils.a2ja(((String[,])o2)));
                return;
            }

    
            if (((o1 is String) && (o2 is bool)))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((bool)o2));
                return;
            }

    
            if (((o1 is String) && (o2 is bool[])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((bool[])o2));
                return;
            }

    
            if (((o1 is String) && (o2 is bool[,])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ConvertUtils.a2ja(((bool[,])o2)));
                return;
            }

    
            if (((o1 is String) && (o2 is double)))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((double)o2));
                return;
            }

    
            if (((o1 is String) && (o2 is double[])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((double[])o2));
                return;
            }

    
            if (((o1 is String) && (o2 is double[,])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ConvertUtils.a2ja(((double[,])o2)));
                return;
            }

    
            // Example: set("n", (short)7) matches here and calls set("n", 7); byte or long values
            // match no branch.
            if (((o1 is String) && (o2 is int || o2 is short)))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), Convert.ToInt32(o2));
                return;
            }

    
            if (((o1 is String) && (o2 is int[])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ((int[])o2));
                return;
            }

    
            if (((o1 is String) && (o2 is int[,])))
            {
                ((VelteLix.PropFeature)r).set(((String)o1), ConvertUtils.a2ja(((int[,])o2)));
                return;
            }

    
            throw new System.ArgumentException("Invalid argument type for function: MeshFeature.set");
        }

    
        /// <summary>
        /// o1 and o2 must be Strings, and the type of o3 picks the overload: String, bool, double,
        /// then int or short. No branch tests for Missing, so leaving o3 out ends at the exception.
        /// </summary>
        public PropFeature setEntry([System.Runtime.InteropServices.Optional]Object o1, [System.Runtime.InteropServices.Optional]Object o2, [System.Runtime.InteropServices.Optional]Object o3)
        {
            if ((((o1 is String) && (o2 is String) && (o3 is String)))) 
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry(((String)o1), ((String)o2), ((String)o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if ((((o1 is String) && (o2 is String) && (o3 is bool))))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry(((String)o1), ((String)o2), ((bool)o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if ((((o1 is String) && (o2 is String) && (o3 is double))))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry(((String)o1), ((String)o2), ((double)o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is String) && (o3 is int || o3 is short)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setEntry(((String)o1), ((String)o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            throw new System.ArgumentException("Invalid argument type for function: MeshFeature.setEntry");
        }

    
        /// <summary>
        /// Three-argument forms need o4 to be Missing and cover String, String[], bool, bool[],
        /// double, double[], int and int[] values at index o3. Four-argument forms take two
        /// indices, o3 and o4, and exist only for String, bool, double and int values. Example:
        /// setIndex("v", new double[] {1, 2}, 0, 1) matches nothing and throws.
        /// </summary>
        public PropFeature setIndex([System.Runtime.InteropServices.Optional]Object o1, [System.Runtime.InteropServices.Optional]Object o2, [System.Runtime.InteropServices.Optional]Object o3, [System.Runtime.InteropServices.Optional]Object o4)
        {
            if (((o1 is String) && (o2 is String) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((String)o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is String[]) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((String[])o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is bool) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((bool)o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is bool[]) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((bool[])o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is double) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((double)o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is double[]) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((double[])o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            // This branch comes after the String, bool and double tests, but each boxed value has
            // exactly one runtime type, so the order of these branches does not change which one
            // matches.
            if (((o1 is String) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), Convert.ToInt32(o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is int[]) && (o3 is int || o3 is short) && (o4 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((int[])o2), Convert.ToInt32(o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if ((((o1 is String) && (o2 is String) && (o3 is int || o3 is short) && (o4 is int || o4 is short))))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((String)o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if ((((o1 is String) && (o2 is bool) && (o3 is int || o3 is short) && (o4 is int || o4 is short))))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((bool)o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if ((((o1 is String) && (o2 is double) && (o3 is int || o3 is short) && (o4 is int || o4 is short))))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), ((double)o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

    
            if (((o1 is String) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.PropFeature)r).setIndex(((String)o1), Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

            throw new System.ArgumentException("Invalid argument type for function: MeshFeature.setIndex");
        }

    
        /// <summary>
        /// ModelEntity members cast r to VelteLix.ModelEntity. Setters return a new ModelEntityImpl
        /// around the underlying result rather than this wrapper, so a chained call continues on
        /// that ModelEntityImpl.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// get_author reads the value through the parameterless author(), while author(name) passes
        /// a value to the one-argument overload; comments, label, model, name, tag and version are
        /// split the same way.
        /// </summary>
        public String get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

    
        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

    
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

    
        public String dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

    
        /// <summary>
        /// Missing means the COM caller left o1 out and selects the parameterless overload; a
        /// String selects the one-argument form, and null or any other type throws. help below
        /// follows the same rule.
        /// </summary>
        public String docMarker([System.Runtime.InteropServices.Optional]Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)r).docMarker();

            if ((o1 is String))
                return ((VelteLix.ModelEntity)r).docMarker(((String)o1));


            throw new System.ArgumentException("Invalid argument type for function: MeshFeature.docMarker");
        }

    
        public String help([System.Runtime.InteropServices.Optional]Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)r).help();

            if ((o1 is String))
                return ((VelteLix.ModelEntity)r).help(((String)o1));


            throw new System.ArgumentException("Invalid argument type for function: MeshFeature.help");
        }

    
        public String icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

    
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

    
        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

    
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }

    
        public String get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }

    
        public ModelEntity model(String modelTag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

    
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }


        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }


        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }

    
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }

    
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }

    
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }

    
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }

    
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// ToString, GetHashCode and Equals all defer to r, so wrappers around the same underlying
        /// object print alike, hash alike and compare equal, which keeps hashing consistent with
        /// equality.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }

    
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

    
        public override bool Equals(Object obj)
        {
            // Only another MeshFeatureImpl can be equal; null, or a different wrapper type around
            // the same object, returns false.
            if ((!(obj is MeshFeatureImpl)))
                return false;

            MeshFeatureImpl obj2 = ((MeshFeatureImpl)obj);
            return r.Equals(obj2.r);
        }


        /// <summary>
        /// Casts r to VelteLix.PrimitiveModelEntity and wraps the container in
        /// PrimitiveModelEntityImpl, whatever its concrete type.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity retVal = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity retVal0 = new PrimitiveModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }

    }

}
