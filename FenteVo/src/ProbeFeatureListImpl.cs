/*
 * Exposes a list of probe features to COM clients by holding one wrapped API list and forwarding
 * every call to it. The same wrapped object is used through several API types. create uses the
 * feature list type directly. Tag-based list operations cast it to a ModelEntityList of
 * PropFeature, metadata calls cast it to ModelEntity, container and display text cast it to
 * PrimitiveModelEntity, and reordering casts it to IListMove. Each cast throws
 * InvalidCastException if the object does not implement that type. Returned API objects are
 * wrapped again in fresh Impl instances, while numbers, strings and string arrays pass straight
 * through.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around a VelteLix.ProbeFeatureList. Each call forwards to the wrapped
	/// list. Results that are API objects come back as new Impl wrappers, so COM clients never get
	/// a VelteLix type directly.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
    public class ProbeFeatureListImpl : ProbeFeatureList
	{
        /// <summary>
        /// The wrapped list is the only state. It is assigned once by the internal constructor and
        /// never reassigned, so a wrapper always forwards to the object it was built around.
        /// </summary>
        private VelteLix.ProbeFeatureList r;

        internal ProbeFeatureListImpl(VelteLix.ProbeFeatureList r)
		{
            this.r = r;
        }

		/// <summary>
		/// The tag and oper strings reach the API unchanged, so validation and duplicate-tag
		/// handling happen there. The new feature comes back wrapped in a ProbeFeatureImpl.
		/// </summary>
		public ProbeFeature create(string tag, string oper)
		{
			VelteLix.ProbeFeature o = r.create(tag, oper);
			ProbeFeature i = new ProbeFeatureImpl(o);
			return i;
		}


        public void clear() {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
        }



        /// <summary>
        /// The overload is picked from the runtime types of the arguments, because a COM interface
        /// cannot carry overloads. When a COM caller omits the third argument it arrives as
        /// System.Reflection.Missing, so copy("b", "a") runs the two-string overload and copy("b",
        /// "a", "c") runs the three-string one. A number, a null or an omitted second argument
        /// matches neither test and reaches the ArgumentException.
        /// </summary>
        public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
			if ((o1 is string) && (o2 is string) && (o3 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((System.String)o1, (System.String)o2);
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is string) && (o3 is string)) {
				VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((System.String)o1, (System.String)o2, (System.String)o3);
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeatureList.copy");
        }



        public PropFeature copyTo(string newTag, string tag, string insertAfter) {
			VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
			PropFeature i = new PropFeatureImpl(o);
			return i;
        }

        public PropFeature duplicate(string newTag, string tag) {
			VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
			PropFeature i = new PropFeatureImpl(o);
			return i;
        }

        public PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
			VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
			PropFeature i = new PropFeatureImpl(o);
			return i;
        }

        /// <summary>
        /// The fetched feature is wrapped without inspection, so this method adds no not-found
        /// handling of its own.
        /// </summary>
        public PropFeature get(string tag) {
			VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
			PropFeature i = new PropFeatureImpl(o);
			return i;
        }

        /// <summary>
        /// index, size, tags and uniquetag return plain values, so no wrapper is built for them.
        /// </summary>
        public int index(string tag) {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
        }

        public void remove(string tag) {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
        }

        public int size() {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
        }

        public string[] tags() {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
        }

        public string uniquetag(string tag) {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
        }


        /// <summary>
        /// Metadata setters return a ModelEntityImpl, not a ProbeFeatureListImpl. A client that
        /// keeps only the returned object sees only the ModelEntity members and needs its original
        /// reference for list operations.
        /// </summary>
        public ModelEntity active(bool flag) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }


        /// <summary>
        /// The read and the write of one attribute share a single API name, author() and
        /// author(name). COM has no overloading, so the read is exposed as get_author. The same
        /// split applies to comments, label, model, name, tag and version.
        /// </summary>
        public string get_author() {
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public string get_comments() {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public string dateCreated() {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

        public string dateModified() {
            return ((VelteLix.ModelEntity)r).dateModified();
        }


        /// <summary>
        /// An omitted argument (Missing) calls the no-argument overload and a string calls the
        /// one-string overload. A null matches neither test and throws ArgumentException. help
        /// below dispatches the same way.
        /// </summary>
        public string docMarker([Optional] object o1) {
			if ((o1 is System.Reflection.Missing)) {
				return ((VelteLix.ModelEntity)r).docMarker();
			}
			if ((o1 is string)) {
				return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
			}
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeatureList.docMarker");
        }



        public string help([Optional] object o1) {
			if ((o1 is System.Reflection.Missing)) {
				return ((VelteLix.ModelEntity)r).help();
			}
			if ((o1 is string)) {
				return ((VelteLix.ModelEntity)r).help((System.String)o1);
			}
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeatureList.help");
        }

        public string icon() {
            return ((VelteLix.ModelEntity)r).icon();
        }

        public bool isActive() {
            return ((VelteLix.ModelEntity)r).isActive();
        }

        public string get_label() {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public string lastModifiedBy() {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }

        public string get_model() {
            return ((VelteLix.ModelEntity)r).model();
        }

        public ModelEntity model(string modelTag) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public string get_name() {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public string scope() {
            return ((VelteLix.ModelEntity)r).scope();
        }

        public string get_tag() {
            return ((VelteLix.ModelEntity)r).tag();
        }

        public ModelEntity tag(string tag) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        public long timeCreated() {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }

        public long timeModified() {
            return ((VelteLix.ModelEntity)r).timeModified();
        }

        public string get_version() {
            return ((VelteLix.ModelEntity)r).version();
        }

        public ModelEntity version(string version) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }


        /// <summary>
        /// ToString, GetHashCode and Equals all forward to the wrapped list. Every call above
        /// builds a new wrapper, so this is what makes two wrappers around the same list compare
        /// equal and hash alike. Equals returns false for null and for any object that is not a
        /// ProbeFeatureListImpl.
        /// </summary>
        public override string ToString() {
            return r.ToString();
        }

        public override int GetHashCode() {
			return r.GetHashCode();
        }

        public override bool Equals(object obj) {
            ProbeFeatureListImpl t = obj as ProbeFeatureListImpl;
            if (t == null) {
                return false;
            }
            return r.Equals(t.r);
        }


        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl, so COM clients see only that
        /// interface whatever its API type is.
        /// </summary>
        public PrimitiveModelEntity getContainer() {
			VelteLix.PrimitiveModelEntity o = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity i = new PrimitiveModelEntityImpl(o);
			return i;
        }

        public string getDisplayString() {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }



        /// <summary>
        /// The list is reached through IListMove here. Any meaning or range check for newPosition
        /// belongs to the API.
        /// </summary>
        public void move(string tag, int newPosition) {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }

	}
}
