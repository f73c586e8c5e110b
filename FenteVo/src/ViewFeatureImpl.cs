using System;
using System.Reflection;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
    /// <summary>
    /// <p>A view feature </p>
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ViewFeatureImpl : ViewFeature
    {
        private VelteLix.ViewFeature r;

        /// <summary>
        /// This is internal, so COM clients get instances only through wrapping methods such as
        /// ViewFeatureListImpl.create and never construct one directly.
        /// </summary>
        internal ViewFeatureImpl(VelteLix.ViewFeature r)
        {
            this.r = r;
        }

        /// <summary>
        /// <p>Returns the allowed property values for this feature. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public string[] getAllowedPropertyValues(string name)
        {
            return r.getAllowedPropertyValues(name);
        }

        /// <summary>
        /// <p>Returns the value of a boolean property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public bool getBoolean(string name)
        {
            return r.getBoolean(name);
        }

        /// <summary>
        /// <p>Returns the value of a boolean array property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public bool[] getBooleanArray(string name)
        {
            return r.getBooleanArray(name);
        }

        /// <summary>
        /// <p>Returns the value of a boolean matrix property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public bool[,] getBooleanMatrix(string name)
        {
            // ja2a turns the library's matrix form into a rectangular array that COM can marshal.
            return ConvertUtils.ja2a(r.getBooleanMatrix(name));
        }

        /// <summary>
        /// <p>Returns the value of a double property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public double getDouble(string name)
        {
            return r.getDouble(name);
        }

        /// <summary>
        /// <p>Returns the value of a double array property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public double[] getDoubleArray(string name)
        {
            return r.getDoubleArray(name);
        }

        /// <summary>
        /// <p>Returns the value of a double matrix.  </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getDoubleMatrix(name));
        }

        /// <summary>
        /// <p>Returns the index for the entry key for a given property name. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        /// <param name="key">  An entry key </param>
        public int getEntryKeyIndex(string name, string key)
        {
            return r.getEntryKeyIndex(name, key);
        }

        /// <summary>
        /// <p>Returns a string vector with the entry key for a given property name. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public string[] getEntryKeys(string name)
        {
            return r.getEntryKeys(name);
        }

        /// <summary>
        /// <p>Returns the value of an integer property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public int getInt(string name)
        {
            return r.getInt(name);
        }

        /// <summary>
        /// <p>Returns the value of an integer array property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public int[] getIntArray(string name)
        {
            return r.getIntArray(name);
        }

        /// <summary>
        /// <p>Returns the value of a integer matrix property. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getIntMatrix(name));
        }

        /// <summary>
        /// <p>Returns the value of a string. </p>
        /// </summary>
        /// <param name="o1">  <ul><li>A property name</li><li>A property name</li><li>A property name or level name</li></ul>
        /// </param>
        /// <param name="o2">  <ul><li>Omitted or not used</li><li>An entry key</li><li>A dimension</li></ul>
        /// </param>
        /// <param name="o3">  Omitted or not used</param>
        public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // Each branch matches the exact runtime types a COM caller passes. An omitted optional
            // argument arrives as Missing, not null, so the Missing checks pick the overload by
            // how many arguments were actually supplied.
            if (o1 is string && o2 is Missing && o3 is Missing)
            {
                return r.getString((string)o1);
            }
            else if (o1 is string && o2 is string && o3 is Missing)
            {
                return r.getString((string)o1,(string)o2);
            }
            else if (o1 is string && (o2 is int || o2 is short) && o3 is Missing)
            {
                return r.getString((string)o1,Convert.ToInt32(o2));
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                return r.getString((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3));
            }

            // This is reached when no branch matches, including when o1 is missing or null. A null
            // argument never passes an "is" test, so it always ends here rather than reaching the
            // library.
            throw new System.ArgumentException("Invalid argument type for function: ViewFeature.getString");
        }

        /// <summary>
        /// <p>Returns a string vector. </p>
        /// </summary>
        /// <param name="name">  A property name or level name </param>
        public string[] getStringArray(string name)
        {
            return r.getStringArray(name);
        }

        /// <summary>
        /// <p>Returns a string matrix. </p>
        /// </summary>
        /// <param name="name">  A property name or level name </param>
        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getStringMatrix(name));
        }

        /// <summary>
        /// <p>Returns the selected type. </p>
        /// </summary>
        public string getType()
        {
            return r.getType();
        }

        /// <summary>
        /// <p>Returns the value type for a given property. </p>
        /// </summary>
        /// <param name="name">  A property name or level name </param>
        public string getValueType(string name)
        {
            return r.getValueType(name);
        }

        /// <summary>
        /// <p>Returns true if a given property name exists; returns false otherwise. </p>
        /// </summary>
        /// <param name="name">  A property name</param>
        public bool hasProperty(string name)
        {
            return r.hasProperty(name);
        }

        /// <summary>
        /// <p>Returns true if the feature has a local selection. </p>
        /// </summary>
        public bool hasSelection()
        {
            return r.hasSelection();
        }

        /// <summary>
        /// <p>Moves current properties with given name to a new position. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        /// <param name="firstIndex">  The index of the first item to move </param>
        /// <param name="lastIndex">  The index of the last item to move </param>
        /// <param name="newPosition">  The index of the new position after the move </param>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            // The library result is wrapped fresh on each call, so callers should compare wrappers
            // with Equals rather than by reference.
            VelteLix.PropFeature res = r.move(name, firstIndex, lastIndex, newPosition);
            PropFeature ret = new PropFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns a string with the property names of the active feature. </p>
        /// </summary>
        public string[] properties()
        {
            return r.properties();
        }

        /// <summary>
        /// <p>Removes selected properties by name and index. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        /// <param name="index">  An index </param>
        public PropFeature remove(string name, int index)
        {
            VelteLix.PropFeature res = r.remove(name, index);
            PropFeature ret = new PropFeatureImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns a local selection.</p>
        /// </summary>
        public LocalSelection selection()
        {
            VelteLix.LocalSelection res = r.selection();
            LocalSelection ret = new LocalSelectionImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns a selection. </p>
        /// </summary>
        /// <param name="name">  A property name </param>
        public AbstractSelection get_selection(string name)
        {
            // This is exposed as get_selection because selection() without arguments already has
            // the name for the local-selection overload.
            VelteLix.AbstractSelection res = r.selection(name);
            AbstractSelection ret = new AbstractSelectionImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Sets entries in a property value, for example sets one feature property as being dependent on another feature property. </p>
        /// </summary>
        /// <param name="o1">  A property name</param>
        /// <param name="o2">  A value, array, or matrix</param>
        public void @set([Optional] object o1, [Optional] object o2)
        {
            // The order of the branches matters only where types overlap. A boxed double is never
            // int or short, so a whole number sent as a double goes to the double overload and not
            // the int one.
            if (o1 is string && o2 is string)
            {
                r.set((string)o1,(string)o2);
            }
            else if (o1 is string && o2 is string[])
            {
                r.set((string)o1,(string[])o2);
            }
            else if (o1 is string && o2 is string[,])
            {
                r.set((string)o1,ConvertUtils.a2ja((string[,])o2));
            }
            else if (o1 is string && o2 is bool)
            {
                r.set((string)o1,(bool)o2);
            }
            else if (o1 is string && o2 is bool[])
            {
                r.set((string)o1,(bool[])o2);
            }
            else if (o1 is string && o2 is bool[,])
            {
                r.set((string)o1,ConvertUtils.a2ja((bool[,])o2));
            }
            else if (o1 is string && o2 is double)
            {
                r.set((string)o1,(double)o2);
            }
            else if (o1 is string && o2 is double[])
            {
                r.set((string)o1,(double[])o2);
            }
            else if (o1 is string && o2 is double[,])
            {
                r.set((string)o1,ConvertUtils.a2ja((double[,])o2));
            }
            else if (o1 is string && (o2 is int || o2 is short))
            {
                r.set((string)o1,Convert.ToInt32(o2));
            }
            else if (o1 is string && o2 is int[])
            {
                r.set((string)o1,(int[])o2);
            }
            else if (o1 is string && o2 is int[,])
            {
                r.set((string)o1,ConvertUtils.a2ja((int[,])o2));
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: ViewFeature.set");
            }
        }

        /// <summary>
        /// <p>Sets a property value for an entry key in a property. </p>
        /// </summary>
        /// <param name="o1">  A property name</param>
        /// <param name="o2">  An entry key</param>
        /// <param name="o3">  A string, double, integer, or boolean</param>
        public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // All four overloads need a string property name and a string entry key. Only the
            // value type in o3 picks the overload, and it is tested in the order string, bool,
            // double, int.
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature res = r.setEntry((string)o1,(string)o2,(string)o3);
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is string && o3 is bool)
            {
                VelteLix.PropFeature res = r.setEntry((string)o1,(string)o2,(bool)o3);
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is string && o3 is double)
            {
                VelteLix.PropFeature res = r.setEntry((string)o1,(string)o2,(double)o3);
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short))
            {
                VelteLix.PropFeature res = r.setEntry((string)o1,(string)o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }

            throw new System.ArgumentException("Invalid argument type for function: ViewFeature.setEntry");
        }

        /// <summary>
        /// <p>Sets a feature property value by specifying first, last, and step indices. </p>
        /// </summary>
        /// <param name="o1">  A property name</param>
        /// <param name="o2">  <ul><li>A string, double, integer, or boolean</li><li>A vector or matrix containing strings, doubles, integers, or booleans</li></ul>
        /// </param>
        /// <param name="o3">  <ul><li>An index</li><li>A first index</li></ul>
        /// </param>
        /// <param name="o4">  <ul><li>Omitted or not used</li><li>A last index and a step</li></ul>
        /// </param>
        public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            // The first eight branches need o4 to be omitted and treat o3 as a single index. The
            // last four take o3 and o4 as two whole numbers. Those four exist only for scalar
            // string, bool, double and int values, so an array value with o4 present throws.
            if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(string)o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(string[])o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(bool)o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(bool[])o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(double)o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(double[])o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing)
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(int[])o2,Convert.ToInt32(o3));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(string)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(bool)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,(double)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature res = r.setIndex((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3),Convert.ToInt32(o4));
                PropFeature ret = new PropFeatureImpl(res);
                return ret;
            }

            // This is reached for missing arguments, unsupported value types, or indices that are
            // not int or short, for example a double index sent by a macro.
            throw new System.ArgumentException("Invalid argument type for function: ViewFeature.setIndex");
        }

        /// <summary>
        /// <p>Specifies whether an entity stored in a model is active or inactive. </p>
        /// </summary>
        /// <param name="flag">  A flag with <code>true</code> for active and <code>false</code> for inactive state</param>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity res = r.active( flag);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the author of the data stored with a model node. </p>
        /// </summary>
        public string get_author()
        {
            // Getters are named get_X so they can sit next to the setter X(value). Each setter
            // returns the wrapped entity, so calls can be chained.
            return r.author();
        }

        /// <summary>
        /// <p>Sets the author of the data stored with a model node. </p>
        /// </summary>
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity res = r.author( name);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns comments associated with a model node. </p>
        /// </summary>
        public string get_comments()
        {
            return r.comments();
        }

        /// <summary>
        /// <p>Sets comments associated with a model node. </p>
        /// </summary>
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity res = r.comments( comment);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the date the node was created. </p>
        /// </summary>
        public string dateCreated()
        {
            return r.dateCreated();
        }

        /// <summary>
        /// <p>Returns the date the sequence was modified. </p>
        /// </summary>
        public string dateModified()
        {
            return r.dateModified();
        }

        /// <summary>
        /// <p>Returns the documentation marker. </p>
        /// </summary>
        /// <param name="o1">  Omitted or not used</param>
        public string docMarker([Optional] object o1)
        {
            // With no argument the library's parameterless overload is used. A string is passed
            // on, and any other type is rejected instead of being converted.
            if (o1 is Missing)
            {
                return r.docMarker();
            }
            else if (o1 is string)
            {
                return r.docMarker((string)o1);
            }

            throw new System.ArgumentException("Invalid argument type for function: ViewFeature.docMarker");
        }

        /// <summary>
        /// <p>Returns a web help URL from a node tag. </p>
        /// </summary>
        /// <param name="o1">  Omitted or not used</param>
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return r.help();
            }
            else if (o1 is string)
            {
                return r.help((string)o1);
            }

            throw new System.ArgumentException("Invalid argument type for function: ViewFeature.help");
        }

        /// <summary>
        /// <p>Returns name of the folder icon. </p>
        /// </summary>
        public string icon()
        {
            return r.icon();
        }

        /// <summary>
        /// <p>Returns <code>true</code> if the sequence is active; returns <code>false</code> otherwise. </p>
        /// </summary>
        public bool isActive()
        {
            return r.isActive();
        }

        /// <summary>
        /// <p>Returns the label that appears in the model builder tree. </p>
        /// </summary>
        public string get_label()
        {
            return r.label();
        }

        /// <summary>
        /// <p>Specifies the label that appears in the model builder tree. </p>
        /// </summary>
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity res = r.label( label);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the name of the last person or company that created or edited a node. </p>
        /// </summary>
        public string lastModifiedBy()
        {
            return r.lastModifiedBy();
        }

        /// <summary>
        /// <p>Returns a pointer to a parent model. </p>
        /// </summary>
        public string get_model()
        {
            return r.model();
        }

        /// <summary>
        /// <p>Sets a pointer to a parent model. </p>
        /// </summary>
        /// <param name="modelTag">  A reference model tag</param>
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity res = r.model( modelTag);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the name of section. </p>
        /// </summary>
        public string get_name()
        {
            return r.name();
        }

        /// <summary>
        /// <p>Sets the name of section. </p>
        /// </summary>
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity res = r.name( arg0);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Resets the author string. </p>
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity res = r.resetAuthor( name);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the active scope level. </p>
        /// </summary>
        public string scope()
        {
            return r.scope();
        }

        /// <summary>
        /// <p>Returns the tag pointing to an existing model node in the model tree. </p>
        /// </summary>
        public string get_tag()
        {
            return r.tag();
        }

        /// <summary>
        /// <p>Sets a tag. </p>
        /// </summary>
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity res = r.tag( tag);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns the time the node was created.</p>
        /// </summary>
        public long timeCreated()
        {
            return r.timeCreated();
        }

        /// <summary>
        /// <p>Returns the time the node was modified.</p>
        /// </summary>
        public long timeModified()
        {
            return r.timeModified();
        }

        /// <summary>
        /// <p>Returns a string containing the version number. </p>
        /// </summary>
        public string get_version()
        {
            return r.version();
        }

        /// <summary>
        /// <p>Sets a string containing the version number. </p>
        /// </summary>
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity res = r.version( version);
            ModelEntity ret = new ModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// ToString, GetHashCode and Equals all defer to the wrapped library object. Two wrappers
        /// around the same feature therefore compare equal and hash alike, even though every call
        /// here creates a new wrapper.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }

        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Only another ViewFeatureImpl can compare equal. A null value or another wrapper type
            // returns false before r is touched.
            ViewFeatureImpl that = obj as ViewFeatureImpl;
            if (that == null)
            {
                return false;
            }
            return r.Equals(that.r);
        }


        /// <summary>
        /// <p>Returns an object containing a pointer to the parent of this object.  For example, this can be a model or server object. An example of using server object: mpObj.getContainer where mpObj is a Java object created by <code>mphtensor(x)</code>. </p>
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity res = r.getContainer();
            PrimitiveModelEntity ret = new PrimitiveModelEntityImpl(res);
            return ret;
        }

        /// <summary>
        /// <p>Returns a string to be shown in the model builder tree node identifying the object. </p>
        /// </summary>
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
    }
}
