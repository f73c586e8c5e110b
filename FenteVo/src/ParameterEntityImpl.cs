/*
 * Wraps a VelteLix.ParameterEntity for COM: typed getters read a property by name, and set and
 * setIndex write one. The write methods take up to four [Optional] object arguments and choose one
 * VelteLix overload from their runtime types. Along the way they widen Int16 to int and pass
 * two-dimensional arrays through ConvertUtils.a2ja, while the matrix getters pass r's result
 * through ConvertUtils.ja2a before returning a [,] array. setIndex, selection and the ModelEntity
 * setters return fresh wrappers around r's results. Equality, hashing and text delegate to r as in
 * ParamBaseImpl.
 */
namespace FenteVo 
{
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;

    /// <summary>
    /// COM-visible wrapper around a VelteLix.ParameterEntity. Besides its own property accessors
    /// it forwards the ModelEntity, PrimitiveModelEntity, SelectionEntity and ParameterContainer
    /// members by casting the wrapped object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ParameterEntityImpl : ParameterEntity
    {
        /// <summary>
        /// Typed as VelteLix.ParameterEntity, so its own members are called directly. It is cast to
        /// ModelEntity, PrimitiveModelEntity, SelectionEntity or ParameterContainer only for the
        /// members those types supply.
        /// </summary>
        private VelteLix.ParameterEntity r;

        /// <summary>
        /// Internal, so COM clients cannot create a wrapper through it; the argument is stored as
        /// given.
        /// </summary>
        internal ParameterEntityImpl(VelteLix.ParameterEntity r)
        {
            this.r = r;
        }

        public string[] getAllowedPropertyValues(string name)
        {
            return r.getAllowedPropertyValues(name);
        }
        public bool getBoolean(string name)
        {
            return r.getBoolean(name);
        }
        /// <summary>
        /// r's result passes through ConvertUtils.ja2a so the caller receives a rectangular
        /// string[,]. getDoubleMatrix and getStringMatrix do the same, while the one-dimensional
        /// getters return r's arrays without conversion.
        /// </summary>
        public string[,] getDblStringArray(string name)
        {
            return ConvertUtils.ja2a(r.getDblStringArray(name));
        }
        public double[] getDoubleArray(string name)
        {
            return r.getDoubleArray(name);
        }
        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getDoubleMatrix(name));
        }
        public string getString(string name)
        {
            return r.getString(name);
        }
        public string[] getStringArray(string name)
        {
            return r.getStringArray(name);
        }
        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(r.getStringMatrix(name));
        }
        public string getValueType(string name)
        {
            return r.getValueType(name);
        }
        public bool hasProperty(string name)
        {
            return r.hasProperty(name);
        }
        public string[] properties()
        {
            return r.properties();
        }
        /// <summary>
        /// The string form calls selection on ParameterEntity itself, while the parameterless form
        /// is reached through a cast to SelectionEntity. An omitted argument picks the latter, and
        /// null or a non-string throws. In both cases a new LocalSelectionImpl wraps r's result.
        /// </summary>
        public LocalSelection selection([Optional] object o1)
        {
            if (o1 is string)
            {
                VelteLix.LocalSelection tmp1 = r.selection((string) o1);
                LocalSelection tmp2 = new LocalSelectionImpl((VelteLix.LocalSelection) tmp1);
                return (LocalSelection) tmp2;
            }
            else if (o1 is Missing)
            {
                VelteLix.LocalSelection tmp1 = ((VelteLix.SelectionEntity) (r)).selection();
                LocalSelection tmp2 = new LocalSelectionImpl((VelteLix.LocalSelection) tmp1);
                return (LocalSelection) tmp2;
            }
            else throw new ArgumentException("Invalid argument type for function: ParameterEntity.selection");
        }
        /// <summary>
        /// Each branch fixes the accepted type of all four slots and no two branches overlap, so
        /// their order does not decide which overload runs. Omitted trailing arguments must arrive
        /// as Missing, so a surplus argument is rejected rather than dropped. Anything else,
        /// including null in any slot, throws ArgumentException.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            if (o1 is string && o2 is string && o3 is Missing && o4 is Missing)
            {
                r.set((string) o1, (string) o2);
            }
            else if (o1 is string && o2 is string[] && o3 is Missing && o4 is Missing)
            {
                // The test checks the exact array type: an object[] that happens to hold strings
                // is not a string[] and matches no branch.
                r.set((string) o1, (string[]) o2);
            }
            else if (o1 is string && o2 is string[,] && o3 is Missing && o4 is Missing)
            {
                // A rectangular string[,] is passed through ConvertUtils.a2ja before it reaches
                // r.set. The double[,] and int[,] branches below do the same.
                r.set((string) o1, ConvertUtils.a2ja((string[,]) o2));
            }
            else if (o1 is string && o2 is bool && o3 is Missing && o4 is Missing)
            {
                r.set((string) o1, (bool) o2);
            }
            else if (o1 is string && o2 is double && o3 is Missing && o4 is Missing)
            {
                // A whole number boxed as double lands here, not in the int branch. Example:
                // set("p", 3.0) calls the double overload, while set("p", 3) calls the int
                // overload.
                r.set((string) o1, (double) o2);
            }
            else if (o1 is string && o2 is double[] && o3 is Missing && o4 is Missing)
            {
                r.set((string) o1, (double[]) o2);
            }
            else if (o1 is string && o2 is double[,] && o3 is Missing && o4 is Missing)
            {
                r.set((string) o1, ConvertUtils.a2ja((double[,]) o2));
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && o3 is Missing && o4 is Missing)
            {
                // Int16 is accepted alongside int and widened by Convert.ToInt32, so a boxed
                // (short)5 becomes 5. A long, byte or float passes no integer or double test, so
                // the call throws.
                r.set((string) o1, System.Convert.ToInt32(o2));
            }
            else if (o1 is string && o2 is int[] && o3 is Missing && o4 is Missing)
            {
                r.set((string) o1, (int[]) o2);
            }
            else if (o1 is string && o2 is int[,] && o3 is Missing && o4 is Missing)
            {
                r.set((string) o1, ConvertUtils.a2ja((int[,]) o2));
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && o3 is string && o4 is Missing)
            {
                // From here on an integer sits right after the name, selecting the overloads with
                // an int in second position; the value type is then read from o3.
                r.set((string) o1, System.Convert.ToInt32(o2), (string) o3);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && o3 is string[] && o4 is Missing)
            {
                r.set((string) o1, System.Convert.ToInt32(o2), (string[]) o3);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && o3 is double && o4 is Missing)
            {
                r.set((string) o1, System.Convert.ToInt32(o2), (double) o3);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && o3 is double[] && o4 is Missing)
            {
                r.set((string) o1, System.Convert.ToInt32(o2), (double[]) o3);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                // Example: set("p", 1, 2) with o4 omitted calls r.set("p", 1, 2), while set("p",
                // 1, 2, 3) fails this test on o4 and reaches the three-integer branch.
                r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && o3 is int[] && o4 is Missing)
            {
                r.set((string) o1, System.Convert.ToInt32(o2), (int[]) o3);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is string)
            {
                r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string) o4);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is double)
            {
                r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (double) o4);
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                r.set((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
            }
            else throw new ArgumentException("Invalid argument type for function: ParameterEntity.set");
        }
        /// <summary>
        /// The integer slot o3 is tested the same way in every branch and must be an int or Int16.
        /// A second integer in o4 is accepted only when the value in o2 is a string, double or int.
        /// Example: setIndex("p", true, 0) calls the bool overload, but setIndex("p", true, 0, 1)
        /// throws. Each match returns a new ParameterEntityImpl around r's result.
        /// </summary>
        public ParameterEntity setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            if (o1 is string && o2 is string && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (string) o2, System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is string[] && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (string[]) o2, System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (bool) o2, System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (double) o2, System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is double[] && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (double[]) o2, System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                // A boxed int in o2 is taken as an integer value; the same number boxed as double
                // goes to the double branch above instead.
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is int[] && (o3 is int || o3 is Int16) && o4 is Missing)
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (int[]) o2, System.Convert.ToInt32(o3));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (string) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, (double) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else if (o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.ParameterEntity tmp1 = r.setIndex((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                ParameterEntity tmp2 = new ParameterEntityImpl((VelteLix.ParameterEntity) tmp1);
                return (ParameterEntity) tmp2;
            }
            else throw new ArgumentException("Invalid argument type for function: ParameterEntity.setIndex");
        }
        /// <summary>
        /// The result is wrapped as a ModelEntityImpl rather than a ParameterEntityImpl, so a
        /// chained call continues through the ModelEntity wrapper. The other ModelEntity setters
        /// below behave the same way.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).active(flag);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string get_author()
        {
            return ((VelteLix.ModelEntity) (r)).author();
        }
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).author(name);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity) (r)).comments();
        }
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).comments(comment);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity) (r)).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity) (r)).dateModified();
        }
        /// <summary>
        /// An omitted argument calls the parameterless overload, a string calls the one-string
        /// overload, and anything else throws. help below follows the same rule.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity) (r)).docMarker();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity) (r)).docMarker((string) o1);
            }
            else throw new ArgumentException("Invalid argument type for function: ParameterEntity.docMarker");
        }
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity) (r)).help();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity) (r)).help((string) o1);
            }
            else throw new ArgumentException("Invalid argument type for function: ParameterEntity.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity) (r)).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity) (r)).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity) (r)).label();
        }
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).label(label);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity) (r)).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity) (r)).model();
        }
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).model(modelTag);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity) (r)).name();
        }
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).name(arg0);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).resetAuthor(name);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity) (r)).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity) (r)).tag();
        }
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).tag(tag);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity) (r)).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity) (r)).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity) (r)).version();
        }
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).version(version);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        /// <summary>
        /// Text and hash come from r, matching Equals below, so wrappers around equal objects hash
        /// alike.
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
            ParameterEntityImpl t = (obj as ParameterEntityImpl);
            // A null obj or one of another type leaves t null, which fails the test, so the result
            // is false. A ModelEntityImpl returned by active over the same r is therefore never
            // equal to this wrapper.
            if (false == t is ParameterEntityImpl)
            {
                return false;
            }
            // Equality of two ParameterEntityImpl wrappers is decided by r alone, so separately
            // built wrappers around equal objects compare equal.
            return r.Equals(t.r);
        }
        public PrimitiveModelEntity getContainer()
        {
            // The container is always returned as a PrimitiveModelEntityImpl, whatever its more
            // specific VelteLix type.
            VelteLix.PrimitiveModelEntity tmp1 = ((VelteLix.PrimitiveModelEntity) (r)).getContainer();
            PrimitiveModelEntity tmp2 = new PrimitiveModelEntityImpl((VelteLix.PrimitiveModelEntity) tmp1);
            return (PrimitiveModelEntity) tmp2;
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) (r)).getDisplayString();
        }
        public bool hasParam(string pname)
        {
            // Reached through a cast to VelteLix.ParameterContainer, the same interface that
            // ParameterContainerImpl wraps, so both wrappers ask the same question of the
            // underlying object.
            return ((VelteLix.ParameterContainer) (r)).hasParam(pname);
        }
        public string[] param()
        {
            return ((VelteLix.ParameterContainer) (r)).param();
        }
    }
}
