/*
 * Exposes a geometry defeature object from the VelteLix library to COM clients by holding one
 * VelteLix.GeomDefeature and forwarding every call to it. Calls that return VelteLix objects hand
 * back a fresh FenteVo wrapper (GeomFeatureImpl, PropFeatureImpl, ModelEntityImpl and similar)
 * around the result, so callers only see FenteVo types. Members whose signature takes [Optional]
 * object parameters choose the matching VelteLix overload from the runtime types of the arguments,
 * with omitted arguments arriving as Missing. Two-dimensional arrays pass through ConvertUtils in
 * both directions, and equality and hashing follow the wrapped object rather than the wrapper.
 */
using VelteLix;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// Class that wraps the Java class GeomDefeature
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
public class GeomDefeatureImpl : FenteVo.GeomDefeature
{
    /// <summary>
    /// The wrapped library object, assigned only in the constructor; every other member
    /// dereferences it, so a null here makes each call fail with NullReferenceException.
    /// </summary>
    private VelteLix.GeomDefeature r;
    /// <summary>
    /// Internal, so only code in this assembly can build the wrapper; the reference is stored as
    /// given, with no null check.
    /// </summary>
    internal GeomDefeatureImpl(VelteLix.GeomDefeature r)
    {
        this.r = r;
    }

        public FenteVo.GeomFeature delete(string tag)
        {
            // A new GeomFeatureImpl is built on every call, so two calls never return the same
            // wrapper instance, even for the same tag.
            VelteLix.GeomFeature rr= r.delete(tag);
            FenteVo.GeomFeature aa = new GeomFeatureImpl(rr);
            return aa;
        }

        public FenteVo.GeomFeature deleteAll(string tag)
        {
            VelteLix.GeomFeature rr= r.deleteAll(tag);
            FenteVo.GeomFeature aa = new GeomFeatureImpl(rr);
            return aa;
        }

        public FenteVo.GeomFeature create(string featureTag, string featureType)
        {
            VelteLix.GeomFeature rr= r.create(featureTag, featureType);
            FenteVo.GeomFeature aa = new GeomFeatureImpl(rr);
            return aa;
        }

        public FenteVo.GeomObjectGroupSelection detail()
        {
            VelteLix.GeomObjectGroupSelection rr= r.detail();
            FenteVo.GeomObjectGroupSelection aa = new GeomObjectGroupSelectionImpl(rr);
            return aa;
        }

        public void edgeDelete(int edge)
        {
            r.edgeDelete(edge);
        }

        public int edgeNew()
        {
            // The explicit cast gives the wrapped call's result the int type the COM interface
            // declares; vertexNew and getInt do the same.
            return (int)r.edgeNew();;
        }

        public void endVertexDisconnect(int edge)
        {
            r.endVertexDisconnect(edge);
        }

        public FenteVo.GeomFeatureList feature()
        {
            // Returns the whole feature list wrapped in a GeomFeatureListImpl; the single-feature
            // lookup is the get_feature member below.
            VelteLix.GeomFeatureList rr= r.feature();
            FenteVo.GeomFeatureList aa = new GeomFeatureListImpl(rr);
            return aa;
        }

        /// <summary>
        /// COM has no method overloading, so the wrapped object's one-argument feature(tag)
        /// overload is exposed under the get_ prefix, beside the no-argument feature() above.
        /// </summary>
        public FenteVo.GeomFeature get_feature(string tag)
        {
            VelteLix.GeomFeature rr= r.feature(tag);
            FenteVo.GeomFeature aa = new GeomFeatureImpl(rr);
            return aa;
        }

        public FenteVo.GeomFeature find()
        {
            VelteLix.GeomFeature rr= r.find();
            FenteVo.GeomFeature aa = new GeomFeatureImpl(rr);
            return aa;
        }

        public FenteVo.GeomSequence geom()
        {
            VelteLix.GeomSequence rr= r.geom();
            FenteVo.GeomSequence aa = new GeomSequenceImpl(rr);
            return aa;
        }

        public void importData()
        {
            r.importData();
        }

        public void importToTable()
        {
            r.importToTable();
        }

        public string[] objectNames()
        {
            return r.objectNames();;
        }

        public string[] outputSelection()
        {
            return r.outputSelection();;
        }

