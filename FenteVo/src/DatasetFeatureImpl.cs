/*
 * Exposes a VelteLix dataset feature to COM clients by holding one wrapped VelteLix.DatasetFeature
 * and forwarding its calls to it. Results that are VelteLix objects come back inside new FenteVo
 * wrappers (DatasetFeatureImpl, DatasetFeatureListImpl, PropFeatureImpl, ModelEntityImpl,
 * LocalSelectionImpl, AbstractSelectionImpl, PrimitiveModelEntityImpl). Strings, numbers and
 * one-dimensional arrays pass straight through, while two-dimensional arrays are converted with
 * ConvertUtils in each direction. Methods with [Optional] object parameters act as one COM entry
 * point for several inner overloads: they test the runtime types of the arguments, treat Missing
 * as an omitted argument, widen short to int, and throw ArgumentException for any other
 * combination.
 */
namespace FenteVo
{
    #region Using directives

    using System.Runtime.InteropServices;
    using System.Reflection;
    using System;

    #endregion

    /// <summary>
    /// The dataset feature class
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class DatasetFeatureImpl : DatasetFeature
    {
        /// <summary>
        /// The wrapped feature that every member forwards to; it is set once by the constructor and
        /// never replaced, so ToString, GetHashCode and Equals all follow it.
        /// </summary>
        private readonly global::VelteLix.DatasetFeature r;

        /// <summary>
        /// Internal, so only code in this assembly can wrap an object; the reference is stored as
        /// given, with no null check.
        /// </summary>
        internal DatasetFeatureImpl(global::VelteLix.DatasetFeature r)
        {
            this.r = r;
        }

        /// <summary>
        /// Creates through the wrapped feature and wraps the VelteLix result in a new
        /// DatasetFeatureImpl, so the caller gets a FenteVo object that in turn forwards to the
        /// created one.
        /// </summary>
        public global::FenteVo.DatasetFeature create(string tag, string oper)
        {
            global::VelteLix.DatasetFeature r0 = this.r.create(tag, oper);
            global::FenteVo.DatasetFeature r1 = new global::FenteVo.DatasetFeatureImpl(r0);
            return r1;
        }

        public void createDeformedConfig(string gtag, string mtag)
        {
            this.r.createDeformedConfig(gtag, mtag);
        }

        /// <summary>
        /// Forwards to the parameterless feature() of the wrapped object and wraps the returned
        /// list in a DatasetFeatureListImpl, building a new wrapper on each call.
        /// </summary>
        public global::FenteVo.DatasetFeatureList feature()
        {
            global::VelteLix.DatasetFeatureList r0 = this.r.feature();
            global::FenteVo.DatasetFeatureList r1 = new global::FenteVo.DatasetFeatureListImpl(r0);
            return r1;
        }

        /// <summary>
        /// Forwards to the one-argument feature(tag) overload; the get_ prefix keeps its name
        /// distinct from feature() above.
        /// </summary>
        public global::FenteVo.DatasetFeature get_feature(string tag)
        {
            global::VelteLix.DatasetFeature r0 = this.r.feature(tag);
            // Each call builds a separate wrapper, so two calls with the same tag give distinct
            // references that Equals compares through their wrapped objects.
            global::FenteVo.DatasetFeature r1 = new global::FenteVo.DatasetFeatureImpl(r0);
            return r1;
        }
        
        public void run()
        {
            this.r.run();
        }

        #region PropFeature

        public string[] getAllowedPropertyValues(string name)
        {
            return this.r.getAllowedPropertyValues(name);
        }
        
        public bool getBoolean(string name)
        {
			return this.r.getBoolean(name);
        }
        
        public bool[] getBooleanArray(string name)
        {
			return this.r.getBooleanArray(name);
        }
        
        /// <summary>
        /// The wrapped call's result goes through ConvertUtils.ja2a to become the rectangular
        /// bool[,] this method returns; the double, int and string Matrix getters do the same for
        /// their element types.
        /// </summary>
        public bool[,] getBooleanMatrix(string name)
        {
            return ConvertUtils.ja2a(this.r.getBooleanMatrix(name));
        }
        
        public double getDouble(string name)
        {
			return this.r.getDouble(name);
        }
        
        public double[] getDoubleArray(string name)
        {
			return this.r.getDoubleArray(name);
        }
        
        public double[,] getDoubleMatrix(string name)
        {
			return ConvertUtils.ja2a(this.r.getDoubleMatrix(name));
        }

        public int getEntryKeyIndex(string name, string key)
        {
            return this.r.getEntryKeyIndex(name, key);
        }

        public string[] getEntryKeys(string name)
        {
            return this.r.getEntryKeys(name);
        }

        public int getInt(string name)
        {
            return this.r.getInt(name);
        }

        public int[] getIntArray(string name)
        {
            return this.r.getIntArray(name);
        }

        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(this.r.getIntMatrix(name));
        }
        
