/*
 * Exposes a VelteLix.Shape to COM callers through the Shape interface by holding it in r and
 * forwarding every call to it. VelteLix model objects that come back are wrapped in a new FenteVo
 * wrapper on each call, such as ShapeImpl, ShapeFeatureImpl or ModelEntityImpl, while strings,
 * bools and longs pass through unchanged. Property-style pairs are split into two methods: get_X
 * calls the argument-free overload, and X(value) calls the one-argument overload and returns the
 * wrapped result. Equality and hashing delegate to r, so two wrappers around the same object
 * compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
	/// <summary>
	/// COM-wrapper
	/// </summary>
	[ComVisible(true)]
		[ClassInterface(ClassInterfaceType.None)]
	public class ShapeImpl : Shape {
		/// <summary>
		/// The wrapped shape, set once by the constructor and never reassigned. Every member
		/// dereferences it, so it must not be null.
		/// </summary>
		private VelteLix.Shape r;
		/// <summary>
		/// Internal, so only code in this assembly can create a wrapper; the reference is stored
		/// without checks.
		/// </summary>
		internal ShapeImpl(VelteLix.Shape r) {
			this.r = r;
		}

		/// <summary>
		/// Passes tag and sfname to r.create and wraps the returned VelteLix.ShapeFeature, so
		/// callers see only the COM-visible ShapeFeature interface.
		/// </summary>
		public ShapeFeature create(string tag, string sfname)
		{
			VelteLix.ShapeFeature ret = r.create(tag, sfname);
			ShapeFeature ret2 = new ShapeFeatureImpl(ret);
			return ret2;

		}
		/// <summary>
		/// The rectangular string[,] is converted with ConvertUtils.a2ja before r.domainFlux
		/// receives it. domFlux is never assigned here, so the ref argument comes back unchanged.
		/// The result is always a new ShapeImpl, so compare wrappers with Equals rather than by
		/// reference.
		/// </summary>
		public Shape domainFlux(ref string[,] domFlux, string frameTag)
		{
			VelteLix.Shape ret = r.domainFlux(ConvertUtils.a2ja(domFlux), frameTag);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		/// <summary>
		/// Getter half of the downFlux pair; the one-argument overload below sets the value.
		/// get_elementSet, get_frame, get_smoothBoundaryFlux, get_upFlux and get_valuetype use the
		/// same split.
		/// </summary>
		public string get_downFlux()
		{
			string ret = r.downFlux();
			string ret2 = ret;
			return ret2;

		}
		public Shape downFlux(string fluxName)
		{
			VelteLix.Shape ret = r.downFlux(fluxName);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		public string get_elementSet()
		{
			string ret = r.elementSet();
			string ret2 = ret;
			return ret2;

		}
		public Shape elementSet(string expr)
		{
			VelteLix.Shape ret = r.elementSet(expr);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		/// <summary>
		/// feature() and get_feature(tag) both call r.feature. The list result is wrapped in a
		/// ShapeFeatureListImpl, and the tagged result in a ShapeFeatureImpl.
		/// </summary>
		public ShapeFeatureList feature()
		{
			VelteLix.ShapeFeatureList ret = r.feature();
			ShapeFeatureList ret2 = new ShapeFeatureListImpl(ret);
			return ret2;

		}
		public ShapeFeature get_feature(string tag)
		{
			VelteLix.ShapeFeature ret = r.feature(tag);
			ShapeFeature ret2 = new ShapeFeatureImpl(ret);
			return ret2;

		}
		public string[] fieldVariable()
		{
			string[] ret = r.fieldVariable();
			string[] ret2 = ret;
			return ret2;

		}
		public string get_frame()
		{
			string ret = r.frame();
			string ret2 = ret;
			return ret2;

		}
		public Shape frame(string frameTag)
		{
			VelteLix.Shape ret = r.frame(frameTag);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		public XDLocalSelection selection()
		{
			VelteLix.XDLocalSelection ret = r.selection();
			XDLocalSelection ret2 = new XDLocalSelectionImpl(ret);
			return ret2;

		}
		public LocalSelection slits()
		{
			VelteLix.LocalSelection ret = r.slits();
			LocalSelection ret2 = new LocalSelectionImpl(ret);
			return ret2;

		}
		public bool get_smoothBoundaryFlux()
		{
			bool ret = r.smoothBoundaryFlux();
			bool ret2 = ret;
			return ret2;

		}
		public Shape smoothBoundaryFlux(bool smooth)
		{
			VelteLix.Shape ret = r.smoothBoundaryFlux(smooth);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		public string get_upFlux()
		{
			string ret = r.upFlux();
			string ret2 = ret;
			return ret2;

		}
		public Shape upFlux(string fluxName)
		{
			VelteLix.Shape ret = r.upFlux(fluxName);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		public string get_valuetype()
		{
			string ret = r.valuetype();
			string ret2 = ret;
			return ret2;

		}
		public Shape valuetype(string type)
		{
			VelteLix.Shape ret = r.valuetype(type);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		#region PrimitiveModelEntity members
		/// <summary>
		/// Members in this region cast r to VelteLix.ModelEntity before the call, and the cast
		/// throws InvalidCastException if the wrapped object does not implement it. Setters return
		/// a ModelEntityImpl, not a ShapeImpl, so a caller that chains calls is left with the
		/// narrower ModelEntity interface.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string get_author()
		{
			string ret = ((VelteLix.ModelEntity)r).author();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string get_comments()
		{
			string ret = ((VelteLix.ModelEntity)r).comments();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string dateCreated()
		{
			string ret = ((VelteLix.ModelEntity)r).dateCreated();
			string ret2 = ret;
			return ret2;
		}
		public string dateModified()
		{
			string ret = ((VelteLix.ModelEntity)r).dateModified();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// An omitted argument arrives as System.Reflection.Missing and selects docMarker(); a
		/// string selects docMarker(string). Null or any other type matches neither test and raises
		/// ArgumentException.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if ( o1 is System.Reflection.Missing ) {
			string ret = ((VelteLix.ModelEntity)r).docMarker();
			string ret2 = ret;
          	return ret2;
			}
			if ( o1 is string ) {
			string ret = ((VelteLix.ModelEntity)r).docMarker((string) o1);
			string ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: Shape.docMarker");
		}
		/// <summary>
		/// Same dispatch as docMarker: Missing calls help(), a string calls help(string), and
		/// anything else throws.
		/// </summary>
		public string help([Optional] object o1) {
			if ( o1 is System.Reflection.Missing ) {
			string ret = ((VelteLix.ModelEntity)r).help();
			string ret2 = ret;
          	return ret2;
			}
			if ( o1 is string ) {
			string ret = ((VelteLix.ModelEntity)r).help((string) o1);
			string ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: Shape.help");
		}
		public string icon()
		{
			string ret = ((VelteLix.ModelEntity)r).icon();
			string ret2 = ret;
			return ret2;
		}
		public bool isActive()
		{
			bool ret = ((VelteLix.ModelEntity)r).isActive();
			bool ret2 = ret;
			return ret2;
		}
		public string get_label()
		{
			string ret = ((VelteLix.ModelEntity)r).label();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string lastModifiedBy()
		{
			string ret = ((VelteLix.ModelEntity)r).lastModifiedBy();
			string ret2 = ret;
			return ret2;
		}
		public string get_model()
		{
			string ret = ((VelteLix.ModelEntity)r).model();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string get_name()
		{
			string ret = ((VelteLix.ModelEntity)r).name();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string scope()
		{
			string ret = ((VelteLix.ModelEntity)r).scope();
			string ret2 = ret;
			return ret2;
		}
		public string get_tag()
		{
			string ret = ((VelteLix.ModelEntity)r).tag();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public long timeCreated()
		{
			long ret = ((VelteLix.ModelEntity)r).timeCreated();
			long ret2 = ret;
			return ret2;
		}
		public long timeModified()
		{
			long ret = ((VelteLix.ModelEntity)r).timeModified();
			long ret2 = ret;
			return ret2;
		}
		public string get_version()
		{
			string ret = ((VelteLix.ModelEntity)r).version();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		#endregion

		#region Equals & hashcode
		public override string ToString()
		{
			return ((Object)r).ToString();
		}
		public override int GetHashCode()
		{
			return ((Object)r).GetHashCode();
		}
		/// <summary>
		/// Equal only to another ShapeImpl whose wrapped object is equal by r's Equals; null or any
		/// other type gives false. This matches GetHashCode, which also comes from r.
		/// </summary>
		public override bool Equals(Object obj)
		{
			ShapeImpl wrapper = obj as ShapeImpl;
      if (wrapper == null)
				return false;
			return ((Object)r).Equals(wrapper.r);
		}
		#endregion
		/// <summary>
		/// Casts r to VelteLix.PrimitiveModelEntity and wraps the container as a
		/// PrimitiveModelEntityImpl, whatever its concrete type.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret);
			return ret2;
		}
		public string getDisplayString()
		{
			string ret = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
			string ret2 = ret;
			return ret2;
		}
	}
}