        public FenteVo.GeomProblemFeatureList problem()
        {
            // The list form returns a GeomProblemFeatureList wrapper, while get_problem below
            // looks up one problem feature by tag through the one-argument overload.
            VelteLix.GeomProblemFeatureList rr= r.problem();
            FenteVo.GeomProblemFeatureList aa = new GeomProblemFeatureListImpl(rr);
            return aa;
        }

        public FenteVo.GeomProblemFeature get_problem(string fTag)
        {
            VelteLix.GeomProblemFeature rr= r.problem(fTag);
            FenteVo.GeomProblemFeature aa = new GeomProblemFeatureImpl(rr);
            return aa;
        }

        public FenteVo.LocalSelection selection()
        {
            VelteLix.LocalSelection rr= r.selection();
            FenteVo.LocalSelection aa = new LocalSelectionImpl(rr);
            return aa;
        }

        /// <summary>
        /// The named overload returns a GeomObjectSelection, unlike selection() above, which
        /// returns a LocalSelection, so the two results get different wrapper types.
        /// </summary>
        public FenteVo.GeomObjectSelection get_selection(string name)
        {
            VelteLix.GeomObjectSelection rr= r.selection(name);
            FenteVo.GeomObjectSelection aa = new GeomObjectSelectionImpl(rr);
            return aa;
        }

        public void startVertexDisconnect(int edge)
        {
            r.startVertexDisconnect(edge);
        }

        public void updateCadParamTable(bool addParameters, bool overwriteValues)
        {
            r.updateCadParamTable(addParameters, overwriteValues);
        }

        public void vertexDelete(int vertex)
        {
            r.vertexDelete(vertex);
        }

        public int vertexNew()
        {
            return (int)r.vertexNew();;
        }

        public void vertexSnap(int vertex)
        {
            r.vertexSnap(vertex);
        }

        public string[] errors()
        {
            return r.errors();;
        }

        public bool hasError()
        {
            return r.hasError();;
        }

        public bool hasProblem()
        {
            return r.hasProblem();;
        }

        public bool hasWarning()
        {
            return r.hasWarning();;
        }

        public bool isBuilt()
        {
            return r.isBuilt();;
        }

        public string message()
        {
            return r.message();;
        }

        public string[] problems()
        {
            return r.problems();;
        }

        public string status()
        {
            return r.status();;
        }

        public string[] warnings()
        {
            return r.warnings();;
        }

        public string[] getAllowedPropertyValues(string name)
        {
            return r.getAllowedPropertyValues(name);;
        }

        public bool getBoolean(string name)
        {
            return r.getBoolean(name);;
        }

        public bool[] getBooleanArray(string name)
        {
            return r.getBooleanArray(name);;
        }

        public bool[,] getBooleanMatrix(string name)
        {
            // The wrapped matrix result is passed through ConvertUtils.ja2a to produce the
            // rectangular bool[,] the interface returns; getDoubleMatrix, getIntMatrix and
            // getStringMatrix follow the same path.
            return ConvertUtils.ja2a(r.getBooleanMatrix(name));;
        }

        public double getDouble(string name)
        {
            return r.getDouble(name);;
        }

