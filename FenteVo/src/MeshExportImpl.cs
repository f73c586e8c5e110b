/*
 * Wraps a VelteLix.MeshExport in a COM-visible class that implements the FenteVo MeshExport
 * interface, forwarding every member to the wrapped object. Each member casts the stored object to
 * the VelteLix interface that declares the call (PropFeature, SelectionEntity, ModelEntity or
 * PrimitiveModelEntity), calls it, and passes plain values straight back. Any VelteLix object that
 * comes back is wrapped in a new FenteVo Impl object. Rectangular arrays are converted with
 * ConvertUtils.ja2a on the way out and a2ja on the way in. Members taking optional object
 * parameters choose an overload from the runtime types of their arguments, with
 * System.Reflection.Missing marking an omitted one.
 */
using System;
using VelteLix;

namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None, COM generates no class interface, so COM clients reach these
    /// members only through the interfaces the class implements, here MeshExport.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class MeshExportImpl : MeshExport
    {
        /// <summary>
        /// The wrapped library object that every member delegates to; in this file it is assigned
        /// only by the constructor, and equality, hashing and ToString all depend on it.
        /// </summary>
        private VelteLix.MeshExport r;

        /// <summary>
        /// Internal, so only code in this assembly can create a wrapper; r is not checked, and a
        /// null r passes the casts but fails with NullReferenceException at the first forwarded
        /// call.
        /// </summary>
        internal MeshExportImpl(VelteLix.MeshExport r)
        {
            this.r = r;
        }

        public string[] getAllowedPropertyValues(string name)
        {
            return ((VelteLix.PropFeature)this.r).getAllowedPropertyValues( name);
        }

        public bool getBoolean(string name)
        {
            return ((VelteLix.PropFeature)this.r).getBoolean( name);
        }

        public bool[] getBooleanArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getBooleanArray( name);
        }

        public bool[,] getBooleanMatrix(string name)
        {
            // The library call's result is passed through ConvertUtils.ja2a so it matches the
            // rectangular bool[,] this method declares; the double, int and string matrix getters
            // below use the same conversion.
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getBooleanMatrix( name));
        }

        public double getDouble(string name)
        {
            return ((VelteLix.PropFeature)this.r).getDouble( name);
        }

        public double[] getDoubleArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getDoubleArray( name);
        }

        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getDoubleMatrix( name));
        }

        /// <summary>
        /// Forwards the property name and entry key unchanged; the returned index comes straight
        /// from the library and is not range-checked here.
        /// </summary>
        public int getEntryKeyIndex(string name, string key)
        {
            return ((VelteLix.PropFeature)this.r).getEntryKeyIndex( name, key);
        }

        public string[] getEntryKeys(string name)
        {
            return ((VelteLix.PropFeature)this.r).getEntryKeys( name);
        }

        public int getInt(string name)
        {
            return ((VelteLix.PropFeature)this.r).getInt( name);
        }

        public int[] getIntArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getIntArray( name);
        }

        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getIntMatrix( name));
        }

        /// <summary>
        /// Omitted optional object arguments arrive as System.Reflection.Missing, which is how the
        /// branches below tell the one-, two- and three-argument forms apart.
        /// </summary>
        public string getString([System.Runtime.InteropServices.Optional]object o1,
                                [System.Runtime.InteropServices.Optional]object o2,
                                [System.Runtime.InteropServices.Optional]object o3)
        {
            // Branches are tried in order, and every form needs a string first argument; a null o1
            // matches none of them, because a type test on null is false.
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1);
            }
            else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1, (string)o2);
            }
            else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)this.r).getString((string)o1, System.Convert.ToInt32(o2));
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
            {
                return ((VelteLix.PropFeature)this.r).getString( (string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
            }
            // Reached when no shape matched, for example getString("n", "k", 1), because the
            // two-string form requires o3 to be Missing.
            throw new System.ArgumentException("Invalid argument type for function: MeshExport.getString");
        }

        public string[] getStringArray(string name)
        {
            return ((VelteLix.PropFeature)this.r).getStringArray( name);
        }

        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getStringMatrix( name));
        }

        public string getType()
        {
            return ((VelteLix.PropFeature)this.r).getType();
        }

        public string getValueType(string name)
        {
            return ((VelteLix.PropFeature)this.r).getValueType( name);
        }

        public bool hasProperty(string name)
        {
            return ((VelteLix.PropFeature)this.r).hasProperty( name);
        }

        public bool hasSelection()
        {
            return ((VelteLix.PropFeature)this.r).hasSelection();
        }

        /// <summary>
        /// Each call wraps the returned object in a new PropFeatureImpl, so two calls do not give
        /// back the same reference even when the library returns the same object.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).move( name, firstIndex, lastIndex, newPosition);
            PropFeature retobj = new PropFeatureImpl(ret);
            return retobj;
        }

        public string[] properties()
        {
            return ((VelteLix.PropFeature)this.r).properties();
        }

        public PropFeature remove(string name, int index)
        {
            VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).remove( name, index);
            PropFeature retobj = new PropFeatureImpl(ret);
            return retobj;
        }

        /// <summary>
        /// This is the only member that casts to SelectionEntity; the named overload below goes
        /// through PropFeature instead.
        /// </summary>
        public LocalSelection selection()
        {
            VelteLix.LocalSelection ret = ((VelteLix.SelectionEntity)this.r).selection();
            LocalSelection retobj = new LocalSelectionImpl(ret);
            return retobj;
        }

        /// <summary>
        /// Exposed as get_selection because the parameterless selection() already uses the plain
        /// name; this naming differs from pairs like get_author and author, where the get_ form is
        /// the getter with no argument.
        /// </summary>
        public AbstractSelection get_selection(string name)
        {
            VelteLix.AbstractSelection ret = ((VelteLix.PropFeature)this.r).selection( name);
            AbstractSelection retobj = new AbstractSelectionImpl(ret);
            return retobj;
        }

        /// <summary>
        /// Chooses the library overload from the runtime type of o2; the match must be exact, so a
        /// boxed float, long or byte matches no branch and the call throws.
        /// </summary>
        public void set([System.Runtime.InteropServices.Optional]object o1,
                        [System.Runtime.InteropServices.Optional]object o2)
        {
            if (o1 is string && o2 is string)
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, (string)o2);
            }
            else if (o1 is string && o2 is string[])
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, (string[])o2);
            }
            else if (o1 is string && o2 is string[,])
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, ConvertUtils.a2ja((string[,])o2));
            }
            else if (o1 is string && o2 is bool)
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, (bool)o2);
            }
            else if (o1 is string && o2 is bool[])
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, (bool[])o2);
            }
            else if (o1 is string && o2 is bool[,])
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, ConvertUtils.a2ja((bool[,])o2));
            }
            else if (o1 is string && o2 is double)
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, (double)o2);
            }
            else if (o1 is string && o2 is double[])
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, (double[])o2);
            }
            else if (o1 is string && o2 is double[,])
            {
                ((VelteLix.PropFeature)this.r).set((string)o1, ConvertUtils.a2ja((double[,])o2));
            }
            else if (o1 is string && (o2 is int || o2 is short))
            {
                ((VelteLix.PropFeature)this.r).set( (string)o1, System.Convert.ToInt32(o2));
            }
            else if (o1 is string && o2 is int[])
            {
                ((VelteLix.PropFeature)this.r).set((string)o1, (int[])o2);
            }
            else if (o1 is string && o2 is int[,])
            {
                ((VelteLix.PropFeature)this.r).set((string)o1, ConvertUtils.a2ja((int[,])o2));
            }
            else
            {
                // Also reached when o2 is omitted, since Missing matches none of the type tests,
                // and when o1 is not a string.
                throw new System.ArgumentException("Invalid argument type for function: MeshExport.set");
            }
        }

        /// <summary>
        /// All three arguments are required in practice: o1 and o2 must be strings, and o3 picks
        /// the overload from string, bool, double, int or short, so an omitted o3 ends at the
        /// exception.
        /// </summary>
        public PropFeature setEntry([System.Runtime.InteropServices.Optional]object o1,
                                    [System.Runtime.InteropServices.Optional]object o2,
                                    [System.Runtime.InteropServices.Optional]object o3)
        {
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setEntry( (string)o1, (string)o2, (string)o3);
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is string && o3 is bool)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setEntry( (string)o1, (string)o2, (bool)o3);
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is string && o3 is double)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setEntry( (string)o1, (string)o2, (double)o3);
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short))
            {
                // A short in o3 is widened to int so it reaches the int overload; without this
                // branch it would fall through to the exception.
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            throw new System.ArgumentException("Invalid argument type for function: MeshExport.setEntry");
        }

        /// <summary>
        /// The first eight branches need o4 to be Missing and treat o3 as the single index; the
        /// last four read o3 and o4 as two indices, and they exist only for scalar string, bool,
        /// double and integer values.
        /// </summary>
        public PropFeature setIndex(
                                    [System.Runtime.InteropServices.Optional]object o1,
                                    [System.Runtime.InteropServices.Optional]object o2,
                                    [System.Runtime.InteropServices.Optional]object o3,
                                    [System.Runtime.InteropServices.Optional]object o4)
        {
            // Example: setIndex("n", 2.5, 1) matches the double branch below and calls
            // setIndex("n", 2.5, 1); setIndex("n", 2.5, 1, 0) skips it because o4 is not Missing
            // and reaches the two-index double branch.
            if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex( (string)o1, (string)o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex( (string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature ret = ((VelteLix.PropFeature)this.r).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature retobj = new PropFeatureImpl(ret);
                return retobj;
            }
            // Reached when o1 is not a string, o3 is not an integer, or o4 is neither Missing nor
            // an integer.
            throw new System.ArgumentException("Invalid argument type for function: MeshExport.setIndex");
        }

        /// <summary>
        /// Setters like this one return the ModelEntity from the library in a new ModelEntityImpl,
        /// not a MeshExportImpl, so chained calls on the result see only ModelEntity members.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).active( flag);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
        }

        /// <summary>
        /// get_ methods are the no-argument readers for names such as author, comments, label,
        /// model, name, tag and version; the matching name without the prefix takes a value,
        /// forwards it, and returns a wrapped ModelEntity.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)this.r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).author( name);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)this.r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).comments( comment);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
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
        /// With o1 omitted the parameterless overload is called; a string calls the one-argument
        /// form; anything else, including null, throws.
        /// </summary>
        public string docMarker([System.Runtime.InteropServices.Optional]object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker( (string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: MeshExport.docMarker");
        }

        /// <summary>
        /// Dispatches the same way as docMarker: Missing selects the no-argument form, a string the
        /// one-argument form, and any other value throws.
        /// </summary>
        public string help([System.Runtime.InteropServices.Optional]object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)this.r).help();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).help( (string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: MeshExport.help");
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
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).label( label);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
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
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).model( modelTag);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)this.r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).name( arg0);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
        }

        /// <summary>
        /// Forwards the name to resetAuthor and wraps the result, the same way the author setter
        /// does.
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).resetAuthor( name);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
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
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).tag( tag);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
        }

        /// <summary>
        /// The long is passed through unchanged, as is the value from timeModified below; no
        /// conversion to a .NET date is done here.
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
            VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)this.r).version( version);
            ModelEntity retobj = new ModelEntityImpl(ret);
            return retobj;
        }

        /// <summary>
        /// Delegates to the wrapped object, so the text is whatever the library produces and does
        /// not mention this wrapper.
        /// </summary>
        public override System.String ToString()
        {
            return this.r.ToString();
        }


        /// <summary>
        /// Hashes the wrapped object so that wrappers which are equal under Equals below produce
        /// the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Two MeshExportImpl instances are equal when their wrapped objects are equal. Any other
        /// type, including a ModelEntityImpl around the same library object, fails the as-cast and
        /// compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MeshExportImpl;
            if (other == null) {
                return false;
            }
            return this.r.Equals(other.r);
        }

        /// <summary>
        /// Casts to PrimitiveModelEntity and wraps the container in a new PrimitiveModelEntityImpl,
        /// the same wrapping pattern the other object-returning members use.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
            PrimitiveModelEntity retobj = new PrimitiveModelEntityImpl(ret);
            return retobj;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
        }

    }
}
