/*
 * Exposes a VelteLix.ExtraDimFeature to COM clients. Each call is forwarded to the wrapped object
 * r, and any library entity that comes back is wrapped in a new COM wrapper. Property access is
 * typed: separate getters return scalars, one-dimensional arrays or rectangular matrices. Matrices
 * go through ConvertUtils.ja2a on the way out and ConvertUtils.a2ja on the way in. The overloaded
 * calls getString, set, setEntry, setIndex, docMarker and help take optional object parameters.
 * They test the runtime type of each argument against a fixed list of patterns, using
 * System.Reflection.Missing for omitted arguments, and throw ArgumentException when nothing
 * matches. Apart from r the wrapper holds no state, so calls may be made in any order.
 */
using VelteLix;
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// COM wrapper around a VelteLix.ExtraDimFeature. Members cast r to the base type that
    /// declares each call: SelectionEntity, PropFeature, ModelEntity or PrimitiveModelEntity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ExtraDimFeatureImpl : ExtraDimFeature
    {
        /// <summary>
        /// The wrapped feature. It is set once by the constructor and is used by every member,
        /// including GetHashCode and Equals.
        /// </summary>
        private VelteLix.ExtraDimFeature r;

        /// <summary>
        /// Only this assembly creates instances. r is stored without a null check, so a null makes
        /// every later member throw NullReferenceException.
        /// </summary>
        internal ExtraDimFeatureImpl(VelteLix.ExtraDimFeature r)
        {
            this.r = r;
        }

        /// <summary>
        /// The no-argument selection() is declared on SelectionEntity. The named form below calls
        /// ExtraDimFeature's own overload and is published to COM as get_selection.
        /// </summary>
        public LocalSelection selection()
        {
            VelteLix.LocalSelection _return1 = ((VelteLix.SelectionEntity)r).selection();
            LocalSelection _result1 = new LocalSelectionImpl(_return1);
            return _result1;
        }

        public LocalSelection get_selection(string name)
        {
            VelteLix.LocalSelection _return1 = r.selection((string)name);
            LocalSelection _result1 = new LocalSelectionImpl(_return1);
            return _result1;
        }

        public string[] getAllowedPropertyValues(String name)
        {
            String[] _result1 = ((VelteLix.PropFeature)r).getAllowedPropertyValues((string)name);
            return _result1;
        }

        public Boolean getBoolean(String name)
        {
            bool _result1 = ((VelteLix.PropFeature)r).getBoolean((string)name);
            return _result1;
        }

        public bool[] getBooleanArray(String name)
        {
            bool[] _result1 = ((VelteLix.PropFeature)r).getBooleanArray((string)name);
            return _result1;
        }

        /// <summary>
        /// The library's matrix result is passed through ConvertUtils.ja2a so that COM receives a
        /// rectangular bool[,]. The double, int and string matrix getters follow the same path.
        /// </summary>
        public bool[,] getBooleanMatrix(String name)
        {
            bool[,] _result1 = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix((string)name));
            return _result1;
        }

        public Double getDouble(String name)
        {
            double _result1 = ((VelteLix.PropFeature)r).getDouble((string)name);
            return _result1;
        }

        public double[] getDoubleArray(String name)
        {
            double[] _result1 = ((VelteLix.PropFeature)r).getDoubleArray((string)name);
            return _result1;
        }

        public double[,] getDoubleMatrix(String name)
        {
            double[,] _result1 = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix((string)name));
            return _result1;
        }

        /// <summary>
        /// Key lookups go to PropFeature. The wrapper passes the library's index back as it is,
        /// with no check or translation.
        /// </summary>
        public int getEntryKeyIndex(String name, String key)
        {
            int _result1 = ((VelteLix.PropFeature)r).getEntryKeyIndex((string)name, (string)key);
            return _result1;
        }

        public string[] getEntryKeys(String name)
        {
            String[] _result1 = ((VelteLix.PropFeature)r).getEntryKeys((string)name);
            return _result1;
        }

        public int getInt(String name)
        {
            int _result1 = ((VelteLix.PropFeature)r).getInt((string)name);
            return _result1;
        }

        public int[] getIntArray(String name)
        {
            int[] _result1 = ((VelteLix.PropFeature)r).getIntArray((string)name);
            return _result1;
        }

        public int[,] getIntMatrix(String name)
        {
            int[,] _result1 = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix((string)name));
            return _result1;
        }

        /// <summary>
        /// The first argument must be the property name. Omitting both o2 and o3 calls
        /// getString(name). A string o2 calls getString(name, string). One integer calls
        /// getString(name, int), and two integers call getString(name, int, int).
        /// </summary>
        public String getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.PropFeature)r).getString((string)o1);
                return _result1;
            }
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.PropFeature)r).getString((string)o1, (string)o2);
                return _result1;
            }
            // A boxed Int16 is accepted along with Int32 and widened by Convert.ToInt32. For
            // example, getString("p", (short)3) reaches the library as getString("p", 3). An
            // Int64, Byte or Double index matches no branch and throws.
            if (o1 is string && (o2 is Int32 || o2 is Int16) && o3 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.PropFeature)r).getString((string)o1, Convert.ToInt32(o2));
                return _result1;
            }
            // A string o2 together with a supplied o3 matches none of the branches, so
            // getString("p", "k", 1) throws ArgumentException.
            if (o1 is string && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16))
            {
                String _result1 = ((VelteLix.PropFeature)r).getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExtraDimFeature.getString");
        }

        public string[] getStringArray(String name)
        {
            String[] _result1 = ((VelteLix.PropFeature)r).getStringArray((string)name);
            return _result1;
        }

        public string[,] getStringMatrix(String name)
        {
            String[,] _result1 = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix((string)name));
            return _result1;
        }

        public string getType()
        {
            String _result1 = ((VelteLix.PropFeature)r).getType();
            return _result1;
        }

        public string getValueType(String name)
        {
            String _result1 = ((VelteLix.PropFeature)r).getValueType((string)name);
            return _result1;
        }

        public Boolean hasProperty(String name)
        {
            bool _result1 = ((VelteLix.PropFeature)r).hasProperty((string)name);
            return _result1;
        }

        public bool hasSelection()
        {
            bool _result1 = ((VelteLix.PropFeature)r).hasSelection();
            return _result1;
        }

        /// <summary>
        /// Both the move and remove results are wrapped as PropFeatureImpl, not
        /// ExtraDimFeatureImpl, so the returned object exposes only PropFeature members.
        /// </summary>
        public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition)
        {
            VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).move((string)name, (int)firstIndex, (int)lastIndex, (int)newPosition);
            PropFeature _result1 = new PropFeatureImpl(_return1);
            return _result1;
        }

        public string[] properties()
        {
            String[] _result1 = ((VelteLix.PropFeature)r).properties();
            return _result1;
        }

        public PropFeature remove(String name, int index)
        {
            VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).remove((string)name, (int)index);
            PropFeature _result1 = new PropFeatureImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// The runtime type of o2 picks the library overload: string, bool, double or integer, as a
        /// scalar, an array or a rectangular matrix. o1 must always be a string. A null o2 matches
        /// no branch and throws.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2)
        {
            if (o1 is string && o2 is string)
            {
                ((VelteLix.PropFeature)r).set((string)o1, (string)o2);
                return;
            }
            if (o1 is string && o2 is string[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (string[])o2);
                return;
            }
            // Rectangular string, bool, double and int matrices are converted by ConvertUtils.a2ja
            // before the call. Scalars and one-dimensional arrays are passed as they are.
            if (o1 is string && o2 is string[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((string[,])o2));
                return;
            }
            if (o1 is string && o2 is bool)
            {
                ((VelteLix.PropFeature)r).set((string)o1, (bool)o2);
                return;
            }
            if (o1 is string && o2 is bool[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (bool[])o2);
                return;
            }
            if (o1 is string && o2 is bool[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
                return;
            }
            // The match is on the exact boxed type. set("p", 2.0) reaches the double overload,
            // while set("p", 2) boxes an Int32 and reaches the int overload below. A float
            // (Single) or decimal matches neither and throws.
            if (o1 is string && o2 is double)
            {
                ((VelteLix.PropFeature)r).set((string)o1, (double)o2);
                return;
            }
            if (o1 is string && o2 is double[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (double[])o2);
                return;
            }
            if (o1 is string && o2 is double[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((double[,])o2));
                return;
            }
            // Int16 values are widened to int here. An Int64 or Byte value still falls through to
            // the exception.
            if (o1 is string && (o2 is Int32 || o2 is Int16))
            {
                ((VelteLix.PropFeature)r).set((string)o1, Convert.ToInt32(o2));
                return;
            }
            // Array checks are exact, so a short[] or long[] is not an int[] and is rejected,
            // unlike a single Int16 value.
            if (o1 is string && o2 is int[])
            {
                ((VelteLix.PropFeature)r).set((string)o1, (int[])o2);
                return;
            }
            if (o1 is string && o2 is int[,])
            {
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((int[,])o2));
                return;
            }
            throw new ArgumentException("Invalid argument type for function: ExtraDimFeature.set");
        }

        /// <summary>
        /// o1 and o2 must both be strings. The type of o3 picks the string, bool, double or integer
        /// overload, and Int16 is widened as above. The result is wrapped as PropFeatureImpl.
        /// </summary>
        public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (string)o3);
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is string && o3 is bool)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (bool)o3);
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is string && o3 is double)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (double)o3);
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16))
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExtraDimFeature.setEntry");
        }

        /// <summary>
        /// The branches are split by o4: when o4 is omitted, the three-argument overloads are used
        /// with o3 as an integer. The value o2 may be a scalar or a one-dimensional array of
        /// string, bool, double or int.
        /// </summary>
        public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is string[] && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is bool && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is bool[] && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is double && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is double[] && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            // An Int16 or Int32 in o2 is treated as the integer value. For example, setIndex("p",
            // (short)7, 2) calls setIndex("p", 7, 2).
            if (o1 is string && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is int[] && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            // With o4 supplied, only scalar string, bool, double or integer values are accepted.
            // An array o2 with four arguments matches no branch and throws.
            if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16))
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is bool && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16))
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && o2 is double && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16))
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            if (o1 is string && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16))
            {
                VelteLix.PropFeature _return1 = ((VelteLix.PropFeature)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature _result1 = new PropFeatureImpl(_return1);
                return _result1;
            }
            // This is also reached when a matrix is passed as o2 or when o1 is not a string.
            throw new ArgumentException("Invalid argument type for function: ExtraDimFeature.setIndex");
        }

        /// <summary>
        /// From here on the ModelEntity members follow the same pattern as the other wrappers. get_
        /// names read a value, and the same names with one argument set it and return a new
        /// ModelEntityImpl.
        /// </summary>
        public ModelEntity active(Boolean flag)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).active((bool)flag);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string get_author()
        {
            String _result1 = ((VelteLix.ModelEntity)r).author();
            return _result1;
        }

        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).author((string)name);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string get_comments()
        {
            String _result1 = ((VelteLix.ModelEntity)r).comments();
            return _result1;
        }

        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).comments((string)comment);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string dateCreated()
        {
            String _result1 = ((VelteLix.ModelEntity)r).dateCreated();
            return _result1;
        }

        public string dateModified()
        {
            String _result1 = ((VelteLix.ModelEntity)r).dateModified();
            return _result1;
        }

        /// <summary>
        /// With o1 omitted the no-argument overload is called, and with a string the one-argument
        /// overload is called. null or any other type throws. help dispatches the same way.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.ModelEntity)r).docMarker();
                return _result1;
            }
            if (o1 is string)
            {
                String _result1 = ((VelteLix.ModelEntity)r).docMarker((string)o1);
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExtraDimFeature.docMarker");
        }

        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                String _result1 = ((VelteLix.ModelEntity)r).help();
                return _result1;
            }
            if (o1 is string)
            {
                String _result1 = ((VelteLix.ModelEntity)r).help((string)o1);
                return _result1;
            }
            throw new ArgumentException("Invalid argument type for function: ExtraDimFeature.help");
        }

        public string icon()
        {
            String _result1 = ((VelteLix.ModelEntity)r).icon();
            return _result1;
        }

        public Boolean isActive()
        {
            bool _result1 = ((VelteLix.ModelEntity)r).isActive();
            return _result1;
        }

        public string get_label()
        {
            String _result1 = ((VelteLix.ModelEntity)r).label();
            return _result1;
        }

        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).label((string)label);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string lastModifiedBy()
        {
            String _result1 = ((VelteLix.ModelEntity)r).lastModifiedBy();
            return _result1;
        }

        public string get_model()
        {
            String _result1 = ((VelteLix.ModelEntity)r).model();
            return _result1;
        }

        public ModelEntity model(String modelTag)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).model((string)modelTag);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string get_name()
        {
            String _result1 = ((VelteLix.ModelEntity)r).name();
            return _result1;
        }

        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).name((string)arg0);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public ModelEntity resetAuthor(String name)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).resetAuthor((string)name);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        public string scope()
        {
            String _result1 = ((VelteLix.ModelEntity)r).scope();
            return _result1;
        }

        public string get_tag()
        {
            String _result1 = ((VelteLix.ModelEntity)r).tag();
            return _result1;
        }

        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).tag((string)tag);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// The library's long timestamps are returned as they are. dateCreated and dateModified
        /// above give strings instead.
        /// </summary>
        public long timeCreated()
        {
            long _result1 = ((VelteLix.ModelEntity)r).timeCreated();
            return _result1;
        }

        public long timeModified()
        {
            long _result1 = ((VelteLix.ModelEntity)r).timeModified();
            return _result1;
        }

        public string get_version()
        {
            String _result1 = ((VelteLix.ModelEntity)r).version();
            return _result1;
        }

        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity _return1 = ((VelteLix.ModelEntity)r).version((string)version);
            ModelEntity _result1 = new ModelEntityImpl(_return1);
            return _result1;
        }

        /// <summary>
        /// ToString and GetHashCode defer to r, so every wrapper around the same feature prints and
        /// hashes the same way.
        /// </summary>
        public override string ToString()
        {
            String _result1 = r.ToString();
            return _result1;
        }

        public override int GetHashCode()
        {
            int _result1 = r.GetHashCode();
            return _result1;
        }

        /// <summary>
        /// Returns false for null and for any object that is not an ExtraDimFeatureImpl. Otherwise
        /// equality is decided by r.Equals on the two wrapped features.
        /// </summary>
        public override bool Equals(object obj)
        {
            ExtraDimFeatureImpl na = obj as ExtraDimFeatureImpl;
            if (na == null) return false;
            bool _result1 = r.Equals(na.r);
            return _result1;
        }

        /// <summary>
        /// The container is always wrapped as PrimitiveModelEntityImpl, whatever its actual library
        /// type is.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity _return1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity _result1 = new PrimitiveModelEntityImpl(_return1);
            return _result1;
        }

        public string getDisplayString()
        {
            String _result1 = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
            return _result1;
        }
    }
}
