/*
 * Exposes one property feature to COM clients by forwarding each call to a wrapped API object.
 * Typed getters return API values directly, except two-dimensional results, which pass through
 * ConvertUtils.ja2a before they are returned. getString, set, setEntry and setIndex take COM
 * variants as object. Each tests the runtime types of its arguments in a fixed order, calls the
 * first typed API overload that fits, and throws ArgumentException when none does. Methods that
 * return an API object hand back a new wrapper. The ModelEntity and PrimitiveModelEntity members
 * follow the same pattern as in the list wrapper, casting the same single field.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around a VelteLix.PropFeature. Property reads and writes are forwarded.
	/// COM variants are matched by runtime type to the right typed overload of the API.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
    public class PropFeatureImpl : PropFeature
	{
        /// <summary>
        /// The only state is the wrapped feature, assigned once by the internal constructor and
        /// never reassigned. Every getter, setter and dispatch branch reads it, so all wrappers
        /// returned from here refer back to API objects, never to each other.
        /// </summary>
        private VelteLix.PropFeature r;

        internal PropFeatureImpl(VelteLix.PropFeature r)
		{
            this.r = r;
        }


        public string[] getAllowedPropertyValues(string name) {
            return r.getAllowedPropertyValues(name);
        }

        public bool getBoolean(string name) {
            return r.getBoolean(name);
        }

        public bool[] getBooleanArray(string name) {
            return r.getBooleanArray(name);
        }

        /// <summary>
        /// The API result goes through ConvertUtils.ja2a so that the caller receives a rectangular
        /// bool[,]. getDoubleMatrix, getIntMatrix and getStringMatrix follow the same pattern for
        /// their element types.
        /// </summary>
        public bool[,] getBooleanMatrix(string name) {
            return ConvertUtils.ja2a(r.getBooleanMatrix(name));
        }

        public double getDouble(string name) {
            return r.getDouble(name);
        }

        public double[] getDoubleArray(string name) {
            return r.getDoubleArray(name);
        }

        public double[,] getDoubleMatrix(string name) {
            return ConvertUtils.ja2a(r.getDoubleMatrix(name));
        }

        public int getEntryKeyIndex(string name, string key) {
            return r.getEntryKeyIndex(name, key);
        }

        public string[] getEntryKeys(string name) {
            return r.getEntryKeys(name);
        }

        public int getInt(string name) {
            return r.getInt(name);
        }

        public int[] getIntArray(string name) {
            return r.getIntArray(name);
        }

        public int[,] getIntMatrix(string name) {
            return ConvertUtils.ja2a(r.getIntMatrix(name));
        }


        /// <summary>
        /// The branches are tried in order. The first argument must always be a string, and an
        /// omitted trailing argument shows up as System.Reflection.Missing. For getString("p",
        /// (short)2), the second branch fails because o2 is not a string, and the third branch
        /// matches. Convert.ToInt32 widens the short to 2, and r.getString("p", 2) runs.
        /// getString("p", "k", "x") matches no branch, since the two-string form requires o3 to be
        /// missing, so it throws.
        /// </summary>
        public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
			if ((o1 is string) && (o2 is System.Reflection.Missing) && (o3 is System.Reflection.Missing)) {
				return r.getString((System.String)o1);
            }
			if ((o1 is string) && (o2 is string) && (o3 is System.Reflection.Missing)) {
				return r.getString((System.String)o1, (System.String)o2);
			}
			if ((o1 is string) && ((o2 is int) || (o2 is short)) && (o3 is System.Reflection.Missing)) {
				return r.getString((System.String)o1, System.Convert.ToInt32(o2));
			}
			if ((o1 is string) && ((o2 is int) || (o2 is short)) && ((o3 is int) || (o3 is short))) {
				return r.getString((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			}
            throw new System.ArgumentException("Invalid argument type for function: PropFeature.getString");
        }

        public string[] getStringArray(string name) {
            return r.getStringArray(name);
        }

        public string[,] getStringMatrix(string name) {
            return ConvertUtils.ja2a(r.getStringMatrix(name));
        }

        public string getType() {
            return r.getType();
        }

        public string getValueType(string name) {
            return r.getValueType(name);
        }

        public bool hasProperty(string name) {
            return r.hasProperty(name);
        }

        public bool hasSelection() {
            return r.hasSelection();
        }

        /// <summary>
        /// move and remove return a fresh PropFeatureImpl around whatever the API returns. Index
        /// meaning and bounds are left entirely to the API.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
			VelteLix.PropFeature o = r.move(name, firstIndex, lastIndex, newPosition);
			PropFeature i = new PropFeatureImpl(o);
			return i;
        }

        public string[] properties() {
            return r.properties();
        }

        public PropFeature remove(string name, int index) {
			VelteLix.PropFeature o = r.remove(name, index);
			PropFeature i = new PropFeatureImpl(o);
			return i;
        }

        /// <summary>
        /// The no-argument form casts the wrapped object to SelectionEntity and wraps a
        /// LocalSelection. get_selection(name) calls the wrapped object directly and wraps an
        /// AbstractSelection. The two forms have distinct names because a COM interface cannot
        /// overload selection.
        /// </summary>
        public LocalSelection selection() {
			VelteLix.LocalSelection o = ((VelteLix.SelectionEntity)r).selection();
			LocalSelection i = new LocalSelectionImpl(o);
			return i;
        }

        public AbstractSelection get_selection(string name) {
			VelteLix.AbstractSelection o = r.selection(name);
			AbstractSelection i = new AbstractSelectionImpl(o);
			return i;
        }

        /// <summary>
        /// o1 must be a string, and the runtime type of o2 alone picks the API overload.
        /// Rectangular string, bool, double and int arrays pass through ConvertUtils.a2ja before
        /// reaching r.set, while one-dimensional arrays and scalars go through as they are. Only
        /// double, int and short count as numbers, so a boxed float, long, decimal or byte, or a
        /// null o2, falls through to the ArgumentException.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2)
        {
			if ((o1 is string) && (o2 is string)) {
				r.set((System.String)o1, (System.String)o2);
				return;
			}
			if ((o1 is string) && (o2 is string[])) {
				r.set((System.String)o1, (System.String[])o2);
				return;
			}
			if ((o1 is string) && (o2 is string[,])) {
				r.set((System.String)o1, ConvertUtils.a2ja((System.String[,])o2));
				return;
			}
			if ((o1 is string) && (o2 is bool)) {
				r.set((System.String)o1, (System.Boolean)o2);
				return;
			}
			if ((o1 is string) && (o2 is bool[])) {
				r.set((System.String)o1, (System.Boolean[])o2);
				return;
			}
			if ((o1 is string) && (o2 is bool[,])) {
				r.set((System.String)o1, ConvertUtils.a2ja((System.Boolean[,])o2));
				return;
			}
			// Boxed numbers are not converted between kinds. set("w", 3.0) takes this double
			// branch, while set("w", 3) fails every test up to the int-or-short branch below and
			// reaches the int overload. The API therefore receives different types for values a
			// client may see as equal.
			if ((o1 is string) && ((o2 is double))) {
				r.set((System.String)o1, (System.Double)o2);
				return;
			}
			if ((o1 is string) && ((o2 is double[]))) {
				r.set((System.String)o1, (System.Double[])o2);
				return;
			}
			if ((o1 is string) && ((o2 is double[,]))) {
				r.set((System.String)o1, ConvertUtils.a2ja((System.Double[,])o2));
				return;
			}
			// A short is accepted along with int. Convert.ToInt32 widens it, so (short)7 reaches
			// r.set as the int 7.
			if ((o1 is string) && ((o2 is int) || (o2 is short))) {
				r.set((System.String)o1, System.Convert.ToInt32(o2));
				return;
			}
			if ((o1 is string) && ((o2 is int[]))) {
				r.set((System.String)o1, (System.Int32[])o2);
				return;
			}
			if ((o1 is string) && ((o2 is int[,]))) {
				r.set((System.String)o1, ConvertUtils.a2ja((System.Int32[,])o2));
				return;
			}
            throw new System.ArgumentException("Invalid argument type for function: PropFeature.set");
        }


        /// <summary>
        /// The first two arguments must both be strings, and the type of o3 picks among the string,
        /// bool, double and int overloads, with short widened to int. Array and matrix values have
        /// no branch here, so passing one throws ArgumentException.
        /// </summary>
        public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
			if ((o1 is string) && (o2 is string) && (o3 is string)) {
				VelteLix.PropFeature o = r.setEntry((string)o1, (string)o2, (string)o3);
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is string) && (o3 is bool)) {
				VelteLix.PropFeature o = r.setEntry((string)o1, (string)o2, (bool)o3);
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is string) && (o3 is double)) {
				VelteLix.PropFeature o = r.setEntry((string)o1, (string)o2, (double)o3);
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is string) && ((o3 is int) || (o3 is short))) {
				VelteLix.PropFeature o = r.setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
            throw new System.ArgumentException("Invalid argument type for function: PropFeature.setEntry");
        }


        /// <summary>
        /// Whether o4 is System.Reflection.Missing decides between the three-argument and
        /// four-argument API forms. With o4 omitted, o2 may be a string, bool, double or int
        /// scalar, or a one-dimensional array of one of those types. o3 must be int or short. For
        /// example, setIndex("p", 1.5, 2) calls r.setIndex("p", 1.5, 2).
        /// </summary>
        public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
			if ((o1 is string) && (o2 is string) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is string[]) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.String[])o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is bool) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Boolean)o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is bool[]) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Boolean[])o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && ((o2 is double)) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Double)o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && ((o2 is double[])) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Double[])o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && ((o2 is int) || (o2 is short)) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && ((o2 is int[])) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing)) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Int32[])o2, System.Convert.ToInt32(o3));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			// This branch and the three after it need o4 to be int or short. Here o2 may only be a
			// scalar, so setIndex("p", 1.5, 2, 3) reaches the double branch below, while
			// setIndex("p", new double[] {1.5}, 2, 3) matches nothing and throws.
			if ((o1 is string) && (o2 is string) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short))) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.String)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && (o2 is bool) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short))) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Boolean)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && ((o2 is double)) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short))) {
				VelteLix.PropFeature o = r.setIndex((string)o1, (System.Double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
			if ((o1 is string) && ((o2 is int) || (o2 is short)) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short))) {
				VelteLix.PropFeature o = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature i = new PropFeatureImpl(o);
				return i;
			}
            throw new System.ArgumentException("Invalid argument type for function: PropFeature.setIndex");
        }


        /// <summary>
        /// As in the list wrapper, metadata setters return a ModelEntityImpl rather than a
        /// PropFeatureImpl. A client holding only the result loses access to the property methods
        /// and must keep its original reference for them.
        /// </summary>
        public ModelEntity active(bool flag) {
			VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity i = new ModelEntityImpl(o);
			return i;
        }

        /// <summary>
        /// The attribute read is exposed as get_author because the write, author(name), uses the
        /// same API name and COM has no overloading. comments, label, model, name, tag and version
        /// are split the same way.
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
        /// An omitted argument calls the no-argument overload and a string calls the one-string
        /// overload. A null is neither, so it throws ArgumentException. help below follows the same
        /// rule.
        /// </summary>
        public string docMarker([Optional] object o1) {
			if ((o1 is System.Reflection.Missing)) {
				return ((VelteLix.ModelEntity)r).docMarker();
			}
			if ((o1 is string)) {
				return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
			}
            throw new System.ArgumentException("Invalid argument type for function: PropFeature.docMarker");
        }



        public string help([Optional] object o1) {
			if ((o1 is System.Reflection.Missing)) {
				return ((VelteLix.ModelEntity)r).help();
			}
			if ((o1 is string)) {
				return ((VelteLix.ModelEntity)r).help((System.String)o1);
			}
            throw new System.ArgumentException("Invalid argument type for function: PropFeature.help");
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
        /// Equality and hashing forward to the wrapped feature, because each call that returns a
        /// feature builds a new PropFeatureImpl. Two wrappers around one feature are equal only
        /// through this. Equals returns false for null and for any non-PropFeatureImpl.
        /// </summary>
        public override string ToString() {
            return r.ToString();
        }

        public override int GetHashCode() {
			return r.GetHashCode();
        }

        public override bool Equals(object obj) {
            PropFeatureImpl t = obj as PropFeatureImpl;
            if (t == null) {
                return false;
            }
            return r.Equals(t.r);
        }


        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl whatever its API type, so COM
        /// clients see only the PrimitiveModelEntity members on it.
        /// </summary>
        public PrimitiveModelEntity getContainer() {
			VelteLix.PrimitiveModelEntity o = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity i = new PrimitiveModelEntityImpl(o);
			return i;
        }

        public string getDisplayString() {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }

	}
}
