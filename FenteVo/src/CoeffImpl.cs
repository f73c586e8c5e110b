/*
 * Adapts a library coefficient node to the FenteVo.Coeff interface by forwarding each call to the
 * node held in r. Besides the shared ModelEntity members, it reaches the node's features, either
 * as the whole list wrapped in CoeffFeatureListImpl or one feature by tag. It also reads and
 * writes two string-array settings, field and intRule, which can be replaced whole or set one
 * entry at a time by index. Writers of those settings return a new CoeffImpl around the library
 * result, so chained calls keep the Coeff interface, whereas ModelEntity setters return a
 * ModelEntityImpl.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible wrapper over a library coefficient node. It exposes its features and its field
    /// and intRule settings through the FenteVo.Coeff interface only.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class CoeffImpl : FenteVo.Coeff
    {
        /// <summary>
        /// The library node that every member forwards to; only the constructor assigns it.
        /// </summary>
        private VelteLix.Coeff r;

        /// <summary>
        /// Internal, so COM clients can only obtain a CoeffImpl from other wrappers, such as
        /// CoeffListImpl.create or get.
        /// </summary>
        internal CoeffImpl(VelteLix.Coeff r)
        {
            this.r = r;
        }

        /// <summary>
        /// Creates a feature directly on this node rather than through the list wrapper, and wraps
        /// the result in a new CoeffFeatureImpl.
        /// </summary>
        public FenteVo.CoeffFeature create(string tag)
        {
            VelteLix.CoeffFeature r = this.r.create(tag);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        /// <summary>
        /// Each call builds a new CoeffFeatureListImpl over whatever list the library returns.
        /// Holding the returned wrapper and making a fresh call both forward to that library list.
        /// </summary>
        public FenteVo.CoeffFeatureList feature()
        {
            VelteLix.CoeffFeatureList r = this.r.feature();
            FenteVo.CoeffFeatureList list = new CoeffFeatureListImpl(r);
            return list;
        }

        /// <summary>
        /// The tag lookup uses the one-argument library feature overload. The get_ prefix keeps it
        /// apart from the no-argument feature() above.
        /// </summary>
        public FenteVo.CoeffFeature get_feature(string tag)
        {
            VelteLix.CoeffFeature r = this.r.feature(tag);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        /// <summary>
        /// Returns the library's array as is, with no conversion.
        /// </summary>
        public string[] get_field()
        {
            return this.r.field();
        }

        /// <summary>
        /// Two forms are accepted. A string[] with the second argument omitted, which arrives as
        /// Missing, replaces the whole array. An int or short first argument is widened with
        /// Convert.ToInt32 and passed with the string second argument to the indexed overload, so
        /// field(2, "x") becomes the library call field(2, "x"). Both forms wrap the library's
        /// returned node in a new CoeffImpl.
        /// </summary>
        public FenteVo.Coeff field([Optional] object o1, [Optional] object o2)
        {
            if ((o1 is string[]) && (o2 is System.Reflection.Missing))
            {
                VelteLix.Coeff r = this.r.field((string[]) o1);
                FenteVo.Coeff coeff = new CoeffImpl(r);
                return coeff;
            }
            if (((o1 is int) || ((o1 is short) && (o2 is string))) && true)
            {
                VelteLix.Coeff coeff3 = this.r.field(System.Convert.ToInt32(o1), (string) o2);
                FenteVo.Coeff coeff4 = new CoeffImpl(coeff3);
                return coeff4;
            }
            // Reached when neither form matched, for example a string first argument or an omitted
            // first argument.
            throw new System.ArgumentException("Invalid argument type for function: Coeff.field");
        }

        /// <summary>
        /// Reads the intRule array unchanged, just as get_field reads field.
        /// </summary>
        public string[] get_intRule()
        {
            return this.r.intRule();
        }

        /// <summary>
        /// Dispatches exactly like field: a whole string[] with nothing else, or an int or short
        /// index widened to int plus a string value.
        /// </summary>
        public FenteVo.Coeff intRule([Optional] object o1, [Optional] object o2)
        {
            if ((o1 is string[]) && (o2 is System.Reflection.Missing))
            {
                VelteLix.Coeff r = this.r.intRule((string[]) o1);
                FenteVo.Coeff coeff = new CoeffImpl(r);
                return coeff;
            }
            if (((o1 is int) || ((o1 is short) && (o2 is string))) && true)
            {
                VelteLix.Coeff coeff3 = this.r.intRule(System.Convert.ToInt32(o1), (string) o2);
                FenteVo.Coeff coeff4 = new CoeffImpl(coeff3);
                return coeff4;
            }
            throw new System.ArgumentException("Invalid argument type for function: Coeff.intRule");
        }

        /// <summary>
        /// The result is wrapped in ModelEntityImpl, so chaining after an attribute setter leaves
        /// the Coeff interface. field and intRule cannot be reached from that result.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).active(flag);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string get_author()
        {
            return ((VelteLix.ModelEntity) this.r).author();
        }

        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).author(name);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity) this.r).comments();
        }

        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).comments(comment);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity) this.r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity) this.r).dateModified();
        }

        /// <summary>
        /// Missing calls the no-argument library overload and a string calls the one-argument
        /// overload; every other value throws ArgumentException.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity) this.r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity) this.r).docMarker((string) o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: Coeff.docMarker");
        }

        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity) this.r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity) this.r).help((string) o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: Coeff.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity) this.r).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity) this.r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity) this.r).label();
        }

        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).label(label);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity) this.r).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity) this.r).model();
        }

        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).model(modelTag);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity) this.r).name();
        }

        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).name(arg0);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).resetAuthor(name);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string scope()
        {
            return ((VelteLix.ModelEntity) this.r).scope();
        }

        public string get_tag()
        {
            return ((VelteLix.ModelEntity) this.r).tag();
        }

        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).tag(tag);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public long timeCreated()
        {
            return ((VelteLix.ModelEntity) this.r).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity) this.r).timeModified();
        }

        public string get_version()
        {
            return ((VelteLix.ModelEntity) this.r).version();
        }

        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).version(version);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public override string ToString()
        {
            return this.r.ToString();
        }

        public override int GetHashCode()
        {
            // Defers to the wrapped node so the hash stays consistent with Equals.
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Two CoeffImpl objects are equal when their wrapped nodes are equal. This matters because
        /// feature, field and intRule writers hand back new wrappers rather than this one.
        /// </summary>
        public override bool Equals(object obj)
        {
            CoeffImpl impl = obj as CoeffImpl;
            return ((impl != null) && this.r.Equals(impl.r));
        }

        /// <summary>
        /// The container is exposed only through the PrimitiveModelEntity interface, in a new
        /// wrapper on each call.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity r = ((VelteLix.PrimitiveModelEntity) this.r).getContainer();
            FenteVo.PrimitiveModelEntity entity = new PrimitiveModelEntityImpl(r);
            return entity;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) this.r).getDisplayString();
        }
    }
}