		/// <summary>
		/// Picks one of four inner getString overloads from the runtime types: (name), (name,
		/// string), (name, index) or (name, index, index), where each index may arrive as int or
		/// short and is widened by Convert.ToInt32. Omitted trailing arguments arrive as Missing,
		/// so each branch requires Missing in the unused slots; for example getString("p",
		/// (short)3) matches the third branch and calls getString("p", 3). Any other combination,
		/// such as a double index, an omitted or null first argument, or a non-string first
		/// argument, throws ArgumentException.
		/// </summary>
		public string getString(
                [Optional] object o1,
                [Optional] object o2,
                [Optional] object o3)
		{
            if (o1 is string           && o2 is Missing     && o3 is Missing)
                return this.r.getString((string)o1);
            else if (o1 is string      && o2 is string      && o3 is Missing)
                return this.r.getString((string)o1, (string)o2);
            else if (o1 is string      && o2 is int         && o3 is Missing ||
                     o1 is string      && o2 is short       && o3 is Missing)
                return this.r.getString((string)o1, Convert.ToInt32(o2));
            else if (o1 is string      && o2 is int         && o3 is int ||
                     o1 is string      && o2 is int         && o3 is short ||
                     o1 is string      && o2 is short       && o3 is int ||
                     o1 is string      && o2 is short       && o3 is short)
                return this.r.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeature.getString");
		}
		
		public string[] getStringArray(string name)
		{
			return this.r.getStringArray(name);
		}
		
