/*
 * Adapts one VelteLix.GeomFeature object for COM clients by forwarding each call to the wrapped
 * object held in r and wrapping any returned model object in the matching FenteVo Impl class.
 * Members beyond GeomFeature's own reach r by casting it at the call to VelteLix.GeomMeshFeature,
 * PropFeature, ModelEntity, PrimitiveModelEntity or SelectionEntity, so any such call throws
 * InvalidCastException if r is not of that type. Methods that take [Optional] object parameters
 * choose a wrapped overload from the runtime types of the arguments, treat Missing as an omitted
 * argument, and throw ArgumentException when no combination matches. A new wrapper is created on
 * every call, and wrappers compare equal through the object they wrap.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None, COM sees no generated class interface, so clients reach this
    /// object only through the interfaces it implements, here GeomFeature.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomFeatureImpl : GeomFeature
    {
        /// <summary>
        /// Every member forwards to this object. Only the constructor sets it, so all wrappers
        /// built around the same object act on that one object.
        /// </summary>
        VelteLix.GeomFeature r; 
        /// <summary>
        /// Internal, so only code in this assembly can create a wrapper. The constructor stores r
        /// as given, and every later call dereferences it, so a null here first shows up as a
        /// NullReferenceException on the first member called.
        /// </summary>
        internal GeomFeatureImpl(VelteLix.GeomFeature r)
        {  
            this.r = r;
        }
        /// <summary>
        /// The wrapped feature does the creating, and the result goes into a new GeomFeatureImpl,
        /// so the caller always gets a new wrapper object separate from this one.
        /// </summary>
        public GeomFeature create(string featureTag, string featureType)
        {
            return new GeomFeatureImpl(this.r.create(featureTag, featureType));
        }
        public GeomObjectGroupSelection detail()
        {
            return new GeomObjectGroupSelectionImpl(this.r.detail());
        }
        /// <summary>
        /// Edges and vertices are identified by the int values the wrapped object hands out, for
        /// example from edgeNew. Those values pass through here unchanged.
        /// </summary>
        public void edgeDelete(int edge)
        {
            this.r.edgeDelete(edge);
        }
        public int edgeNew()
        {
            return this.r.edgeNew();
        }
        public void endVertexDisconnect(int edge)
        {
            this.r.endVertexDisconnect(edge);
        }
        /// <summary>
        /// Wraps the whole feature list. get_feature(tag) below calls the same wrapped member with
        /// a tag and wraps the single feature it returns instead.
        /// </summary>
        public GeomFeatureList feature()
        {
            return new GeomFeatureListImpl(this.r.feature());
        }
        public GeomFeature get_feature(string tag)
        {
            return new GeomFeatureImpl(this.r.feature(tag));
        }
        public GeomFeature find()
        {
            return new GeomFeatureImpl(this.r.find());
        }
        public GeomSequence geom()
        {
            return new GeomSequenceImpl(this.r.geom());
        }
        public void importData()
        {
            this.r.importData();
        }
        public void importToTable()
        {
            this.r.importToTable();
        }
        /// <summary>
        /// The array returned by the wrapped call goes straight back to the caller.
        /// </summary>
        public string[] objectNames()
        {
            return this.r.objectNames();
        }
        public string[] outputSelection()
        {
            return this.r.outputSelection();
        }
        public GeomProblemFeatureList problem()
        {
            return new GeomProblemFeatureListImpl(this.r.problem());
        }
        public GeomProblemFeature get_problem(string fTag)
        {
            return new GeomProblemFeatureImpl(this.r.problem(fTag));
        }
        /// <summary>
        /// Unlike get_selection, this calls the parameterless selection() through a cast to
        /// VelteLix.SelectionEntity and wraps the result as a LocalSelection. The cast throws
        /// InvalidCastException if r is not a SelectionEntity.
        /// </summary>
        public LocalSelection selection()
        {
            return new LocalSelectionImpl(((VelteLix.SelectionEntity)this.r).selection());
        }
        public GeomObjectSelection get_selection(string name)
        {
            return new GeomObjectSelectionImpl(this.r.selection(name));
        }
        public void startVertexDisconnect(int edge)
        {
            this.r.startVertexDisconnect(edge);
        }
        public void updateCadParamTable(bool addParameters, bool overwriteValues)
        {
            this.r.updateCadParamTable(addParameters, overwriteValues);
        }
        public void vertexDelete(int vertex)
        {
            this.r.vertexDelete(vertex);
        }
        public int vertexNew()
        {
            return this.r.vertexNew();
        }
        public void vertexSnap(int vertex)
        {
            this.r.vertexSnap(vertex);
        }
        /// <summary>
        /// This member and the status members after it cast r to VelteLix.GeomMeshFeature on every
        /// call. The cast is checked each time, so a feature that is not a GeomMeshFeature throws
        /// InvalidCastException here, not when the wrapper is built.
        /// </summary>
        public string[] errors()
        {
            return ((VelteLix.GeomMeshFeature)this.r).errors();
        }
        public bool hasError()
        {
            return ((VelteLix.GeomMeshFeature)this.r).hasError();
        }
        public bool hasProblem()
        {
            return ((VelteLix.GeomMeshFeature)this.r).hasProblem();
        }
        public bool hasWarning()
        {
            return ((VelteLix.GeomMeshFeature)this.r).hasWarning();
        }
        public bool isBuilt()
        {
            return ((VelteLix.GeomMeshFeature)this.r).isBuilt();
        }
        public string message()
        {
            return ((VelteLix.GeomMeshFeature)this.r).message();
        }
        public string[] problems()
        {
            return ((VelteLix.GeomMeshFeature)this.r).problems();
        }
        public string status()
        {
            return ((VelteLix.GeomMeshFeature)this.r).status();
        }
        public string[] warnings()
        {
            return ((VelteLix.GeomMeshFeature)this.r).warnings();
        }
        /// <summary>
        /// From here on the property accessors cast r to VelteLix.PropFeature on every call. Scalar
        /// and one-dimensional results pass straight through.
        /// </summary>
        public string[] getAllowedPropertyValues(string name)
        {
            return ((VelteLix.PropFeature)this.r).getAllowedPropertyValues(name);
        }
        public bool getBoolean(string name)
        {
            return ((VelteLix.PropFeature)this.r).getBoolean(name);
        }
        public bool[] getBooleanArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getBooleanArray(name);
        }
        /// <summary>
        /// ConvertUtils.ja2a turns the result of the wrapped getBooleanMatrix into the rectangular
        /// bool[,] this interface declares. The double, int and string matrix getters below do the
        /// same.
        /// </summary>
        public bool[,] getBooleanMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getBooleanMatrix(name));
        }
        public double getDouble(string name)
        {
            return ((VelteLix.PropFeature)this.r).getDouble(name);
        }
        public double[] getDoubleArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getDoubleArray(name);
        }
        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getDoubleMatrix(name));
        }
        public int getEntryKeyIndex(string name, string key)
        {
            return ((VelteLix.PropFeature)this.r).getEntryKeyIndex(name, key);
        }
        public string[] getEntryKeys(string name)
        {
            return ((VelteLix.PropFeature)this.r).getEntryKeys(name);
        }
        public int getInt(string name)
        {
            return ((VelteLix.PropFeature)this.r).getInt(name);
        }
        public int[] getIntArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getIntArray(name);
        }
        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getIntMatrix(name));
        }
        /// <summary>
        /// Chooses an overload from the runtime types of the optional arguments, where Missing
        /// marks an argument the caller left out. The accepted shapes are (name), (name, string),
        /// (name, index) and (name, index, index). An index may be an int or a short and is widened
        /// with Convert.ToInt32, so getString("p", (short)2) calls getString("p", 2). Any other
        /// shape throws ArgumentException, including a null, a long or a double index, since is
        /// tests are false for null.
        /// </summary>
        public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is Missing && o3 is Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1);
            }
            if (o1 is string && o2 is string && o3 is Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1, (string)o2);
            }
            if (o1 is string && (o2 is int || o2 is short) && o3 is Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1, Convert.ToInt32(o2));
            }
            if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeature.getString");
        }
        public string[] getStringArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getStringArray(name);
        }
        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getStringMatrix(name));
        }
        public string getType()
        {
            return ((VelteLix.PropFeature)this.r).getType();
        }
        public string getValueType(string name)
        {
            return ((VelteLix.PropFeature)this.r).getValueType(name);
        }
        public bool hasProperty(string name)
        {
            return ((VelteLix.PropFeature)this.r).hasProperty(name);
        }
        public bool hasSelection()
        {
            return ((VelteLix.PropFeature)this.r).hasSelection();
        }
        /// <summary>
        /// Returns a new PropFeatureImpl around the wrapped result, not this wrapper. remove below
        /// works the same way.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            return new PropFeatureImpl(((VelteLix.PropFeature)this.r).move(name, firstIndex, lastIndex, newPosition));
        }
        public string[] properties()
        {
            return ((VelteLix.PropFeature)this.r).properties();
        }
        public PropFeature remove(string name, int index)
        {
            return new PropFeatureImpl(((VelteLix.PropFeature)this.r).remove(name, index));
        }
        /// <summary>
        /// Chooses the wrapped set overload from the runtime type of the value: string, bool,
        /// double or int (short is widened), each also as a one-dimensional array or a rectangular
        /// matrix. Matrices go through ConvertUtils.a2ja first. Only these exact types match, so
        /// set("h", 3) reaches the int overload and set("h", 3.0) the double one. A float, long,
        /// decimal or null value fails every test and throws ArgumentException.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2)
        {
            // The cast runs before any argument is checked, so a feature that is not a PropFeature
            // throws InvalidCastException even when the arguments would also have been rejected.
            VelteLix.PropFeature p = (VelteLix.PropFeature)this.r;
            if (o1 is string && o2 is string)
            {
                p.set((string)o1, (string)o2);
                return;
            }
            if (o1 is string && o2 is string[])
            {
                p.set((string)o1, (string[])o2);
                return;
            }
            if (o1 is string && o2 is string[,])
            {
                p.set((string)o1, ConvertUtils.a2ja((string[,])o2));
                return;
            }
            if (o1 is string && o2 is bool)
            {
                p.set((string)o1, (bool)o2);
                return;
            }
            if (o1 is string && o2 is bool[])
            {
                p.set((string)o1, (bool[])o2);
                return;
            }
            if (o1 is string && o2 is bool[,])
            {
                p.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
                return;
            }
            if (o1 is string && o2 is double)
            {
                p.set((string)o1, (double)o2);
                return;
            }
            if (o1 is string && o2 is double[])
            {
                p.set((string)o1, (double[])o2);
                return;
            }
            if (o1 is string && o2 is double[,])
            {
                p.set((string)o1, ConvertUtils.a2ja((double[,])o2));
                return;
            }
            // A boxed short is accepted here and widened, so a 16-bit integer sets an int
            // property.
            if (o1 is string && (o2 is int || o2 is short))
            {
                p.set((string)o1, Convert.ToInt32(o2));
                return;
            }
            if (o1 is string && o2 is int[])
            {
                p.set((string)o1, (int[])o2);
                return;
            }
            if (o1 is string && o2 is int[,])
            {
                p.set((string)o1, ConvertUtils.a2ja((int[,])o2));
                return;
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeature.set");
        }
        /// <summary>
        /// Only the third argument's type decides the overload, and the first two must both be
        /// strings. A string, bool, double or int/short value selects the matching setEntry. Any
        /// other shape throws ArgumentException, including an omitted value.
        /// </summary>
        public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            VelteLix.PropFeature p = (VelteLix.PropFeature)this.r;
            if (o1 is string && o2 is string && o3 is string)
            {
                return new PropFeatureImpl(p.setEntry((string)o1, (string)o2, (string)o3));
            }
            if (o1 is string && o2 is string && o3 is bool)
            {
                return new PropFeatureImpl(p.setEntry((string)o1, (string)o2, (bool)o3));
            }
            if (o1 is string && o2 is string && o3 is double)
            {
                return new PropFeatureImpl(p.setEntry((string)o1, (string)o2, (double)o3));
            }
            if (o1 is string && o2 is string && (o3 is int || o3 is short))
            {
                return new PropFeatureImpl(p.setEntry((string)o1, (string)o2, Convert.ToInt32(o3)));
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeature.setEntry");
        }
        /// <summary>
        /// The three-argument forms need o4 to be Missing and accept a scalar or one-dimensional
        /// array value with one index. The four-argument forms accept only scalar values with two
        /// indices. For example, setIndex("p", 2.5, 1, 0) takes the two-index double branch, while
        /// setIndex("p", new double[]{1}, 1, 0) matches no branch and throws ArgumentException.
        /// </summary>
        public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            VelteLix.PropFeature p = (VelteLix.PropFeature)this.r;
            // These flags are computed once because several branches test them. Each flag accepts
            // an int or a short, which Convert.ToInt32 widens later.
            bool index3 = o3 is int || o3 is short;
            bool index4 = o4 is int || o4 is short;
            bool intValue = o2 is int || o2 is short;
            if (o1 is string && o2 is string && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (string)o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is string[] && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is bool && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is bool[] && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is double && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (double)o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is double[] && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && intValue && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is int[] && index3 && o4 is Missing)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3)));
            }
            if (o1 is string && o2 is string && index3 && index4)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4)));
            }
            if (o1 is string && o2 is bool && index3 && index4)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4)));
            }
            if (o1 is string && o2 is double && index3 && index4)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4)));
            }
            if (o1 is string && intValue && index3 && index4)
            {
                return new PropFeatureImpl(p.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4)));
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeature.setIndex");
        }
        /// <summary>
        /// The ModelEntity members from here on cast r to VelteLix.ModelEntity on every call.
        /// Setters like this one return a new ModelEntityImpl around the wrapped result, so a
        /// chained call continues through the ModelEntity interface, not GeomFeature.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).active(flag));
        }
        /// <summary>
        /// Reads the value, and author(string) below is the matching setter. The other get_ members
        /// pair with their setters the same way.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)this.r).author();
        }
        public ModelEntity author(string name)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).author(name));
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity)this.r).comments();
        }
        public ModelEntity comments(string comment)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).comments(comment));
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)this.r).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity)this.r).dateModified();
        }
        /// <summary>
        /// Missing selects the parameterless wrapped overload and a string selects the one-argument
        /// overload. A null or any other type throws ArgumentException, and help below follows the
        /// same rule.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeature.docMarker");
        }
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeature.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity)this.r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)this.r).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity)this.r).label();
        }
        public ModelEntity label(string label)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).label(label));
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)this.r).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity)this.r).model();
        }
        public ModelEntity model(string modelTag)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).model(modelTag));
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity)this.r).name();
        }
        public ModelEntity name(string arg0)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).name(arg0));
        }
        public ModelEntity resetAuthor(string name)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).resetAuthor(name));
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity)this.r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)this.r).tag();
        }
        public ModelEntity tag(string tag)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).tag(tag));
        }
        /// <summary>
        /// The long the wrapped object returns passes through unchanged.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)this.r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)this.r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)this.r).version();
        }
        public ModelEntity version(string version)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).version(version));
        }
        public override string ToString()
        {
            return this.r.ToString();
        }
        /// <summary>
        /// Hashing and equality both go to the wrapped object. Two wrappers around the same object
        /// therefore hash alike and compare equal, which keeps them consistent as dictionary keys
        /// or set members.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }
        /// <summary>
        /// Returns false for null or for anything that is not a GeomFeatureImpl; otherwise it
        /// compares the wrapped objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            GeomFeatureImpl other = obj as GeomFeatureImpl;
            if (other == null)
            {
                return false;
            }
            return this.r.Equals(other.r);
        }
        /// <summary>
        /// The container is reached through a cast to VelteLix.PrimitiveModelEntity and comes back
        /// wrapped as a PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            return new PrimitiveModelEntityImpl(((VelteLix.PrimitiveModelEntity)this.r).getContainer());
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
        }
    }
}
