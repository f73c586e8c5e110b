/*
 * Adapts a VelteLix.PropFeatureWithImpl object to the COM-visible FenteVo.PropFeatureWithImpl
 * interface by forwarding every call to the wrapped object in r. Methods with Object parameters
 * test the runtime types of their arguments in a fixed branch order, call the matching typed
 * overload, and throw ArgumentException when no branch fits. Two-dimensional arrays pass through
 * ConvertUtils on the way in and on the way out. Each VelteLix object that a call returns is
 * wrapped in a new FenteVo implementation object before it reaches the caller. Text, hashing and
 * equality all come from the wrapped object.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{

	/// <summary>
	/// ClassInterfaceType.None suppresses a generated class interface, so COM clients reach this
	/// object only through the members of the PropFeatureWithImpl interface it implements.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class PropFeatureWithImplImpl : PropFeatureWithImpl
	{
		/// <summary>
		/// The wrapped object is assigned once in the constructor. Each method casts it to
		/// whichever VelteLix interface declares the member being forwarded, such as PropFeature,
		/// ModelEntity, SelectionEntity or PrimitiveModelEntity.
		/// </summary>
		private VelteLix.PropFeatureWithImpl r;
		/// <summary>
		/// Being internal and taking an argument, this constructor is reachable only from code in
		/// the same assembly, so COM activation cannot create instances directly.
		/// </summary>
		internal PropFeatureWithImplImpl(VelteLix.PropFeatureWithImpl r)
		{
			this.r = r;
		}

		/// <summary>
		/// Writes a named value. o1 must be a string, and the runtime type of o2 alone picks the
		/// overload; the tested types are distinct, so at most one branch can match. An omitted o2
		/// arrives as Missing and, like null or an untested type such as Single or Int64, ends in
		/// the ArgumentException.
		/// </summary>
		public void set([Optional] Object o1, [Optional] Object o2)
		{
			// Scalars and one-dimensional arrays are passed through as they are, while [,] arrays
			// are first converted by ConvertUtils.a2ja into the form the wrapped set accepts.
			// Int16 is accepted beside Int32 and widened by Convert.ToInt32, so a short 7 is
			// stored as the int 7.
			if (o1 is System.String && o2 is System.Boolean) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.Boolean)(bool)o2);
			} else if (o1 is System.String && o2 is System.Boolean[]) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.Boolean[])(bool[])o2);
			} else if (o1 is System.String && o2 is System.Boolean[,]) {
				((VelteLix.PropFeature) r).set((System.String)o1, ConvertUtils.a2ja((System.Boolean[,])o2));
			} else if (o1 is System.String && o2 is System.Double) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.Double)(double)o2);
			} else if (o1 is System.String && o2 is System.Double[]) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.Double[])(double[])o2);
			} else if (o1 is System.String && o2 is System.Double[,]) {
				((VelteLix.PropFeature) r).set((System.String)o1, ConvertUtils.a2ja((System.Double[,])o2));
			} else if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16)) {
				((VelteLix.PropFeature) r).set((System.String)o1, System.Convert.ToInt32(o2));
			} else if (o1 is System.String && o2 is System.Int32[]) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.Int32[])(int[])o2);
			} else if (o1 is System.String && o2 is System.Int32[,]) {
				((VelteLix.PropFeature) r).set((System.String)o1, ConvertUtils.a2ja((System.Int32[,])o2));
			} else if (o1 is System.String && o2 is System.String) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.String)(string)o2);
			} else if (o1 is System.String && o2 is System.String[]) {
				((VelteLix.PropFeature) r).set((System.String)o1, (System.String[])(string[])o2);
			} else if (o1 is System.String && o2 is System.String[,]) {
				((VelteLix.PropFeature) r).set((System.String)o1, ConvertUtils.a2ja((System.String[,])o2));
			} else throw new ArgumentException("Invalid argument type for function: PropFeatureWithImpl.set");
		}

		/// <summary>
		/// Sets an entry under a named property. o1 and o2 must be strings, and the type of o3
		/// selects the overload: string, double, int or short, or bool. Any other combination
		/// throws ArgumentException.
		/// </summary>
		public FenteVo.PropFeature setEntry([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if (o1 is System.String && o2 is System.String && o3 is System.String) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setEntry((System.String)o1, (System.String)o2, (System.String)o3);
				// The result is wrapped in a new PropFeatureImpl, not in this class, so passing it
				// to this class's Equals returns false even when both wrap the same VelteLix
				// object.
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.String && o3 is System.Double) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setEntry((System.String)o1, (System.String)o2, (System.Double)(double)o3);
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16)) {
				// A 16-bit integer from a COM caller arrives as Int16, so a short 5 is widened by
				// Convert.ToInt32 and calls the int overload with 5.
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setEntry((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.String && o3 is System.Boolean) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setEntry((System.String)o1, (System.String)o2, (System.Boolean)(bool)o3);
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else throw new ArgumentException("Invalid argument type for function: PropFeatureWithImpl.setEntry");
		}

		/// <summary>
		/// Writes at an index. o1 must be a string, the type of o2 picks the value overload, and o3
		/// must be an int or short. o4 chooses between the three- and four-argument forms: Missing
		/// gives three, and an int or short gives four.
		/// </summary>
		public FenteVo.PropFeature setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
		{
			// Only string, double, int and bool values have a four-argument form; the array types
			// take just three, so a double array followed by two integers throws. For example,
			// setIndex("p", 2.0, 1) reaches the double branch with o4 Missing and calls the
			// three-argument overload, while adding a fourth argument 3 selects the four-argument
			// branch. An explicit null o4 matches neither form and throws.
			if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.String[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.String[])(string[])o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Double && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Double)(double)o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Double && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Double)(double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Double[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Double[])(double[])o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Int32[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Int32[])(int[])o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Boolean && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Boolean)(bool)o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Boolean && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16)) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Boolean)(bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else if (o1 is System.String && o2 is System.Boolean[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is Missing) {
				VelteLix.PropFeature res = ((VelteLix.PropFeature) r).setIndex((System.String)o1, (System.Boolean[])(bool[])o2, System.Convert.ToInt32(o3));
				PropFeature a = new PropFeatureImpl(res);
				return a;
			} else throw new ArgumentException("Invalid argument type for function: PropFeatureWithImpl.setIndex");
		}

		public int getEntryKeyIndex(System.String name, System.String key)
		{
			return ((VelteLix.PropFeature) r).getEntryKeyIndex(name, key);
		}

		public System.String[] getEntryKeys(System.String name)
		{
			return ((VelteLix.PropFeature) r).getEntryKeys(name);
		}

		public System.Int32[] getIntArray(System.String name)
		{
			return ((VelteLix.PropFeature) r).getIntArray(name);
		}

		/// <summary>
		/// ConvertUtils.ja2a turns the wrapped getter's result into a rectangular [,] array, the
		/// reverse direction of the a2ja call used by set; the other matrix getters follow the same
		/// pattern.
		/// </summary>
		public System.Int32[,] getIntMatrix(System.String name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getIntMatrix(name));
		}

		public System.Boolean getBoolean(System.String name)
		{
			return ((VelteLix.PropFeature) r).getBoolean(name);
		}

		public System.Boolean[] getBooleanArray(System.String name)
		{
			return ((VelteLix.PropFeature) r).getBooleanArray(name);
		}

		public System.Boolean[,] getBooleanMatrix(System.String name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getBooleanMatrix(name));
		}

		public System.Double getDouble(System.String name)
		{
			return ((VelteLix.PropFeature) r).getDouble(name);
		}

		/// <summary>
		/// Accepts a name alone, a name with one or two int or short arguments, or a name with a
		/// string; o3 is allowed only after an integer o2. So getString("p", 2) takes the second
		/// branch, getString("p", "k") takes the fourth, and getString("p", "k", 1) throws
		/// ArgumentException.
		/// </summary>
		public System.String getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if (o1 is System.String && o2 is Missing && o3 is Missing) {
				return ((VelteLix.PropFeature) r).getString((System.String)o1);
			} else if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is Missing) {
				return ((VelteLix.PropFeature) r).getString((System.String)o1, System.Convert.ToInt32(o2));
			} else if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16)) {
				return ((VelteLix.PropFeature) r).getString((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			} else if (o1 is System.String && o2 is System.String && o3 is Missing) {
				return ((VelteLix.PropFeature) r).getString((System.String)o1, (System.String)o2);
			} else throw new ArgumentException("Invalid argument type for function: PropFeatureWithImpl.getString");
		}

		public System.Double[] getDoubleArray(System.String name)
		{
			return ((VelteLix.PropFeature) r).getDoubleArray(name);
		}

		public System.Double[,] getDoubleMatrix(System.String name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getDoubleMatrix(name));
		}

		public System.String[] getStringArray(System.String name)
		{
			return ((VelteLix.PropFeature) r).getStringArray(name);
		}

		public System.String[,] getStringMatrix(System.String name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getStringMatrix(name));
		}

		public System.Int32 getInt(System.String name)
		{
			return ((VelteLix.PropFeature) r).getInt(name);
		}

		public System.String getValueType(System.String name)
		{
			return ((VelteLix.PropFeature) r).getValueType(name);
		}

		public System.String getType()
		{
			return ((VelteLix.PropFeature) r).getType();
		}

		public System.String[] properties()
		{
			return ((VelteLix.PropFeature) r).properties();
		}

		/// <summary>
		/// Casts r to SelectionEntity rather than PropFeature and wraps the returned LocalSelection
		/// in a new LocalSelectionImpl.
		/// </summary>
		public FenteVo.LocalSelection selection()
		{
			VelteLix.LocalSelection res = ((VelteLix.SelectionEntity) r).selection();
			LocalSelection a = new LocalSelectionImpl(res);
			return a;

		}

		/// <summary>
		/// Forwards to the one-argument selection(name) overload, exposed under a separate COM name
		/// from selection(), and wraps the AbstractSelection result in a new AbstractSelectionImpl.
		/// </summary>
		public FenteVo.AbstractSelection get_selection(System.String name)
		{
			VelteLix.AbstractSelection res = ((VelteLix.PropFeature) r).selection(name);
			AbstractSelection a = new AbstractSelectionImpl(res);
			return a;

		}

		public System.Boolean hasSelection()
		{
			return ((VelteLix.PropFeature) r).hasSelection();
		}

		public System.Boolean hasProperty(System.String name)
		{
			return ((VelteLix.PropFeature) r).hasProperty(name);
		}

		/// <summary>
		/// Like the other mutators here, remove and move return a fresh PropFeatureImpl around
		/// whatever the wrapped call returns, rather than this instance.
		/// </summary>
		public FenteVo.PropFeature remove(System.String name, System.Int32 index)
		{
			VelteLix.PropFeature res = ((VelteLix.PropFeature) r).remove(name, index);
			PropFeature a = new PropFeatureImpl(res);
			return a;

		}

		public FenteVo.PropFeature move(System.String name, System.Int32 firstIndex, System.Int32 lastIndex, System.Int32 newPosition)
		{
			VelteLix.PropFeature res = ((VelteLix.PropFeature) r).move(name, firstIndex, lastIndex, newPosition);
			PropFeature a = new PropFeatureImpl(res);
			return a;

		}

		public System.String[] getAllowedPropertyValues(System.String name)
		{
			return ((VelteLix.PropFeature) r).getAllowedPropertyValues(name);
		}

		/// <summary>
		/// The ModelEntity setters all follow this shape: forward the argument, then wrap the
		/// returned VelteLix.ModelEntity in a new ModelEntityImpl. The matching get_ methods call
		/// the parameterless overload and return its string directly.
		/// </summary>
		public FenteVo.ModelEntity active(System.Boolean flag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).active(flag);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.Boolean isActive()
		{
			return ((VelteLix.ModelEntity) r).isActive();
		}

		public System.String get_tag()
		{
			return ((VelteLix.ModelEntity) r).tag();
		}

		public FenteVo.ModelEntity tag(System.String tag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).tag(tag);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String get_label()
		{
			return ((VelteLix.ModelEntity) r).label();
		}

		public FenteVo.ModelEntity label(System.String label)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).label(label);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String get_comments()
		{
			return ((VelteLix.ModelEntity) r).comments();
		}

		public FenteVo.ModelEntity comments(System.String comment)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).comments(comment);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String get_author()
		{
			return ((VelteLix.ModelEntity) r).author();
		}

		public FenteVo.ModelEntity author(System.String name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).author(name);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String dateCreated()
		{
			return ((VelteLix.ModelEntity) r).dateCreated();
		}

		public System.String get_version()
		{
			return ((VelteLix.ModelEntity) r).version();
		}

		public FenteVo.ModelEntity version(System.String version)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).version(version);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String get_model()
		{
			return ((VelteLix.ModelEntity) r).model();
		}

		public FenteVo.ModelEntity model(System.String modelTag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).model(modelTag);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String scope()
		{
			return ((VelteLix.ModelEntity) r).scope();
		}

		public System.String dateModified()
		{
			return ((VelteLix.ModelEntity) r).dateModified();
		}

		public System.String lastModifiedBy()
		{
			return ((VelteLix.ModelEntity) r).lastModifiedBy();
		}

		/// <summary>
		/// An omitted o1 arrives as Missing and calls the parameterless help, and a string calls
		/// help(string); null or any other type throws ArgumentException.
		/// </summary>
		public System.String help([Optional] Object o1)
		{
			if (o1 is Missing) {
				return ((VelteLix.ModelEntity) r).help();
			} else if (o1 is System.String) {
				return ((VelteLix.ModelEntity) r).help((System.String)o1);
			} else throw new ArgumentException("Invalid argument type for function: PropFeatureWithImpl.help");
		}

		public System.String icon()
		{
			return ((VelteLix.ModelEntity) r).icon();
		}

		public FenteVo.ModelEntity resetAuthor(System.String name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).resetAuthor(name);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public System.String get_name()
		{
			return ((VelteLix.ModelEntity) r).name();
		}

		public FenteVo.ModelEntity name(System.String name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity) r).name(name);
			ModelEntity a = new ModelEntityImpl(res);
			return a;

		}

		public override System.String ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Hashing and Equals both go through r, so two wrappers around the same VelteLix object
		/// compare equal and produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			// Only another PropFeatureWithImplImpl can compare equal. Null or a different wrapper
			// class, such as the PropFeatureImpl returned by setEntry, gives false before r is
			// consulted.
			PropFeatureWithImplImpl other = obj as PropFeatureWithImplImpl;
			if (other == null) {
				return false;
			}
			return r.Equals(other.r);
		}

		public System.String getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity) r).getDisplayString();
		}

		/// <summary>
		/// The container is wrapped in a new PrimitiveModelEntityImpl on each call, so repeated
		/// calls yield distinct wrapper objects.
		/// </summary>
		public FenteVo.PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity res = ((VelteLix.PrimitiveModelEntity) r).getContainer();
			PrimitiveModelEntity a = new PrimitiveModelEntityImpl(res);
			return a;

		}

	}

}