		public string[,] getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(this.r.getStringMatrix(name));
		}

        public string getType()
        {
            return this.r.getType();
        }

        public string getValueType(string name)
        {
            return this.r.getValueType(name);
        }

        public bool hasProperty(string name)
        {
            return this.r.hasProperty(name);
        }

        public bool hasSelection()
        {
            return this.r.hasSelection();
        }

        /// <summary>
        /// Returns the result wrapped as PropFeatureImpl rather than DatasetFeatureImpl, so the
        /// caller reaches only the PropFeature members; remove, setEntry and setIndex wrap their
        /// results the same way.
        /// </summary>
        public global::FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            global::VelteLix.PropFeature r0 = this.r.move(name, firstIndex, lastIndex, newPosition);
            global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
            return r1;
        }

        public string[] properties()
        {
            return this.r.properties();
        }

        public global::FenteVo.PropFeature remove(string name, int index)
        {
            global::VelteLix.PropFeature r0 = this.r.remove(name, index);
            global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
            return r1;
        }

        /// <summary>
        /// selection() and get_selection(name) map to the two selection overloads of the wrapped
        /// object; the first result is wrapped as LocalSelectionImpl, the second as
        /// AbstractSelectionImpl.
        /// </summary>
        public global::FenteVo.LocalSelection selection()
        {
            global::VelteLix.LocalSelection r0 = this.r.selection();
            global::FenteVo.LocalSelection r1 = new global::FenteVo.LocalSelectionImpl(r0);
            return r1;
        }

        public global::FenteVo.AbstractSelection get_selection(string name)
        {
            global::VelteLix.AbstractSelection r0 = this.r.selection(name);
            global::FenteVo.AbstractSelection r1 = new global::FenteVo.AbstractSelectionImpl(r0);
            return r1;
        }
        
        /// <summary>
        /// Dispatches to the inner set overload that matches the runtime type of the value in o2:
        /// string, bool, double or int, each as a scalar, a one-dimensional array or a
        /// two-dimensional array. Scalars and one-dimensional arrays pass through unchanged,
        /// two-dimensional arrays are converted with ConvertUtils.a2ja first, and a short value is
        /// widened with Convert.ToInt32. For example set("p", new double[,] { { 1, 2 } }) converts
        /// the matrix with a2ja and calls the double-matrix overload. A value of another type, such
        /// as float or long, throws ArgumentException.
        /// </summary>
        public void set(
                [Optional] object o1,
                [Optional] object o2)
		{
            if (o1 is string && o2 is string)
                this.r.set((string)o1, (string)o2);
            else if (o1 is string && o2 is string[])
                this.r.set((string)o1, (string[])o2);
            else if (o1 is string && o2 is string[,])
                this.r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
            else if (o1 is string && o2 is bool)
                this.r.set((string)o1, (bool)o2);
            else if (o1 is string && o2 is bool[])
                this.r.set((string)o1, (bool[])o2);
            else if (o1 is string && o2 is bool[,])
                this.r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
            else if (o1 is string && o2 is double)
                this.r.set((string)o1, (double)o2);
            else if (o1 is string && o2 is double[])
                this.r.set((string)o1, (double[])o2);
            else if (o1 is string && o2 is double[,])
                this.r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
            else if (o1 is string && o2 is int ||
                     o2 is short)
                this.r.set((string)o1, Convert.ToInt32(o2));
            else if (o1 is string && o2 is int[])
                this.r.set((string)o1, (int[])o2);
            else if (o1 is string && o2 is int[,])
                this.r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeature.set");
		}
		
		/// <summary>
		/// The third argument picks the inner setEntry overload by its runtime type: string, bool,
		/// double, or int or short widened by Convert.ToInt32; the first two are passed on as
		/// strings. The result is wrapped as PropFeatureImpl, and a third argument of another type,
		/// such as float, throws ArgumentException.
		/// </summary>
		public global::FenteVo.PropFeature setEntry(
                [Optional] object o1,
                [Optional] object o2,
                [Optional] object o3)
		{
            if (o1 is string && o2 is string && o3 is string)
            {
                global::VelteLix.PropFeature r0 = this.r.setEntry((string)o1, (string)o2, (string)o3);
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is string && o3 is bool)
            {
                global::VelteLix.PropFeature r0 = this.r.setEntry((string)o1, (string)o2, (bool)o3);
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is string && o3 is double)
            {
                global::VelteLix.PropFeature r0 = this.r.setEntry((string)o1, (string)o2, (double)o3);
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is string && o3 is int ||
                     o3 is short)
            {
                global::VelteLix.PropFeature r0 = this.r.setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeature.setEntry");
		}

        /// <summary>
        /// Chooses among twelve inner setIndex overloads. With o4 Missing the call is (name, value,
        /// index), where value is a string, bool, double or int, either scalar or one-dimensional
        /// array; with o4 present it is (name, value, index, index) with a scalar string, bool,
        /// double or int value. Every index and int value may arrive as int or short and is widened
        /// by Convert.ToInt32; for example setIndex("p", 2.5, (short)1, 4) matches the double
        /// four-argument branch and calls setIndex("p", 2.5, 1, 4). Other combinations, including
        /// an array value with two indices, throw ArgumentException.
        /// </summary>
        public global::FenteVo.PropFeature setIndex(
                [Optional] object o1,
                [Optional] object o2,
                [Optional] object o3,
                [Optional] object o4)
		{
            if (o1 is string && o2 is string   && o3 is int    && o4 is Missing ||
                o1 is string && o2 is string   && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is string[] && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is string[] && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is bool   && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is bool   && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is bool[] && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is bool[] && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is double && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is double && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is double[] && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is double[] && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is int    && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is int    && o3 is short  && o4 is Missing ||
                     o1 is string && o2 is short  && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is short  && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is int[] && o3 is int    && o4 is Missing ||
                     o1 is string && o2 is int[] && o3 is short  && o4 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is string && o3 is int    && o4 is int ||
                     o1 is string && o2 is string && o3 is int    && o4 is short ||
                     o1 is string && o2 is string && o3 is short  && o4 is int ||
                     o1 is string && o2 is string && o3 is short  && o4 is short)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is bool    && o3 is int    && o4 is int ||
                     o1 is string && o2 is bool    && o3 is int    && o4 is short ||
                     o1 is string && o2 is bool    && o3 is short  && o4 is int ||
                     o1 is string && o2 is bool    && o3 is short  && o4 is short)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is double && o3 is int    && o4 is int ||
                     o1 is string && o2 is double && o3 is int    && o4 is short ||
                     o1 is string && o2 is double && o3 is short  && o4 is int ||
                     o1 is string && o2 is double && o3 is short  && o4 is short)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is int    && o3 is int    && o4 is int ||
                     o1 is string && o2 is int    && o3 is int    && o4 is short ||
                     o1 is string && o2 is int    && o3 is short  && o4 is int ||
                     o1 is string && o2 is int    && o3 is short  && o4 is short ||
                     o1 is string && o2 is short  && o3 is int    && o4 is int ||
                     o1 is string && o2 is short  && o3 is int    && o4 is short ||
                     o1 is string && o2 is short  && o3 is short  && o4 is int ||
                     o1 is string && o2 is short  && o3 is short  && o4 is short)
            {
                global::VelteLix.PropFeature r0 = this.r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeature.setIndex");
		}
        
        #endregion PropFeature

        #region ModelEntity

        /// <summary>
        /// Forwards the flag and wraps the result as ModelEntityImpl, so chained calls continue on
        /// the ModelEntity members only; the author, comments, label, model, name, resetAuthor, tag
        /// and version setters below wrap their results the same way.
        /// </summary>
        public global::FenteVo.ModelEntity active(bool flag)
        {
            global::VelteLix.ModelEntity r0 = this.r.active(flag);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }
        
        /// <summary>
        /// Each get_ accessor forwards to the parameterless overload of the same name on the
        /// wrapped object, keeping its name distinct from the one-argument setter that follows it.
        /// </summary>
        public string get_author()
        {
            return this.r.author();
        }
        
        public global::FenteVo.ModelEntity author(string name)
        {
            global::VelteLix.ModelEntity r0 = this.r.author(name);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }
        
        public string get_comments()
        {
            return this.r.comments();
        }
        
        public global::FenteVo.ModelEntity comments(string comment)
        {
            global::VelteLix.ModelEntity r0 = this.r.comments(comment);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }
        
        public string dateCreated()
        {
            return this.r.dateCreated();
        }

        public string dateModified()
        {
            return this.r.dateModified();
        }
        
        /// <summary>
        /// An omitted argument (Missing) calls the parameterless docMarker and a string calls the
        /// string overload; anything else, null included, throws ArgumentException.
        /// </summary>
        public string docMarker(
                [Optional] object o1)
		{
            if (o1 is Missing)
                return this.r.docMarker();
            else if (o1 is string)
                return this.r.docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeature.docMarker");
		}
        
		/// <summary>
		/// Same dispatch as docMarker: Missing selects help(), a string selects help(string), and
		/// any other value, null included, throws ArgumentException.
		/// </summary>
		public string help(
                [Optional] object o1)
		{
            if (o1 is Missing)
                return this.r.help();
            else if (o1 is string)
                return this.r.help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeature.help");
		}

        public string icon()
        {
            return this.r.icon();
        }

        public bool isActive()
        {
            return this.r.isActive();
        }

        public string get_label()
        {
            return this.r.label();
        }
        
        public global::FenteVo.ModelEntity label(string label)
        {
            global::VelteLix.ModelEntity r0 = this.r.label(label);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string lastModifiedBy()
        {
            return this.r.lastModifiedBy();
        }

        public string get_model()
        {
            return this.r.model();
        }
        
        public global::FenteVo.ModelEntity model(string modelTag)
        {
            global::VelteLix.ModelEntity r0 = this.r.model(modelTag);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }
        
        public string get_name()
        {
            return this.r.name();
        }
        
        public global::FenteVo.ModelEntity name(string arg0)
        {
            global::VelteLix.ModelEntity r0 = this.r.name(arg0);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public global::FenteVo.ModelEntity resetAuthor(string name)
        {
            global::VelteLix.ModelEntity r0 = this.r.resetAuthor(name);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string scope()
        {
            return this.r.scope();
        }

        public string get_tag()
        {
            return this.r.tag();
        }
        
        public global::FenteVo.ModelEntity tag(string tag)
        {
            global::VelteLix.ModelEntity r0 = this.r.tag(tag);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public long timeCreated()
        {
            return this.r.timeCreated();
        }

        public long timeModified()
        {
            return this.r.timeModified();
        }

        public string get_version()
        {
            return this.r.version();
        }
        
        public global::FenteVo.ModelEntity version(string version)
        {
            global::VelteLix.ModelEntity r0 = this.r.version(version);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }
        
        #endregion ModelEntity
        
        /// <summary>
        /// ToString and GetHashCode forward to the wrapped object, so two wrappers around equal
        /// inner objects hash alike, which keeps the hash consistent with Equals below.
        /// </summary>
        public override string ToString()
        {
            return this.r.ToString();
        }

		public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Equal only when the other object is also a DatasetFeatureImpl and the wrapped objects
        /// are equal; null or any other type, including a ModelEntityImpl or PropFeatureImpl around
        /// the same inner object, gives false. Since each returning call builds a new wrapper, this
        /// comparison of wrapped objects is what matches two wrappers of the same feature.
        /// </summary>
        public override bool Equals(object obj)
        {
            global::FenteVo.DatasetFeatureImpl r0 = obj as global::FenteVo.DatasetFeatureImpl;
            if (r0 == null)
            {
                return false;
            }
            return this.r.Equals(r0.r);

        }

        /// <summary>
        /// Wraps the wrapped feature's container in a new PrimitiveModelEntityImpl.
        /// </summary>
        public global::FenteVo.PrimitiveModelEntity getContainer()
        {
            global::VelteLix.PrimitiveModelEntity r0 = this.r.getContainer();
            global::FenteVo.PrimitiveModelEntity r1 = new global::FenteVo.PrimitiveModelEntityImpl(r0);
            return r1;
        }

        public string getDisplayString()
        {
            return this.r.getDisplayString();
        }
    }
}
