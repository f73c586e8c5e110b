/*
 * Exposes a VelteLix.ShapeFeature to COM clients by wrapping it and forwarding calls to the object
 * held in r. Members that COM cannot express as overloads take Optional Object parameters. They
 * pick an underlying overload by testing the runtime type of each argument, and any unmatched
 * combination raises ArgumentException. VelteLix entities that come back are returned inside
 * freshly created wrappers such as PropFeatureImpl and ModelEntityImpl, while strings, numbers and
 * one-dimensional arrays pass straight through and rectangular matrices go through ConvertUtils.
 * Apart from set and shape, calls cast r to PropFeature, SelectionEntity, ModelEntity or
 * PrimitiveModelEntity, so each throws InvalidCastException if the wrapped object does not
 * implement that type.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;


using Debug = System.Diagnostics.Debug;

namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach this type
    /// only through the ShapeFeature interface it implements; ComVisible(true) makes the type
    /// visible to COM whatever the assembly default is.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ShapeFeatureImpl : ShapeFeature
    {
        /// <summary>
        /// The wrapped object, assigned only by the constructor; ToString, GetHashCode and Equals
        /// all delegate to it.
        /// </summary>
        private VelteLix.ShapeFeature r;

        // CTOR
        internal ShapeFeatureImpl(VelteLix.ShapeFeature r)
        {
            // The constructor is internal, so only code in this assembly, such as
            // ShapeFeatureListImpl, can create wrappers. There is no null check: a null argument
            // is stored, and every later call then throws NullReferenceException.
            this.r = r;
        }

        // METHODS
        
        public void set(
            // Optional Parameters
            [Optional] Object _object1, 
            [Optional] Object _object2)
        {
            // An omitted COM argument arrives as System.Reflection.Missing and a null arrives as
            // null; neither matches any branch, so both end in the ArgumentException below. The
            // branches cannot overlap because each tests a different type for the second argument.
            if (_object1 is string && _object2 is string)
            {
                // The first three forms call overloads declared on VelteLix.ShapeFeature itself;
                // every later form casts r to PropFeature.
                this.r.set( (string)_object1, (string)_object2);
            }
            else if (_object1 is string && _object2 is string[])
            {
                this.r.set( (string)_object1, (string[])_object2);
            }
            else if (_object1 is string && (_object2 is int || _object2 is short))
            {
                // A boxed int or short is widened with Convert.ToInt32, so (short)7 becomes 7. A
                // long, byte or float matches none of the numeric branches and is rejected even
                // when its value would fit.
                this.r.set( (string)_object1, Convert.ToInt32(_object2));
            }
            else if (_object1 is string && _object2 is string[,])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, ConvertUtils.a2ja((string[,])_object2));
            }
            else if (_object1 is string && _object2 is bool)
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, (bool)_object2);
            }
            else if (_object1 is string && _object2 is bool[])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, (bool[])_object2);
            }
            else if (_object1 is string && _object2 is bool[,])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, ConvertUtils.a2ja((bool[,])_object2));
            }
            else if (_object1 is string && _object2 is Double)
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, (double)_object2);
            }
            else if (_object1 is string && _object2 is double[])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, (double[])_object2);
            }
            else if (_object1 is string && _object2 is double[,])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, ConvertUtils.a2ja((double[,])_object2));
            }
            else if (_object1 is string && _object2 is int[])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, (int[])_object2);
            }
            else if (_object1 is string && _object2 is int[,])
            {
                ((VelteLix.PropFeature)this.r).set( (string)_object1, ConvertUtils.a2ja((int[,])_object2));
            }
            else
            {
                // Reached for any other pairing, for example a first argument that is not a
                // string, a float value, or an object[] whose elements are all strings, since the
                // tests check the array's runtime type rather than its contents.
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeature.set");
            }
        }

        /// <summary>
        /// Forwarded without a cast because shape is declared on VelteLix.ShapeFeature itself.
        /// </summary>
        public string shape()
        {
            return this.r.shape();
        }

        /// <summary>
        /// The property getters from here on cast r to VelteLix.PropFeature and return
        /// one-dimensional arrays and scalars unchanged.
        /// </summary>
        public string[] getAllowedPropertyValues(string name)
        {
            return ((VelteLix.PropFeature)this.r).getAllowedPropertyValues(name);
        }

        public Boolean getBoolean(string name)
        {
            return ((VelteLix.PropFeature)this.r).getBoolean(name);
        }

        public bool[] getBooleanArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getBooleanArray(name);
        }

        public bool[,] getBooleanMatrix(string name)
        {
            // Matrix getters pass the underlying result through ConvertUtils.ja2a to produce the
            // rectangular array in the signature, the counterpart of the ConvertUtils.a2ja calls
            // in set.
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getBooleanMatrix(name));
        }

        public Double getDouble(string name)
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

        public string getString(
            // Optional Parameters
            [Optional] Object _object1, 
            [Optional] Object _object2, 
            [Optional] Object _object3)
        {
            // Each branch requires the unused trailing arguments to be Missing, so a combination
            // such as ("p", "k", 3) fits no form and throws instead of losing its third argument.
            // For example, getString("p") uses the one-string overload, getString("p", "k") uses
            // (string, string), getString("p", 2) uses (string, int) and getString("p", 2, 3) uses
            // (string, int, int).
            if (_object1 is string && _object2 is Missing && _object3 is Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString( (string)_object1);
            }
            else if (_object1 is string && _object2 is string && _object3 is Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString( (string)_object1, (string)_object2);
            }
            else if (_object1 is string && (_object2 is int || _object2 is short) && _object3 is Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString( (string)_object1, Convert.ToInt32(_object2));
            }
            else if (_object1 is string && (_object2 is int || _object2 is short) && (_object3 is int || _object3 is short))
            {
                // Both numeric arguments are widened independently, so a short and an int may be
                // mixed.
                return ((VelteLix.PropFeature)this.r).getString( (string)_object1, Convert.ToInt32(_object2), Convert.ToInt32(_object3));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeature.getString");
            }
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

        public Boolean hasProperty(string name)
        {
            return ((VelteLix.PropFeature)this.r).hasProperty(name);
        }

        public Boolean hasSelection()
        {
            return ((VelteLix.PropFeature)this.r).hasSelection();
        }

        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            // Returns a new PropFeatureImpl around whatever the underlying move returns, not this
            // wrapper, so a caller that keeps chaining sees only PropFeature members.
            VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).move(name, firstIndex, lastIndex, newPosition);
            PropFeature ret = new PropFeatureImpl(ret0);
            return ret;

        }

        public string[] properties()
        {
            return ((VelteLix.PropFeature)this.r).properties();
        }

        public PropFeature remove(string name, int index)
        {
            VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).remove(name, index);
            PropFeature ret = new PropFeatureImpl(ret0);
            return ret;

        }

        public LocalSelection selection()
        {
            // This member casts to VelteLix.SelectionEntity rather than PropFeature, so it needs
            // the wrapped object to implement that type.
            VelteLix.LocalSelection ret0 = ((VelteLix.SelectionEntity)this.r).selection();
            LocalSelection ret = new LocalSelectionImpl(ret0);
            return ret;

        }

        public AbstractSelection get_selection(string name)
        {
            // Exposed under the name get_selection while forwarding to the one-argument
            // PropFeature.selection. The same get_ naming below pairs each no-argument getter,
            // such as get_author, with a one-argument member of the plain name.
            VelteLix.AbstractSelection ret0 = ((VelteLix.PropFeature)this.r).selection(name);
            AbstractSelection ret = new AbstractSelectionImpl(ret0);
            return ret;

        }

        public PropFeature setEntry(
            // Optional Parameters
            [Optional] Object _object1, 
            [Optional] Object _object2, 
            [Optional] Object _object3)
        {
            // Only the third argument chooses the overload: string, Boolean, Double, or an int or
            // short widened to int. For example, setEntry("p", "k", (short)4) calls the int
            // overload with 4. A null or omitted argument in any position falls through to the
            // ArgumentException.
            if (_object1 is string && _object2 is string && _object3 is string)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setEntry( (string)_object1, (string)_object2, (string)_object3);
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is string && _object3 is Boolean)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setEntry( (string)_object1, (string)_object2, (bool)_object3);
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is string && _object3 is Double)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setEntry( (string)_object1, (string)_object2, (double)_object3);
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is string && (_object3 is int || _object3 is short))
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setEntry( (string)_object1, (string)_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeature.setEntry");
            }
        }

        public PropFeature setIndex(
            // Optional Parameters
            [Optional] Object _object1, 
            [Optional] Object _object2, 
            [Optional] Object _object3, 
            [Optional] Object _object4)
        {
            // Twelve forms are tried in order. The first eight require a Missing fourth argument
            // and are keyed on the second argument's type: string, string[], bool, bool[], Double,
            // double[], int or short, and int[]. The last four accept a fourth integer only for
            // scalar string, bool, Double and int or short values. An array value therefore cannot
            // take four arguments: setIndex("p", new double[] {1.0}, 0, 1) matches nothing and
            // throws.
            if (_object1 is string && _object2 is string && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (string)_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is string[] && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (string[])_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is bool && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (bool)_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is bool[] && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (bool[])_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is Double && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (double)_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is double[] && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (double[])_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && (_object2 is int || _object2 is short) && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                // The second and third arguments are widened separately, so ("p", (short)5,
                // (short)0) becomes setIndex("p", 5, 0).
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, Convert.ToInt32(_object2), Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is int[] && (_object3 is int || _object3 is short) && _object4 is Missing)
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (int[])_object2, Convert.ToInt32(_object3));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is string && (_object3 is int || _object3 is short) && (_object4 is int || _object4 is short))
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (string)_object2, Convert.ToInt32(_object3), Convert.ToInt32(_object4));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is bool && (_object3 is int || _object3 is short) && (_object4 is int || _object4 is short))
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (bool)_object2, Convert.ToInt32(_object3), Convert.ToInt32(_object4));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && _object2 is Double && (_object3 is int || _object3 is short) && (_object4 is int || _object4 is short))
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, (double)_object2, Convert.ToInt32(_object3), Convert.ToInt32(_object4));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else if (_object1 is string && (_object2 is int || _object2 is short) && (_object3 is int || _object3 is short) && (_object4 is int || _object4 is short))
            {
                VelteLix.PropFeature ret0 = ((VelteLix.PropFeature)this.r).setIndex( (string)_object1, Convert.ToInt32(_object2), Convert.ToInt32(_object3), Convert.ToInt32(_object4));
                PropFeature ret = new PropFeatureImpl(ret0);
                return ret;

            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeature.setIndex");
            }
        }

        public ModelEntity active(bool flag)
        {
            // Each one-argument ModelEntity setter in this class returns a new ModelEntityImpl
            // around the result rather than this wrapper, so chained calls see only ModelEntity
            // members.
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).active(flag);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string get_author()
        {
            // The no-argument author overload is the getter; author(name) below is the setter.
            return ((VelteLix.ModelEntity)this.r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).author(name);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)this.r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).comments(comment);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)this.r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)this.r).dateModified();
        }

        public string docMarker(
            // Optional Parameters
            [Optional] Object _object1)
        {
            // An omitted argument selects the no-argument overload and a string selects the
            // one-argument overload. Anything else, null included, throws ArgumentException
            // because null is neither Missing nor string.
            if (_object1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker();
            }
            else if (_object1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker( (string)_object1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeature.docMarker");
            }
        }

        public string help(
            // Optional Parameters
            [Optional] Object _object1)
        {
            // The dispatch is the same as in docMarker: Missing selects help(), a string selects
            // help(string), and any other value throws.
            if (_object1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).help();
            }
            else if (_object1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).help( (string)_object1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ShapeFeature.help");
            }
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)this.r).icon();
        }

        public Boolean isActive()
        {
            return ((VelteLix.ModelEntity)this.r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)this.r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).label(label);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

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
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).model(modelTag);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)this.r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).name(arg0);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).resetAuthor(name);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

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
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).tag(tag);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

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
            VelteLix.ModelEntity ret0 = ((VelteLix.ModelEntity)this.r).version(version);
            ModelEntity ret = new ModelEntityImpl(ret0);
            return ret;

        }

        // OBJECT METHODS

        public override string ToString()
        {
            // The text comes from the wrapped object, so two wrappers around the same object print
            // identically.
            return this.r.ToString();
        }

        public override int GetHashCode()
        {
            // Delegating to the wrapped object keeps hash codes consistent with Equals, which also
            // compares wrapped objects.
            return this.r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // The local r is the other wrapper and hides the field; r.r below is that wrapper's
            // wrapped object. Null and any object that is not a ShapeFeatureImpl compare unequal.
            ShapeFeatureImpl r = obj as ShapeFeatureImpl;
            if (r == null)
            {
                return false;
            }

            // Members returning a ShapeFeature create a new wrapper on each call, so compare
            // wrappers with Equals rather than by reference.
            return this.r.Equals(r.r);
        }

        public PrimitiveModelEntity getContainer()
        {
            // The container is reached through a cast to PrimitiveModelEntity and returned in a
            // new PrimitiveModelEntityImpl.
            VelteLix.PrimitiveModelEntity ret0 = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
            PrimitiveModelEntity ret = new PrimitiveModelEntityImpl(ret0);
            return ret;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
        }
    }
}