        public double[] getDoubleArray(string name)
        {
            return r.getDoubleArray(name);;
        }

        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getDoubleMatrix(name));;
        }

        public int getEntryKeyIndex(string name, string key)
        {
            return r.getEntryKeyIndex(name, key);;
        }

        public string[] getEntryKeys(string name)
        {
            return r.getEntryKeys(name);;
        }

        public int getInt(string name)
        {
            return (int)r.getInt(name);;
        }

        public int[] getIntArray(string name)
        {
            return r.getIntArray(name);;
        }

        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getIntMatrix(name));;
        }

        /// <summary>
        /// Stands in for the wrapped object's getString overloads: the number of arguments is read
        /// from which parameters are Missing, and their types pick the overload. Index arguments
        /// may be int or short and are widened with Convert.ToInt32. For example getString("p",
        /// (short)2) fails the first two tests and matches the third, calling r.getString("p", 2).
        /// </summary>
        public string getString([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if(o1 is string && o2 is Missing && o3 is Missing)
            {
                return r.getString((string)o1);;
            } else if(o1 is string && o2 is string && o3 is Missing)
            {
                return r.getString((string)o1, (string)o2);;
            } else if(o1 is string && (o2 is int || o2 is short) && o3 is Missing)
            {
                return r.getString((string)o1, Convert.ToInt32(o2));;
            } else if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                return r.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));;
            }
            // Reached when no branch matches, for example a string followed by a double, or a null
            // argument, since null is neither a string nor Missing.
            throw new System.ArgumentException("Invalid argument type for function: GeomDefeature.getString");
        }

        public string[] getStringArray(string name)
        {
            return r.getStringArray(name);;
        }

        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getStringMatrix(name));;
        }

        public string getType()
        {
            return r.getType();;
        }

        public string getValueType(string name)
        {
            return r.getValueType(name);;
        }

        public bool hasProperty(string name)
        {
            return r.hasProperty(name);;
        }

        public bool hasSelection()
        {
            return r.hasSelection();;
        }

        /// <summary>
        /// The four arguments are forwarded unchanged with no check here, so any index handling
        /// happens in the wrapped call; its result comes back inside a new PropFeatureImpl.
        /// </summary>
        public FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            VelteLix.PropFeature rr= r.move(name, firstIndex, lastIndex, newPosition);
            FenteVo.PropFeature aa = new PropFeatureImpl(rr);
            return aa;
        }

        public string[] properties()
        {
            return r.properties();;
        }

        public FenteVo.PropFeature remove(string name, int index)
        {
            VelteLix.PropFeature rr= r.remove(name, index);
            FenteVo.PropFeature aa = new PropFeatureImpl(rr);
            return aa;
        }

        /// <summary>
        /// Picks the wrapped set overload from the runtime type of the value: string, bool, double
        /// and integer scalars, their one-dimensional arrays, and two-dimensional arrays, which are
        /// converted with ConvertUtils.a2ja before forwarding. Each branch returns straight after
        /// its call, so only one overload runs. For example set("n", new double[,] {{1, 2}}) fails
        /// the scalar and one-dimensional double tests and takes the double[,] branch.
        /// </summary>
        public void set([Optional]object o1, [Optional]object o2)
        {
            if(o1 is string && o2 is string)
            {
                r.set((string)o1, (string)o2);
                return;
            } else if(o1 is string && o2 is string[])
            {
                r.set((string)o1, (string[])o2);
                return;
            } else if(o1 is string && o2 is string[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
                return;
            } else if(o1 is string && o2 is bool)
            {
                r.set((string)o1, (bool)o2);
                return;
            } else if(o1 is string && o2 is bool[])
            {
                r.set((string)o1, (bool[])o2);
                return;
            } else if(o1 is string && o2 is bool[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
                return;
            } else if(o1 is string && o2 is double)
            {
                r.set((string)o1, (double)o2);
                return;
            } else if(o1 is string && o2 is double[])
            {
                r.set((string)o1, (double[])o2);
                return;
            } else if(o1 is string && o2 is double[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
                return;
            } else if(o1 is string && o2 is int || o2 is short)
            {
                r.set((string)o1, Convert.ToInt32(o2));
                return;
            } else if(o1 is string && o2 is int[])
            {
                r.set((string)o1, (int[])o2);
                return;
            } else if(o1 is string && o2 is int[,])
            {
                r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
                return;
            }
            // A call that omits the value leaves o2 as Missing, which matches none of the branches
            // and ends here.
            throw new System.ArgumentException("Invalid argument type for function: GeomDefeature.set");
        }

        /// <summary>
        /// The first two arguments are passed as strings and the runtime type of o3 (string, bool,
        /// double or integer) selects the wrapped overload. Omitting o3 leaves it as Missing, which
        /// fails every test and ends at the ArgumentException.
        /// </summary>
        public FenteVo.PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            if(o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature rr= r.setEntry((string)o1, (string)o2, (string)o3);
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is string && o3 is bool)
            {
                VelteLix.PropFeature rr= r.setEntry((string)o1, (string)o2, (bool)o3);
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is string && o3 is double)
            {
                VelteLix.PropFeature rr= r.setEntry((string)o1, (string)o2, (double)o3);
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is string && o3 is int || o3 is short)
            {
                VelteLix.PropFeature rr= r.setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomDefeature.setEntry");
        }

        /// <summary>
        /// Two shapes are accepted: with o4 omitted, o2 is the value and o3 a single index; with o4
        /// given, o2 must be a string, bool, double or integer scalar and o3 and o4 are two
        /// indices. Array values are taken only in the three-argument form. Because each branch
        /// tests o4 for Missing or for an integer, the two groups never overlap: setIndex("p", 1.5,
        /// 2, 3) skips the earlier double branch and calls r.setIndex("p", 1.5, 2, 3).
        /// </summary>
        public FenteVo.PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
        {
            if(o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            } else if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature rr= r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                FenteVo.PropFeature aa = new PropFeatureImpl(rr);
                return aa;
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomDefeature.setIndex");
        }

        /// <summary>
        /// Setter-style members such as active, author, label and tag return the wrapped call's
        /// result inside a new ModelEntityImpl rather than returning this wrapper.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity rr= r.active(flag);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        /// <summary>
        /// The no-argument author() reader is exposed as get_author beside the author(name) member
        /// below; comments, label, model, name, tag and version are split the same way.
        /// </summary>
        public string get_author()
        {
            return r.author();;
        }

        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity rr= r.author(name);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string get_comments()
        {
            return r.comments();;
        }

        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity rr= r.comments(comment);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string dateCreated()
        {
            return r.dateCreated();;
        }

        public string dateModified()
        {
            return r.dateModified();;
        }

        /// <summary>
        /// Missing selects the no-argument overload and a string the one-argument overload; null or
        /// any other type throws ArgumentException. help below uses the same dispatch.
        /// </summary>
        public string docMarker([Optional]object o1)
        {
            if(o1 is Missing)
            {
                return r.docMarker();;
            } else if(o1 is string)
            {
                return r.docMarker((string)o1);;
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomDefeature.docMarker");
        }

        public string help([Optional]object o1)
        {
            if(o1 is Missing)
            {
                return r.help();;
            } else if(o1 is string)
            {
                return r.help((string)o1);;
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomDefeature.help");
        }

        public string icon()
        {
            return r.icon();;
        }

        public bool isActive()
        {
            return r.isActive();;
        }

        public string get_label()
        {
            return r.label();;
        }

        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity rr= r.label(label);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string lastModifiedBy()
        {
            return r.lastModifiedBy();;
        }

        public string get_model()
        {
            return r.model();;
        }

        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity rr= r.model(modelTag);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string get_name()
        {
            return r.name();;
        }

        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity rr= r.name(arg0);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity rr= r.resetAuthor(name);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public string scope()
        {
            return r.scope();;
        }

        public string get_tag()
        {
            return r.tag();;
        }

        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity rr= r.tag(tag);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public long timeCreated()
        {
            return r.timeCreated();;
        }

        public long timeModified()
        {
            return r.timeModified();;
        }

        public string get_version()
        {
            return r.version();;
        }

        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity rr= r.version(version);
            FenteVo.ModelEntity aa = new ModelEntityImpl(rr);
            return aa;
        }

        public override string ToString()
        {
            return r.ToString();;
        }

        /// <summary>
        /// Hashing comes from the wrapped object, matching Equals below, so wrappers that compare
        /// equal also hash alike and behave consistently as dictionary or set keys.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();;
        }

        public override bool Equals(Object obj)
        {
            // The as cast yields null for a null argument or any other type, including other
            // wrapper classes, so only another GeomDefeatureImpl can be equal, and then only if
            // the wrapped objects' Equals says so.
            GeomDefeatureImpl ti = obj as GeomDefeatureImpl;
            if (ti == null) {
                return false;
            }
            return r.Equals(ti.r);
        }

        public FenteVo.PrimitiveModelEntity getContainer()
        {
            // The container comes back as a PrimitiveModelEntity and is wrapped in a new
            // PrimitiveModelEntityImpl on each call.
            VelteLix.PrimitiveModelEntity rr= r.getContainer();
            FenteVo.PrimitiveModelEntity aa = new PrimitiveModelEntityImpl(rr);
            return aa;
        }

        public string getDisplayString()
        {
            return r.getDisplayString();;
        }

    }
}
