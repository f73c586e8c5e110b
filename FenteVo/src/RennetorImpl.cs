/*
 * Exposes three VelteLix list objects to COM clients by wrapping each one in a FenteVo class, and
 * every member forwards its call to the wrapped object held in the field r. Some methods take
 * optional object arguments. These pick a VelteLix overload by testing each argument's runtime
 * type, treat an omitted argument as System.Reflection.Missing, and throw ArgumentException for
 * any other combination. Every VelteLix object that comes back is wrapped in a new FenteVo Impl
 * object before it is returned, so callers only handle FenteVo types. Text, hashing and equality
 * all come from the wrapped object, so two wrappers around the same list compare equal.
 */
namespace FenteVo
{
    /// <summary>
    /// COM-visible adapter over a VelteLix.ComponentCoordsysList. ClassInterfaceType.None means COM
    /// generates no class interface, so COM clients reach these members only through the
    /// FenteVo.ComponentCoordsysList interface. A public member added here but not to that
    /// interface stays hidden from COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComponentCoordsysListImpl : FenteVo.ComponentCoordsysList
    {
        /// <summary>
        /// This is the wrapped list, set only by the constructor. Most members reach it through a
        /// cast to a VelteLix base type (CoordsysList, ModelEntityList, ModelEntity,
        /// PrimitiveModelEntity, IListMove). Each cast throws InvalidCastException at the call if r
        /// does not implement that type.
        /// </summary>
        private VelteLix.ComponentCoordsysList r;
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these wrappers. It
        /// stores r as given with no null check, so a null r would make every later member fail
        /// with NullReferenceException.
        /// </summary>
        internal ComponentCoordsysListImpl(VelteLix.ComponentCoordsysList r)
        {
            this.r = r;
        }
        /// <summary>
        /// Chooses an overload from the runtime types of the arguments. Two strings with the third
        /// omitted call the two-argument create on r. Three strings go through the three-argument
        /// create of the CoordsysList view. For example, create("a", "b") takes the first branch
        /// and create("a", "b", "c") takes the second. A null argument never passes an "is string"
        /// test, so create(null, "b") falls through to ArgumentException.
        /// </summary>
        public FenteVo.Coordsys create([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            // An omitted optional object argument arrives as System.Reflection.Missing. That is
            // what separates a two-argument call from a three-argument call here.
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.Coordsys ret_val = r.create((string)o1, (string)o2);
                // A new CoordsysImpl is built on every call, so the caller gets a FenteVo type and
                // never sees the VelteLix object directly.
                FenteVo.Coordsys ret_val1 = new FenteVo.CoordsysImpl(ret_val);
                return ret_val1;
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.Coordsys ret_val = ((VelteLix.CoordsysList)r).create((string)o1, (string)o2, (string)o3);
                FenteVo.Coordsys ret_val1 = new FenteVo.CoordsysImpl(ret_val);
                return ret_val1;
            }
            // Reached when no branch matches, for example a number or an explicit null in any
            // position, or a third argument given while the second is not a string.
            throw new System.ArgumentException("Invalid argument type for function: ComponentCoordsysList.create");
        }
        /// <summary>
        /// Empties the list through the ModelEntityList&lt;PropFeature&gt; view of r. The copy,
        /// get, index, remove, size and tag members below use the same view.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
        }
        /// <summary>
        /// Dispatches the same way as create: two strings with a missing third call the
        /// two-argument copy, three strings call the three-argument copy, and any other mix,
        /// including null, throws. The copy is wrapped as a PropFeatureImpl rather than a
        /// CoordsysImpl, because this view's element type is PropFeature.
        /// </summary>
        public FenteVo.PropFeature copy([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2);
                FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
                return ret_val1;
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2, (string)o3);
                FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
                return ret_val1;
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCoordsysList.copy");
        }
        /// <summary>
        /// Unlike copy, the parameters here are typed strings, so a COM caller must supply all
        /// three. The result is again wrapped as a PropFeatureImpl.
        /// </summary>
        public FenteVo.PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// The VelteLix duplicate is called with newTag before tag, in the same order as the
        /// parameters here.
        /// </summary>
        public FenteVo.PropFeature duplicate(string newTag, string tag)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// Wraps whatever the VelteLix get returns without inspecting it. A new wrapper is made on
        /// each call, so two gets of one tag return two distinct wrapper objects.
        /// </summary>
        public FenteVo.PropFeature get(string tag)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// Returns the VelteLix index unchanged. The numbering and the result for an unknown tag
        /// are decided by the wrapped list.
        /// </summary>
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
        }
        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
        }
        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
        }
        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
        }
        /// <summary>
        /// Passes the candidate tag to the wrapped list's uniquetag and returns that string
        /// unchanged.
        /// </summary>
        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
        }
        /// <summary>
        /// Setter-style members such as this one wrap the result as a ModelEntityImpl typed as
        /// FenteVo.ModelEntity, not as this list wrapper. A chained call on the result can
        /// therefore use only ModelEntity members.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).active(flag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// The get_ prefix separates the reading form, which calls author() with no arguments, from
        /// the author(string) setter below. Both map to the same VelteLix name.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }
        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }
        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }
        /// <summary>
        /// Uses the same Missing test as create. An omitted argument calls the parameterless
        /// docMarker, a string calls the one-argument form, and an explicit null or any other type
        /// throws ArgumentException.
        /// </summary>
        public string docMarker([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCoordsysList.docMarker");
        }
        /// <summary>
        /// Same shape as docMarker. An explicit null is not treated as an omitted argument, so
        /// help(null) throws instead of calling help().
        /// </summary>
        public string help([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCoordsysList.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }
        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }
        /// <summary>
        /// The reading form get_model returns a string, while this form hands modelTag to VelteLix
        /// and wraps the returned entity.
        /// </summary>
        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }
        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }
        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// The timestamp is returned as the raw long from VelteLix, with no conversion to a .NET
        /// date type. dateCreated above gives the string form.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }
        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// The cast to object makes ToString, GetHashCode and Equals use the wrapped object's own
        /// System.Object members. Because both GetHashCode and Equals follow r, they stay
        /// consistent with each other.
        /// </summary>
        public override string ToString()
        {
            return ((object)r).ToString();
        }
        public override int GetHashCode()
        {
            return ((object)r).GetHashCode();
        }
        /// <summary>
        /// Equal only to another ComponentCoordsysListImpl whose wrapped list equals this one's r.
        /// The as-cast yields null for a null obj or any other type, including the other list
        /// wrappers in this file, and the method then returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            FenteVo.ComponentCoordsysListImpl ret_val = obj as FenteVo.ComponentCoordsysListImpl;
            if (ret_val == null)
            {
                return false;
            }
            return ((object)r).Equals(ret_val.r);
        }
        /// <summary>
        /// This and getDisplayString use the PrimitiveModelEntity view of r. The container is
        /// always wrapped as a PrimitiveModelEntityImpl, whatever its concrete type.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity ret_val = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            FenteVo.PrimitiveModelEntity ret_val1 = new FenteVo.PrimitiveModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
        /// <summary>
        /// Repositions through the IListMove view of r. The wrapped list decides what newPosition
        /// means and which values it accepts.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }
    }
    /// <summary>
    /// Same adapter as ComponentCoordsysListImpl, but over a VelteLix.ComponentCplList, and created
    /// items come back wrapped as CplImpl. Its inherited list members still use the
    /// ModelEntityList&lt;PropFeature&gt; view of r.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ComponentCplListImpl : FenteVo.ComponentCplList
    {
        /// <summary>
        /// This is the wrapped list, assigned only in the constructor. Every member below casts it
        /// to the VelteLix type that declares the operation it forwards.
        /// </summary>
        private VelteLix.ComponentCplList r;
        /// <summary>
        /// The constructor is internal, so only this assembly creates these wrappers. It stores r
        /// without checking it.
        /// </summary>
        internal ComponentCplListImpl(VelteLix.ComponentCplList r)
        {
            this.r = r;
        }
        /// <summary>
        /// Two strings with the third omitted call create on r directly, and three strings go
        /// through the CplList view. For example, create("x", "y", "z") takes the second branch.
        /// Null or non-string arguments match neither branch and throw.
        /// </summary>
        public FenteVo.Cpl create([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.Cpl ret_val = r.create((string)o1, (string)o2);
                FenteVo.Cpl ret_val1 = new FenteVo.CplImpl(ret_val);
                return ret_val1;
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.Cpl ret_val = ((VelteLix.CplList)r).create((string)o1, (string)o2, (string)o3);
                FenteVo.Cpl ret_val1 = new FenteVo.CplImpl(ret_val);
                return ret_val1;
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCplList.create");
        }
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
        }
        /// <summary>
        /// The copied item is wrapped as a PropFeatureImpl, not a CplImpl, because the list view
        /// used here is typed on PropFeature. The argument dispatch is the same as in create.
        /// </summary>
        public FenteVo.PropFeature copy([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2);
                FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
                return ret_val1;
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2, (string)o3);
                FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
                return ret_val1;
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCplList.copy");
        }
        /// <summary>
        /// Takes plain strings, so all three must be given. The result is a new PropFeatureImpl
        /// around the VelteLix copy.
        /// </summary>
        public FenteVo.PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.PropFeature duplicate(string newTag, string tag)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// Builds a new PropFeatureImpl on each lookup instead of reusing an earlier wrapper.
        /// </summary>
        public FenteVo.PropFeature get(string tag)
        {
            VelteLix.PropFeature ret_val = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
            FenteVo.PropFeature ret_val1 = new FenteVo.PropFeatureImpl(ret_val);
            return ret_val1;
        }
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
        }
        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
        }
        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
        }
        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
        }
        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
        }
        /// <summary>
        /// Returns a ModelEntityImpl around the VelteLix result, so the object returned is not this
        /// ComponentCplListImpl.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).active(flag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }
        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }
        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }
        /// <summary>
        /// An omitted argument selects the parameterless docMarker and a string selects the
        /// one-argument form. Anything else, null included, throws ArgumentException.
        /// </summary>
        public string docMarker([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCplList.docMarker");
        }
        /// <summary>
        /// Same Missing-or-string test as docMarker, forwarded to help.
        /// </summary>
        public string help([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentCplList.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }
        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }
        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }
        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }
        /// <summary>
        /// Forwards the new tag to VelteLix and wraps the returned entity as a ModelEntityImpl. The
        /// get_tag reading form above returns the current tag as a plain string.
        /// </summary>
        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }
        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// All three object overrides delegate to r, so two CplList wrappers around the same
        /// VelteLix list produce the same text, hash and equality result.
        /// </summary>
        public override string ToString()
        {
            return ((object)r).ToString();
        }
        public override int GetHashCode()
        {
            return ((object)r).GetHashCode();
        }
        /// <summary>
        /// Returns true only for another ComponentCplListImpl whose r equals this one's. Any other
        /// type or null gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            FenteVo.ComponentCplListImpl ret_val = obj as FenteVo.ComponentCplListImpl;
            if (ret_val == null)
            {
                return false;
            }
            return ((object)r).Equals(ret_val.r);
        }
        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity ret_val = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            FenteVo.PrimitiveModelEntity ret_val1 = new FenteVo.PrimitiveModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
        /// <summary>
        /// Forwards through IListMove. Any checks on tag or newPosition are made by the wrapped
        /// list.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }
    }
    /// <summary>
    /// Adapter over a VelteLix.ComponentExprList. Unlike the two classes above, its list members
    /// use the ModelEntityList&lt;Expr&gt; view of r and return ExprImpl wrappers, and create takes
    /// at most two arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComponentExprListImpl : FenteVo.ComponentExprList
    {
        /// <summary>
        /// This is the wrapped list, set once by the constructor. Its views here are ExprList,
        /// GenericModelEntityList&lt;Expr&gt;, ModelEntityList&lt;Expr&gt;, ModelEntity,
        /// PrimitiveModelEntity and IListMove.
        /// </summary>
        private VelteLix.ComponentExprList r;
        internal ComponentExprListImpl(VelteLix.ComponentExprList r)
        {
            this.r = r;
        }
        /// <summary>
        /// Two strings go through the two-argument create of the ExprList view, and a single string
        /// with the second argument omitted goes through GenericModelEntityList&lt;Expr&gt;.create.
        /// The two tests never both match, because System.Reflection.Missing is not a string. For
        /// example, create("e1") takes the second branch, while create(null) or create("e1", 3)
        /// throws ArgumentException.
        /// </summary>
        public FenteVo.Expr create([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2)
        {
            if (o1 is string && o2 is string)
            {
                VelteLix.Expr ret_val = ((VelteLix.ExprList)r).create((string)o1, (string)o2);
                FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
                return ret_val1;
            }
            if (o1 is string && o2 is System.Reflection.Missing)
            {
                VelteLix.Expr ret_val = ((VelteLix.GenericModelEntityList<VelteLix.Expr>)r).create((string)o1);
                FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
                return ret_val1;
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentExprList.create");
        }
        /// <summary>
        /// Empties the list through the Expr-typed view. The copy, get, index, remove, size and tag
        /// members below use the same view.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.Expr>)r).clear();
        }
        /// <summary>
        /// The dispatch matches the other copy methods, but here the result is an Expr and is
        /// wrapped as an ExprImpl. Two strings call the two-argument copy, three strings the
        /// three-argument one, and anything else throws.
        /// </summary>
        public FenteVo.Expr copy([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.Expr ret_val = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).copy((string)o1, (string)o2);
                FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
                return ret_val1;
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.Expr ret_val = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).copy((string)o1, (string)o2, (string)o3);
                FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
                return ret_val1;
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentExprList.copy");
        }
        /// <summary>
        /// Typed string parameters, so all three must be passed. The copy comes back as a new
        /// ExprImpl.
        /// </summary>
        public FenteVo.Expr copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.Expr ret_val = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).copyTo(newTag, tag, insertAfter);
            FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.Expr duplicate(string newTag, string tag)
        {
            VelteLix.Expr ret_val = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).duplicate(newTag, tag);
            FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.Expr duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.Expr ret_val = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).duplicateTo(newTag, tag, insertAfter);
            FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
            return ret_val1;
        }
        /// <summary>
        /// Wraps the looked-up Expr in a new ExprImpl on each call.
        /// </summary>
        public FenteVo.Expr get(string tag)
        {
            VelteLix.Expr ret_val = ((VelteLix.ModelEntityList<VelteLix.Expr>)r).get(tag);
            FenteVo.Expr ret_val1 = new FenteVo.ExprImpl(ret_val);
            return ret_val1;
        }
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.Expr>)r).index(tag);
        }
        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.Expr>)r).remove(tag);
        }
        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.Expr>)r).size();
        }
        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.Expr>)r).tags();
        }
        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.Expr>)r).uniquetag(tag);
        }
        /// <summary>
        /// The result is wrapped as a ModelEntityImpl rather than an ExprImpl or this list wrapper,
        /// so callers see only ModelEntity members on it.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).active(flag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }
        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }
        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }
        /// <summary>
        /// Missing selects the parameterless docMarker and a string selects the one-argument form.
        /// A null is neither, so it throws.
        /// </summary>
        public string docMarker([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentExprList.docMarker");
        }
        /// <summary>
        /// Same argument test as docMarker, applied to help.
        /// </summary>
        public string help([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: ComponentExprList.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }
        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }
        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }
        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }
        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }
        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity ret_val = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity ret_val1 = new FenteVo.ModelEntityImpl(ret_val);
            return ret_val1;
        }
        public override string ToString()
        {
            return ((object)r).ToString();
        }
        public override int GetHashCode()
        {
            return ((object)r).GetHashCode();
        }
        /// <summary>
        /// Equality holds only between two ComponentExprListImpl objects wrapping equal VelteLix
        /// lists. GetHashCode above also follows r, so equal wrappers hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            FenteVo.ComponentExprListImpl ret_val = obj as FenteVo.ComponentExprListImpl;
            if (ret_val == null)
            {
                return false;
            }
            return ((object)r).Equals(ret_val.r);
        }
        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl, the same as in the other two
        /// adapters.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity ret_val = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            FenteVo.PrimitiveModelEntity ret_val1 = new FenteVo.PrimitiveModelEntityImpl(ret_val);
            return ret_val1;
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
        /// <summary>
        /// Moves the tagged item through the IListMove view of r. The wrapped list decides whether
        /// newPosition is valid.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }
    }
}
