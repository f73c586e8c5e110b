
/*
 * Exposes a VelteLix.Material to COM clients through the Material interface, forwarding each call
 * to the wrapped instance in r. Material's own calls (features, info, property groups, selection)
 * go to r directly, while property-feature, model-entity and primitive-model-entity calls go
 * through casts to those VelteLix types, any of which throws InvalidCastException if r lacks the
 * type. Results that are entities or lists come back wrapped in new Impl wrappers, and
 * two-dimensional property values pass through ConvertUtils on the way in and out. getString, set,
 * setEntry and setIndex take optional object parameters and choose the VelteLix overload at run
 * time from the boxed types, reading System.Reflection.Missing as an omitted argument.
 */
namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients see only the
    /// interfaces this class implements.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class MaterialImpl : Material
    {

        /// <summary>
        /// Only code in this assembly can create the wrapper. The reference is stored without a
        /// null check, so a null r surfaces as NullReferenceException on the first forwarded call.
        /// </summary>
        internal MaterialImpl(VelteLix.Material r)
        {
            this.r = r;
        }

        /// <summary>
        /// The parameterless form returns the whole list wrapped in a MaterialListImpl; get_feature
        /// below takes a tag and returns a single wrapped material.
        /// </summary>
        public MaterialList feature()
        {
            VelteLix.MaterialList _result_java = r.feature();

            MaterialList _result_com = new MaterialListImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The tag is passed to r.feature unchanged, and whatever r returns is wrapped in a new
        /// MaterialImpl, so repeated calls for the same tag return distinct wrappers that still
        /// compare equal through Equals.
        /// </summary>
        public Material get_feature(string tag)
        {
            VelteLix.Material _result_java = r.feature(tag);

            Material _result_com = new MaterialImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// Returns the full information list wrapped in an InformationListImpl; get_info looks up
        /// one entry by name.
        /// </summary>
        public InformationList info()
        {
            VelteLix.InformationList _result_java = r.info();

            InformationList _result_com = new InformationListImpl(_result_java);

            return _result_com;
        }

        public Information get_info(string name)
        {
            VelteLix.Information _result_java = r.info(name);

            Information _result_com = new InformationImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The parameterless read; the one-argument materialType below passes a name and returns
        /// the resulting material wrapped in a new MaterialImpl.
        /// </summary>
        public string get_materialType()
        {
            return r.materialType();
        }

        public Material materialType(string name)
        {
            VelteLix.Material _result_java = r.materialType(name);

            Material _result_com = new MaterialImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The parameterless form returns all property groups as a MaterialModelListImpl, while
        /// get_propertyGroup returns one group by name as a MaterialModelImpl.
        /// </summary>
        public MaterialModelList propertyGroup()
        {
            VelteLix.MaterialModelList _result_java = r.propertyGroup();

            MaterialModelList _result_com = new MaterialModelListImpl(_result_java);

            return _result_com;
        }

        public MaterialModel get_propertyGroup(string group)
        {
            VelteLix.MaterialModel _result_java = r.propertyGroup(group);

            MaterialModel _result_com = new MaterialModelImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// Material's own selection call returns an XDLocalSelection, wrapped in
        /// XDLocalSelectionImpl. get_selection below uses the PropFeature overload, which takes a
        /// name and returns an AbstractSelection instead.
        /// </summary>
        public XDLocalSelection selection()
        {
            VelteLix.XDLocalSelection _result_java = r.selection();

            XDLocalSelection _result_com = new XDLocalSelectionImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// Goes through the PropFeature cast rather than Material, so the named lookup and the
        /// parameterless selection() above reach r through different VelteLix types.
        /// </summary>
        public AbstractSelection get_selection(string name)
        {
            VelteLix.AbstractSelection _result_java = ((VelteLix.PropFeature)(r)).selection(name);

            AbstractSelection _result_com = new AbstractSelectionImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The property getters from here to getStringMatrix, together with the setters further
        /// down, all go through the VelteLix.PropFeature cast and address a property by its name.
        /// </summary>
        public string[] getAllowedPropertyValues(string name)
        {
            return ((VelteLix.PropFeature)(r)).getAllowedPropertyValues(name);
        }

        public bool getBoolean(string name)
        {
            return ((VelteLix.PropFeature)(r)).getBoolean(name);
        }

        public bool[] getBooleanArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getBooleanArray(name);
        }

        /// <summary>
        /// The backend's matrix result passes through ConvertUtils.ja2a to produce the rectangular
        /// bool[,] this interface returns; the one-dimensional getters pass their arrays through
        /// with no conversion.
        /// </summary>
        public bool[,] getBooleanMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getBooleanMatrix(name));
        }

        public double getDouble(string name)
        {
            return ((VelteLix.PropFeature)(r)).getDouble(name);
        }

        public double[] getDoubleArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getDoubleArray(name);
        }

        /// <summary>
        /// Same conversion as the boolean matrix, producing a rectangular double[,] from the
        /// backend's result.
        /// </summary>
        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getDoubleMatrix(name));
        }

        /// <summary>
        /// Looks up the position of key among the entry keys of the named property; getEntryKeys
        /// returns the keys themselves.
        /// </summary>
        public int getEntryKeyIndex(string name, string key)
        {
            return ((VelteLix.PropFeature)(r)).getEntryKeyIndex(name, key);
        }

        public string[] getEntryKeys(string name)
        {
            return ((VelteLix.PropFeature)(r)).getEntryKeys(name);
        }

        public int getInt(string name)
        {
            return ((VelteLix.PropFeature)(r)).getInt(name);
        }

        public int[] getIntArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getIntArray(name);
        }

        /// <summary>
        /// The int matrix is converted to int[,] with ConvertUtils.ja2a, the same way as the other
        /// matrix getters.
        /// </summary>
        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getIntMatrix(name));
        }

        /// <summary>
        /// Picks an overload by argument shape. ("p") reads the whole value and ("p", "key") reads
        /// by a string key. ("p", 2) reads at one index and ("p", 2, 3) at two indices, where
        /// shorts are widened with Convert.ToInt32. The shorter forms require the remaining
        /// arguments to be Missing, so ("p", 2, "x") matches nothing and throws ArgumentException,
        /// as do a missing or non-string first argument.
        /// </summary>
        public string getString([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1);
            }
            else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1, (string)o2);
            }
            else if ((o1 is string && (o2 is int || o2 is short)) && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1, System.Convert.ToInt32(o2));
            }
            else if ((o1 is string && (o2 is int || o2 is short)) && (o3 is int || o3 is short))
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: Material.getString");
        }

        public string[] getStringArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getStringArray(name);
        }

        /// <summary>
        /// String matrices are converted to string[,] through ConvertUtils.ja2a like the other
        /// two-dimensional getters.
        /// </summary>
        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getStringMatrix(name));
        }

        /// <summary>
        /// getType takes no name and describes the feature as a whole, while getValueType below
        /// reports the value type of one named property.
        /// </summary>
        public string getType()
        {
            return ((VelteLix.PropFeature)(r)).getType();
        }

        public string getValueType(string name)
        {
            return ((VelteLix.PropFeature)(r)).getValueType(name);
        }

        /// <summary>
        /// Answers for the named property only; properties() lists every property name.
        /// </summary>
        public bool hasProperty(string name)
        {
            return ((VelteLix.PropFeature)(r)).hasProperty(name);
        }

        public bool hasSelection()
        {
            return ((VelteLix.PropFeature)(r)).hasSelection();
        }

        /// <summary>
        /// These parameters are typed ints rather than objects, so no run-time dispatch is needed.
        /// The result is wrapped as a PropFeatureImpl, not a MaterialImpl, so chained calls expose
        /// only the property-feature interface.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).move(name, firstIndex, lastIndex, newPosition);

            PropFeature _result_com = new PropFeatureImpl(_result_java);

            return _result_com;
        }

        public string[] properties()
        {
            return ((VelteLix.PropFeature)(r)).properties();
        }

        /// <summary>
        /// Passes the name and index through unchanged and wraps the result as a PropFeatureImpl.
        /// </summary>
        public PropFeature remove(string name, int index)
        {
            VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).remove(name, index);

            PropFeature _result_com = new PropFeatureImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// Sends the value to the VelteLix set overload matching its boxed type: string, bool,
        /// double or int/short, each also accepted as a one-dimensional array or as a
        /// two-dimensional matrix. Matrices are converted with ConvertUtils.a2ja before the call,
        /// while one-dimensional arrays pass through as they are. The match is by exact runtime
        /// type, so 2 boxed as int takes the int branch and 2.0 boxed as double takes the double
        /// branch. A float, a long or a null value matches nothing and throws ArgumentException.
        /// Nothing is returned.
        /// </summary>
        public void set([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2)
        {
            if (o1 is string && o2 is string)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (string)o2);
            }
            else if (o1 is string && o2 is string[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (string[])o2);
            }
            else if (o1 is string && o2 is string[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((string[,])o2));
            }
            else if (o1 is string && o2 is bool)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (bool)o2);
            }
            else if (o1 is string && o2 is bool[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (bool[])o2);
            }
            else if (o1 is string && o2 is bool[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
            }
            else if (o1 is string && o2 is double)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (double)o2);
            }
            else if (o1 is string && o2 is double[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (double[])o2);
            }
            else if (o1 is string && o2 is double[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((double[,])o2));
            }
            else if ((o1 is string && o2 is int) || o2 is short)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, System.Convert.ToInt32(o2));
            }
            else if (o1 is string && o2 is int[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (int[])o2);
            }
            else if (o1 is string && o2 is int[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((int[,])o2));
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: Material.set");
        }

        /// <summary>
        /// Sets one keyed entry of a property: the first argument is the property name, the second
        /// the key, and the third's boxed type picks the overload. Examples are ("p", "k", "v") for
        /// a string, ("p", "k", true) for a bool, ("p", "k", 1.5) for a double, and ("p", "k",
        /// (short)4), which is widened to 4 for the int form. All three arguments are required, so
        /// a missing one throws ArgumentException, and each success returns a new PropFeatureImpl
        /// wrapper.
        /// </summary>
        public PropFeature setEntry([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, (string)o3);

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is string && o3 is bool)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, (bool)o3);

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is string && o3 is double)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, (double)o3);

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if ((o1 is string && o2 is string && o3 is int) || o3 is short)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: Material.setEntry");
        }

        /// <summary>
        /// Writes a value at an index inside a named property. The three-argument forms (name,
        /// value, index) require the fourth argument to be Missing and accept string, bool, double
        /// and int values along with their one-dimensional arrays. The four-argument forms (name,
        /// value, i, j) accept only scalar string, bool, double or int values. For example ("p",
        /// 1.5, 2) takes the double branch, ("p", 1.5, 2, 0) the two-index double branch, and ("p",
        /// 1.5f, 2) matches nothing because a float is not a double.
        /// </summary>
        public PropFeature setIndex([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3, [System.Runtime.InteropServices.Optional] object o4)
        {
            if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));

                PropFeature _result_com = new PropFeatureImpl(_result_java);

                return _result_com;
            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
            {
                // Both indices and the value are widened from int or short before the call, so
                // ("p", (short)7, 1, 2) reaches the same overload as ("p", 7, 1, 2).
                VelteLix.PropFeature _result_java = ((VelteLix.PropFeature)(r)).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature _result_com = new PropFeatureImpl(_result_java);
                return _result_com;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: Material.setIndex");
        }

        /// <summary>
        /// The model-entity calls from here on cast r to VelteLix.ModelEntity. Those returning an
        /// entity wrap it in a ModelEntityImpl, so a chained result no longer exposes the Material
        /// or property-feature members.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).active(flag);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        /// <summary>
        /// Parameterless read; the author overload that takes a name returns a wrapped entity
        /// instead of the string.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)(r)).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).author(name);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)(r)).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).comments(comment);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)(r)).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)(r)).dateModified();
        }

        /// <summary>
        /// An omitted argument arrives as Missing and selects the parameterless overload, while a
        /// string selects the one-argument overload. A null argument is neither and so throws
        /// ArgumentException.
        /// </summary>
        public string docMarker([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)(r)).docMarker();
            else if (o1 is string)
                return ((VelteLix.ModelEntity)(r)).docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: Material.docMarker");
        }

        /// <summary>
        /// Dispatches exactly like docMarker: Missing calls the parameterless form, a string calls
        /// the one-argument form, and any other value, null included, throws.
        /// </summary>
        public string help([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)(r)).help();
            else if (o1 is string)
                return ((VelteLix.ModelEntity)(r)).help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: Material.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)(r)).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity)(r)).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)(r)).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).label(label);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)(r)).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity)(r)).model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).model(modelTag);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)(r)).name();
        }

        /// <summary>
        /// The argument is passed to r.name as is, and the returned entity comes back in a
        /// ModelEntityImpl, not a MaterialImpl.
        /// </summary>
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).name(arg0);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        /// <summary>
        /// Forwards the name to r.resetAuthor and wraps the result like the other model-entity
        /// setters.
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).resetAuthor(name);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        public string scope()
        {
            return ((VelteLix.ModelEntity)(r)).scope();
        }

        public string get_tag()
        {
            return ((VelteLix.ModelEntity)(r)).tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).tag(tag);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        /// <summary>
        /// The long from r is returned unchanged; this wrapper applies no unit or epoch conversion
        /// to either timestamp.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)(r)).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity)(r)).timeModified();
        }

        public string get_version()
        {
            return ((VelteLix.ModelEntity)(r)).version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).version(version);
            ModelEntity _result_com = new ModelEntityImpl(_result_java);
            return _result_com;
        }

        public override string ToString()
        {
            return r.ToString();
        }

        /// <summary>
        /// Delegates to the wrapped object so that the hash code agrees with Equals: wrappers
        /// around the same instance hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        /// <summary>
        /// Only another MaterialImpl can compare equal, so null and wrappers of other classes (for
        /// example a PropFeatureImpl around the same object) return false. Two MaterialImpl
        /// instances are equal exactly when their wrapped objects are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            MaterialImpl _proxy = obj as MaterialImpl;
            if (_proxy == null)
                return false;
            else
                return r.Equals(_proxy.r);
        }

        /// <summary>
        /// Casts r to VelteLix.PrimitiveModelEntity and wraps the container as a
        /// PrimitiveModelEntityImpl whatever its concrete VelteLix type.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity _result_java = ((VelteLix.PrimitiveModelEntity)(r)).getContainer();

            PrimitiveModelEntity _result_com = new PrimitiveModelEntityImpl(_result_java);

            return _result_com;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
        }

        /// <summary>
        /// The single wrapped material. It is assigned only in the constructor and read by every
        /// member, either directly or through one of the casts.
        /// </summary>
        private VelteLix.Material r;
    }
}
