/*
 * Wraps a VelteLix.PhysicsPkg.PhysicsPropList so COM clients can use it through the
 * PhysicsPropList interface. Every member forwards to the one wrapped instance held in r. Results
 * that are VelteLix objects come back inside a new PhysicsPropImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl, while strings, numbers, booleans and string arrays pass through
 * unchanged. Members that take Object parameters choose an overload of the wrapped list from the
 * runtime types of the arguments, with System.Reflection.Missing standing for an omitted optional
 * argument. No state is kept besides r.
 */
namespace FenteVo {

    using System;
    using System.Runtime.InteropServices;

    // Note: this class has ComVisible(true) which means it is visible
    // to COM clients.
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PhysicsPropListImpl : PhysicsPropList {

        /// <summary>
        /// The wrapped list is assigned only in the constructor. Every member of this wrapper reads
        /// it, and Equals also reads the same field on the other wrapper.
        /// </summary>
        private VelteLix.PhysicsPkg.PhysicsPropList r;

        /// <summary>
        /// Internal, so code outside this assembly cannot create a wrapper directly; the argument
        /// is stored as given, without a null check.
        /// </summary>
        internal PhysicsPropListImpl(VelteLix.PhysicsPkg.PhysicsPropList r){
            this.r = r;
        }

        public void clear() {
            r.clear();
        }
        /// <summary>
        /// The COM-facing signature takes three Objects so that one name can cover both r.copy
        /// overloads. The branch is chosen from the runtime types of the arguments, and each result
        /// comes back in a new PhysicsPropImpl.
        /// </summary>
        public PhysicsProp copy(Object o1, Object o2, Object o3) {
            // COM interop passes Missing for an omitted optional argument, so copy("b", "a") with
            // the third argument left out lands here and calls the two-argument r.copy.
            if (o1 is String && o2 is String && o3 is System.Reflection.Missing) {
                VelteLix.PhysicsPkg.PhysicsProp pcs0;
                pcs0 = r.copy((String) o1, (String) o2);
                PhysicsProp pcs1 = new PhysicsPropImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is String && o3 is String) {
                VelteLix.PhysicsPkg.PhysicsProp pcs0;
                pcs0 = r.copy((String) o1, (String) o2, (String) o3);
                PhysicsProp pcs1 = new PhysicsPropImpl(pcs0);
                return pcs1;
            }
            // Any other shape ends here, for example a null, a number, or a string followed by
            // Missing in the second position.
            throw new System.ArgumentException("Invalid argument type for function: PhysicsPropList.copy");
        }
        /// <summary>
        /// Like the other list operations below, this wraps the returned property in a new
        /// PhysicsPropImpl on every call, so two calls never return the same wrapper object, even
        /// for the same tag.
        /// </summary>
        public PhysicsProp copyTo(String newTag, String tag, String insertAfter) {
            VelteLix.PhysicsPkg.PhysicsProp pcs0;
            pcs0 = r.copyTo(newTag, tag, insertAfter);
            PhysicsProp pcs1 = new PhysicsPropImpl(pcs0);
            return pcs1;
        }
        public PhysicsProp duplicate(String newTag, String tag) {
            VelteLix.PhysicsPkg.PhysicsProp pcs0;
            pcs0 = r.duplicate(newTag, tag);
            PhysicsProp pcs1 = new PhysicsPropImpl(pcs0);
            return pcs1;
        }
        public PhysicsProp duplicateTo(String newTag, String tag, String insertAfter) {
            VelteLix.PhysicsPkg.PhysicsProp pcs0;
            pcs0 = r.duplicateTo(newTag, tag, insertAfter);
            PhysicsProp pcs1 = new PhysicsPropImpl(pcs0);
            return pcs1;
        }
        public PhysicsProp get(String tag) {
            VelteLix.PhysicsPkg.PhysicsProp pcs0;
            pcs0 = r.get(tag);
            PhysicsProp pcs1 = new PhysicsPropImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// Plain values such as this index, the size, the tag array and uniquetag's string are
        /// returned from r without conversion or wrapping.
        /// </summary>
        public int index(String tag) {
            int pcs0;
            pcs0 = r.index(tag);
            return pcs0;
        }
        public void remove(String tag) {
            r.remove(tag);
        }
        public int size() {
            int pcs0;
            pcs0 = r.size();
            return pcs0;
        }
        public String[] tags() {
            String[] pcs0;
            pcs0 = r.tags();
            return pcs0;
        }
        public String uniquetag(String tag) {
            String pcs0;
            pcs0 = r.uniquetag(tag);
            return pcs0;
        }
        /// <summary>
        /// The one-argument members active, author, comments, label, model, name, resetAuthor, tag
        /// and version return r's ModelEntity in a new ModelEntityImpl, not this wrapper.
        /// </summary>
        public ModelEntity active(bool flag) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.active(flag);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// Each no-argument getter is named get_ plus the name of its setter, because the setter
        /// already uses the plain name. Both call the same-named r method, one with the argument
        /// and one without.
        /// </summary>
        public String get_author() {
            String pcs0;
            pcs0 = r.author();
            return pcs0;
        }
        public ModelEntity author(String name) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.author(name);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public String get_comments() {
            String pcs0;
            pcs0 = r.comments();
            return pcs0;
        }
        public ModelEntity comments(String comment) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.comments(comment);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public String dateCreated() {
            String pcs0;
            pcs0 = r.dateCreated();
            return pcs0;
        }
        public String dateModified() {
            String pcs0;
            pcs0 = r.dateModified();
            return pcs0;
        }
        /// <summary>
        /// Missing selects the parameterless r.docMarker and a string selects the one-argument
        /// form; anything else, null included, throws ArgumentException.
        /// </summary>
        public String docMarker(Object o1) {
            if (o1 is System.Reflection.Missing) {
                String pcs0;
                pcs0 = r.docMarker();
                return pcs0;
            }
            if (o1 is String) {
                String pcs0;
                pcs0 = r.docMarker((String) o1);
                return pcs0;
            }
            throw new System.ArgumentException("Invalid argument type for function: PhysicsPropList.docMarker");
        }
        /// <summary>
        /// Dispatches exactly as docMarker does, to r.help with or without the string.
        /// </summary>
        public String help(Object o1) {
            if (o1 is System.Reflection.Missing) {
                String pcs0;
                pcs0 = r.help();
                return pcs0;
            }
            if (o1 is String) {
                String pcs0;
                pcs0 = r.help((String) o1);
                return pcs0;
            }
            throw new System.ArgumentException("Invalid argument type for function: PhysicsPropList.help");
        }
        public String icon() {
            String pcs0;
            pcs0 = r.icon();
            return pcs0;
        }
        public bool isActive() {
            bool pcs0;
            pcs0 = r.isActive();
            return pcs0;
        }
        public String get_label() {
            String pcs0;
            pcs0 = r.label();
            return pcs0;
        }
        public ModelEntity label(String label) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.label(label);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public String lastModifiedBy() {
            String pcs0;
            pcs0 = r.lastModifiedBy();
            return pcs0;
        }
        public String get_model() {
            String pcs0;
            pcs0 = r.model();
            return pcs0;
        }
        public ModelEntity model(String modelTag) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.model(modelTag);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public String get_name() {
            String pcs0;
            pcs0 = r.name();
            return pcs0;
        }
        public ModelEntity name(String arg0) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.name(arg0);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public ModelEntity resetAuthor(String name) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.resetAuthor(name);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public String scope() {
            String pcs0;
            pcs0 = r.scope();
            return pcs0;
        }
        public String get_tag() {
            String pcs0;
            pcs0 = r.tag();
            return pcs0;
        }
        public ModelEntity tag(String tag) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.tag(tag);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        public long timeCreated() {
            long pcs0;
            pcs0 = r.timeCreated();
            return pcs0;
        }
        public long timeModified() {
            long pcs0;
            pcs0 = r.timeModified();
            return pcs0;
        }
        public String get_version() {
            String pcs0;
            pcs0 = r.version();
            return pcs0;
        }
        public ModelEntity version(String version) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.version(version);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// ToString, GetHashCode and Equals all defer to r. Equality and hashing of wrappers
        /// therefore follow the wrapped list instead of wrapper identity, and they stay consistent
        /// with each other as long as r's methods are consistent.
        /// </summary>
        public override String ToString() {
            String pcs0;
            pcs0 = r.ToString();
            return pcs0;
        }
        public override int GetHashCode() {
            int pcs0;
            pcs0 = r.GetHashCode();
            return pcs0;
        }
        /// <summary>
        /// Only another PhysicsPropListImpl can compare equal; null or any other type returns false
        /// before r is consulted.
        /// </summary>
        public override bool Equals(Object obj) {
            var obj0 = obj as PhysicsPropListImpl;
            if (obj0 == null)
                return false;
            bool pcs0;
            pcs0 = r.Equals(obj0.r);
            return pcs0;
        }
        /// <summary>
        /// The container from r comes back in a new PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer() {
            VelteLix.PrimitiveModelEntity pcs0;
            pcs0 = r.getContainer();
            PrimitiveModelEntity pcs1 = new PrimitiveModelEntityImpl(pcs0);
            return pcs1;
        }
        public String getDisplayString() {
            String pcs0;
            pcs0 = r.getDisplayString();
            return pcs0;
        }
    }
}
