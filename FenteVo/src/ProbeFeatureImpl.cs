/*
 * Exposes a VelteLix.ProbeFeature to COM clients through the ProbeFeature interface by forwarding
 * each member to the wrapped instance r. Returned VelteLix objects are wrapped in new
 * ProbeFeatureImpl, ProbeFeatureListImpl, FeatureInfoListImpl, FeatureInfoImpl,
 * LocalSelectionImpl, PropFeatureImpl, ModelEntityImpl or PrimitiveModelEntityImpl objects. Matrix
 * values pass through ConvertUtils both on the way in and on the way out. Since COM has no method
 * overloading, getString, set, setEntry, setIndex, docMarker and help take Object parameters and
 * pick an overload of r from the runtime types. System.Reflection.Missing marks an omitted
 * optional argument, short values are widened to int, and unmatched combinations throw
 * ArgumentException.
 */
namespace FenteVo {

    using System;
    using System.Runtime.InteropServices;

    // Note: this class has ComVisible(true) which means it is visible
    // to COM clients.
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProbeFeatureImpl : ProbeFeature {

        /// <summary>
        /// The wrapped feature is set only in the constructor, which stores it without a null
        /// check; each member below forwards to it.
        /// </summary>
        private VelteLix.ProbeFeature r;

        internal ProbeFeatureImpl(VelteLix.ProbeFeature r){
            this.r = r;
        }

        /// <summary>
        /// The feature made by r.create comes back in a new ProbeFeatureImpl; tag and oper pass
        /// through unchecked.
        /// </summary>
        public ProbeFeature create(String tag, String oper) {
            VelteLix.ProbeFeature pcs0;
            pcs0 = r.create(tag, oper);
            ProbeFeature pcs1 = new ProbeFeatureImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// The no-argument form returns the whole list in a ProbeFeatureListImpl, and the
        /// one-argument r.feature is exposed separately as get_feature. featureInfo and selection
        /// follow the same split.
        /// </summary>
        public ProbeFeatureList feature() {
            VelteLix.ProbeFeatureList pcs0;
            pcs0 = r.feature();
            ProbeFeatureList pcs1 = new ProbeFeatureListImpl(pcs0);
            return pcs1;
        }
        public ProbeFeature get_feature(String tag) {
            VelteLix.ProbeFeature pcs0;
            pcs0 = r.feature(tag);
            ProbeFeature pcs1 = new ProbeFeatureImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// These info types come from VelteLix.PhysicsPkg, unlike the other wrapped types here, and
        /// are wrapped in FeatureInfoListImpl or FeatureInfoImpl.
        /// </summary>
        public FeatureInfoList featureInfo() {
            VelteLix.PhysicsPkg.FeatureInfoList pcs0;
            pcs0 = r.featureInfo();
            FeatureInfoList pcs1 = new FeatureInfoListImpl(pcs0);
            return pcs1;
        }
        public FeatureInfo get_featureInfo(String tag) {
            VelteLix.PhysicsPkg.FeatureInfo pcs0;
            pcs0 = r.featureInfo(tag);
            FeatureInfo pcs1 = new FeatureInfoImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// Returns nothing; any exception from r.genResult reaches the caller unchanged.
        /// </summary>
        public void genResult(String solution) {
            r.genResult(solution);
        }
        public LocalSelection selection() {
            VelteLix.LocalSelection pcs0;
            pcs0 = r.selection();
            LocalSelection pcs1 = new LocalSelectionImpl(pcs0);
            return pcs1;
        }
        public LocalSelection get_selection(String name) {
            VelteLix.LocalSelection pcs0;
            pcs0 = r.selection(name);
            LocalSelection pcs1 = new LocalSelectionImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// This getter and the scalar and one-dimensional array getters that follow return r's
        /// values without conversion.
        /// </summary>
        public String[] getAllowedPropertyValues(String name) {
            String[] pcs0;
            pcs0 = r.getAllowedPropertyValues(name);
            return pcs0;
        }
        public bool getBoolean(String name) {
            bool pcs0;
            pcs0 = r.getBoolean(name);
            return pcs0;
        }
        public bool[] getBooleanArray(String name) {
            bool[] pcs0;
            pcs0 = r.getBooleanArray(name);
            return pcs0;
        }
        /// <summary>
        /// The result of r.getBooleanMatrix is converted by ConvertUtils.ja2a into the rectangular
        /// bool[,] this interface returns; the double, int and String matrix getters do the same.
        /// </summary>
        public bool[,] getBooleanMatrix(String name) {
            bool[,] pcs0;
            pcs0 = ConvertUtils.ja2a(r.getBooleanMatrix(name));
            return pcs0;
        }
        public double getDouble(String name) {
            double pcs0;
            pcs0 = r.getDouble(name);
            return pcs0;
        }
        public double[] getDoubleArray(String name) {
            double[] pcs0;
            pcs0 = r.getDoubleArray(name);
            return pcs0;
        }
        public double[,] getDoubleMatrix(String name) {
            double[,] pcs0;
            pcs0 = ConvertUtils.ja2a(r.getDoubleMatrix(name));
            return pcs0;
        }
        public int getEntryKeyIndex(String name, String key) {
            int pcs0;
            pcs0 = r.getEntryKeyIndex(name, key);
            return pcs0;
        }
        public String[] getEntryKeys(String name) {
            String[] pcs0;
            pcs0 = r.getEntryKeys(name);
            return pcs0;
        }
        public int getInt(String name) {
            int pcs0;
            pcs0 = r.getInt(name);
            return pcs0;
        }
        public int[] getIntArray(String name) {
            int[] pcs0;
            pcs0 = r.getIntArray(name);
            return pcs0;
        }
        public int[,] getIntMatrix(String name) {
            int[,] pcs0;
            pcs0 = ConvertUtils.ja2a(r.getIntMatrix(name));
            return pcs0;
        }
        /// <summary>
        /// Four shapes are tried in order: name alone; name and a string; name and one integer;
        /// name and two integers. A string second argument followed by anything but Missing, or a
        /// double where an integer is expected, matches none of them and reaches the throw.
        /// </summary>
        public String getString(Object o1, Object o2, Object o3) {
            if (o1 is String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
                String pcs0;
                pcs0 = r.getString((String) o1);
                return pcs0;
            }
            // For example, getString("p", 3) with the third argument omitted fails this test
            // because o2 is a boxed int. The next branch catches it and calls r.getString("p", 3).
            if (o1 is String && o2 is String && o3 is System.Reflection.Missing) {
                String pcs0;
                pcs0 = r.getString((String) o1, (String) o2);
                return pcs0;
            }
            // Short is accepted beside int so that 16-bit integers from COM clients get through;
            // Convert.ToInt32 widens either one without loss.
            if (o1 is String && (o2 is int || o2 is short) && o3 is System.Reflection.Missing) {
                String pcs0;
                pcs0 = r.getString((String) o1, System.Convert.ToInt32(o2));
                return pcs0;
            }
            // Both integers are required here, so getString("p", 3, 4) lands in this branch, while
            // an int followed by a string third argument reaches the throw.
            if (o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short)) {
                String pcs0;
                pcs0 = r.getString((String) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                return pcs0;
            }
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeature.getString");
        }
        public String[] getStringArray(String name) {
            String[] pcs0;
            pcs0 = r.getStringArray(name);
            return pcs0;
        }
        public String[,] getStringMatrix(String name) {
            String[,] pcs0;
            pcs0 = ConvertUtils.ja2a(r.getStringMatrix(name));
            return pcs0;
        }
        /// <summary>
        /// This differs from Object.GetType only by case; it returns the string from r.getType.
        /// </summary>
        public String getType() {
            String pcs0;
            pcs0 = r.getType();
            return pcs0;
        }
        public String getValueType(String name) {
            String pcs0;
            pcs0 = r.getValueType(name);
            return pcs0;
        }
        public bool hasProperty(String name) {
            bool pcs0;
            pcs0 = r.hasProperty(name);
            return pcs0;
        }
        public bool hasSelection() {
            bool pcs0;
            pcs0 = r.hasSelection();
            return pcs0;
        }
        /// <summary>
        /// move and remove return r's PropFeature in a new PropFeatureImpl.
        /// </summary>
        public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition) {
            VelteLix.PropFeature pcs0;
            pcs0 = r.move(name, firstIndex, lastIndex, newPosition);
            PropFeature pcs1 = new PropFeatureImpl(pcs0);
            return pcs1;
        }
        public String[] properties() {
            String[] pcs0;
            pcs0 = r.properties();
            return pcs0;
        }
        public PropFeature remove(String name, int index) {
            VelteLix.PropFeature pcs0;
            pcs0 = r.remove(name, index);
            PropFeature pcs1 = new PropFeatureImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// Picks the r.set overload from the runtime type of the value: string, bool, double and
        /// integer scalars, their one-dimensional arrays, and their rectangular matrices. Matching
        /// uses the boxed type, and short shares the int branch. A float, a long, a jagged array or
        /// a null value therefore reaches the final ArgumentException.
        /// </summary>
        public void set(Object o1, Object o2) {
            if (o1 is String && o2 is String) {
                r.set((String) o1, (String) o2);
                return;
            }
            if (o1 is String && o2 is String[]) {
                r.set((String) o1, (String[]) o2);
                return;
            }
            // Matrix values go through ConvertUtils.a2ja before the call, just as the matrix
            // getters pass r's results through ConvertUtils.ja2a.
            if (o1 is String && o2 is String[,]) {
                r.set((String) o1, ConvertUtils.a2ja((String[,]) o2));
                return;
            }
            if (o1 is String && o2 is bool) {
                r.set((String) o1, (bool) o2);
                return;
            }
            if (o1 is String && o2 is bool[]) {
                r.set((String) o1, (bool[]) o2);
                return;
            }
            if (o1 is String && o2 is bool[,]) {
                r.set((String) o1, ConvertUtils.a2ja((bool[,]) o2));
                return;
            }
            // A double must arrive boxed as double; a whole number boxed as int does not match
            // here and takes the integer branch further down.
            if (o1 is String && o2 is double) {
                r.set((String) o1, (double) o2);
                return;
            }
            if (o1 is String && o2 is double[]) {
                r.set((String) o1, (double[]) o2);
                return;
            }
            if (o1 is String && o2 is double[,]) {
                r.set((String) o1, ConvertUtils.a2ja((double[,]) o2));
                return;
            }
            if (o1 is String && o2 is int || o2 is short) {
                r.set((String) o1, System.Convert.ToInt32(o2));
                return;
            }
            if (o1 is String && o2 is int[]) {
                r.set((String) o1, (int[]) o2);
                return;
            }
            if (o1 is String && o2 is int[,]) {
                r.set((String) o1, ConvertUtils.a2ja((int[,]) o2));
                return;
            }
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeature.set");
        }
        /// <summary>
        /// Requires two strings followed by a string, bool, double or integer value. Each case goes
        /// to the matching r.setEntry overload and the result is wrapped in a new PropFeatureImpl;
        /// a null third argument reaches the throw.
        /// </summary>
        public PropFeature setEntry(Object o1, Object o2, Object o3) {
            if (o1 is String && o2 is String && o3 is String) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setEntry((String) o1, (String) o2, (String) o3);
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is String && o3 is bool) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setEntry((String) o1, (String) o2, (bool) o3);
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is String && o3 is double) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setEntry((String) o1, (String) o2, (double) o3);
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is String && o3 is int || o3 is short) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setEntry((String) o1, (String) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeature.setEntry");
        }
        /// <summary>
        /// There are two families of branches. When o4 is Missing, o3 is the single index and o2
        /// may be a scalar or a one-dimensional array of string, bool, double or integer. When o4
        /// is present, o3 and o4 are two indices and o2 must be a scalar of one of those four
        /// types. For example, setIndex("p", 2.5, 1, 0) takes the double two-index branch. Every
        /// match returns r's PropFeature in a new PropFeatureImpl.
        /// </summary>
        public PropFeature setIndex(Object o1, Object o2, Object o3, Object o4) {
            // For example, setIndex("p", "x", (short)2) with the fourth argument omitted matches
            // here and calls r.setIndex("p", "x", 2).
            if (o1 is String && o2 is String && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (String) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is String[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (String[]) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (bool) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (bool[]) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (double) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (double[]) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            // An integer value is widened by Convert.ToInt32 just like the index, so a short value
            // and a short index both work.
            if (o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (int[]) o2, System.Convert.ToInt32(o3));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            // From here on o4 must be an integer too. An array value with two indices, such as
            // setIndex("p", new double[]{1, 2}, 1, 0), matches neither family and throws.
            if (o1 is String && o2 is String && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (String) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (bool) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            if (o1 is String && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, (double) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            // An integer value with two integer indices; setIndex("p", 7, 1, 0) lands here.
            if (o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
                VelteLix.PropFeature pcs0;
                pcs0 = r.setIndex((String) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature pcs1 = new PropFeatureImpl(pcs0);
                return pcs1;
            }
            // Reached for any other combination, including a null value or a name that is not a
            // string.
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeature.setIndex");
        }
        /// <summary>
        /// active and the other one-argument setters below return r's ModelEntity in a new
        /// ModelEntityImpl rather than this wrapper.
        /// </summary>
        public ModelEntity active(bool flag) {
            VelteLix.ModelEntity pcs0;
            pcs0 = r.active(flag);
            ModelEntity pcs1 = new ModelEntityImpl(pcs0);
            return pcs1;
        }
        /// <summary>
        /// No-argument getters carry a get_ prefix because the plain name belongs to the setter;
        /// both call the same r method, one with the argument and one without.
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
        /// Missing selects the parameterless r.docMarker, a string selects the one-argument form,
        /// and anything else, null included, throws; help dispatches the same way.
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
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeature.docMarker");
        }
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
            throw new System.ArgumentException("Invalid argument type for function: ProbeFeature.help");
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
        /// <summary>
        /// Times come back as r's long values unchanged, while the date members above return r's
        /// strings.
        /// </summary>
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
        /// ToString, GetHashCode and Equals defer to r, so two wrappers around equal features
        /// compare equal and hash alike whenever r's own methods are consistent.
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
        /// Anything that is not a ProbeFeatureImpl, null included, is unequal before r is asked.
        /// </summary>
        public override bool Equals(Object obj) {
            var obj0 = obj as ProbeFeatureImpl;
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
