/*
 * Adapts a library coefficient list to the COM-facing FenteVo.CoeffList interface by forwarding
 * each call to the list held in r. Item operations go through r cast to ModelEntityList<Coeff>,
 * and any Coeff they return is wrapped in a new CoeffImpl. create is the exception: it calls the
 * list's own create overloads and chooses one by the runtime type of its second argument.
 * Attribute members go through r cast to ModelEntity or PrimitiveModelEntity and wrap entity
 * results in ModelEntityImpl or PrimitiveModelEntityImpl, while plain values pass straight
 * through.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None leaves only the FenteVo.CoeffList interface visible to COM clients,
    /// so any public member missing from that interface cannot be called from a script.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class CoeffListImpl : FenteVo.CoeffList
    {
        /// <summary>
        /// The wrapped library list; only the constructor assigns it, and every member forwards to
        /// it.
        /// </summary>
        private VelteLix.CoeffList r;

        /// <summary>
        /// r is stored without a check, so a null list would only fail at the first forwarded call.
        /// </summary>
        internal CoeffListImpl(VelteLix.CoeffList r)
        {
            this.r = r;
        }

        /// <summary>
        /// The first argument is always a string; the second chooses the overload. create("c1",
        /// "a") calls the library's string overload, and create("c1", arr) with a string[] calls
        /// the array overload. If the second argument is omitted, it arrives as Missing and matches
        /// neither branch, so the call throws.
        /// </summary>
        public FenteVo.Coeff create([Optional] object o1, [Optional] object o2)
        {
            if ((o1 is string) && (o2 is string))
            {
                VelteLix.Coeff r = this.r.create((string) o1, (string) o2);
                FenteVo.Coeff coeff = new CoeffImpl(r);
                return coeff;
            }
            if ((o1 is string) && (o2 is string[]))
            {
                VelteLix.Coeff coeff3 = this.r.create((string) o1, (string[]) o2);
                FenteVo.Coeff coeff4 = new CoeffImpl(coeff3);
                return coeff4;
            }
            throw new System.ArgumentException("Invalid argument type for function: CoeffList.create");
        }

        /// <summary>
        /// Forwards straight to the library with no return value, so the script gets no count or
        /// confirmation back.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).clear();
        }

        /// <summary>
        /// An omitted third argument arrives as Missing. Two strings call the two-argument copy and
        /// three strings call the three-argument one. Any other combination matches neither branch
        /// and throws.
        /// </summary>
        public FenteVo.Coeff copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (((o1 is string) && (o2 is string)) && (o3 is System.Reflection.Missing))
            {
                VelteLix.Coeff r = ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).copy((string) o1, (string) o2);
                FenteVo.Coeff coeff = new CoeffImpl(r);
                return coeff;
            }
            if (((o1 is string) && (o2 is string)) && (o3 is string))
            {
                VelteLix.Coeff coeff3 = ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).copy((string) o1, (string) o2, (string) o3);
                FenteVo.Coeff coeff4 = new CoeffImpl(coeff3);
                return coeff4;
            }
            throw new System.ArgumentException("Invalid argument type for function: CoeffList.copy");
        }

        /// <summary>
        /// The three strings are passed in the order received, and the library result is wrapped in
        /// a new CoeffImpl.
        /// </summary>
        public FenteVo.Coeff copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.Coeff r = ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).copyTo(newTag, tag, insertAfter);
            FenteVo.Coeff coeff = new CoeffImpl(r);
            return coeff;
        }

        public FenteVo.Coeff duplicate(string newTag, string tag)
        {
            VelteLix.Coeff r = ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).duplicate(newTag, tag);
            FenteVo.Coeff coeff = new CoeffImpl(r);
            return coeff;
        }

        public FenteVo.Coeff duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.Coeff r = ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).duplicateTo(newTag, tag, insertAfter);
            FenteVo.Coeff coeff = new CoeffImpl(r);
            return coeff;
        }

        /// <summary>
        /// Each lookup returns a new CoeffImpl. Comparing two results with Equals compares the
        /// underlying library nodes, not the wrappers.
        /// </summary>
        public FenteVo.Coeff get(string tag)
        {
            VelteLix.Coeff r = ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).get(tag);
            FenteVo.Coeff coeff = new CoeffImpl(r);
            return coeff;
        }

        /// <summary>
        /// index, size, tags and uniquetag need no wrapping because they return an int, a string
        /// array or a string.
        /// </summary>
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).index(tag);
        }

        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).remove(tag);
        }

        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).size();
        }

        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).tags();
        }

        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.Coeff>) this.r).uniquetag(tag);
        }

        /// <summary>
        /// The result is wrapped as a ModelEntityImpl, so a chained call continues on the
        /// ModelEntity interface and cannot reach list members such as get or copy.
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
        /// Missing selects the no-argument library overload and a string selects the one-argument
        /// overload; anything else throws.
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
            throw new System.ArgumentException("Invalid argument type for function: CoeffList.docMarker");
        }

        /// <summary>
        /// Same dispatch as docMarker: omitted, string, or ArgumentException.
        /// </summary>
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
            throw new System.ArgumentException("Invalid argument type for function: CoeffList.help");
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

        /// <summary>
        /// The text comes from the wrapped library list, so scripts see the library's own
        /// description.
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
        /// Compares wrapped lists, so separate wrappers over one list are equal. A null or a
        /// non-CoeffListImpl argument gives false, because the as cast yields null.
        /// </summary>
        public override bool Equals(object obj)
        {
            CoeffListImpl impl = obj as CoeffListImpl;
            return ((impl != null) && this.r.Equals(impl.r));
        }

        /// <summary>
        /// The container is returned as a new PrimitiveModelEntityImpl wrapper.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity r = ((VelteLix.PrimitiveModelEntity) this.r).getContainer();
            FenteVo.PrimitiveModelEntity entity = new PrimitiveModelEntityImpl(r);
            return entity;
        }

        /// <summary>
        /// Returns the library's display string unchanged.
        /// </summary>
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) this.r).getDisplayString();
        }
    }
}
