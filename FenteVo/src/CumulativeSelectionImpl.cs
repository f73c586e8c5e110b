/*
 * Exposes a VelteLix.CumulativeSelection to COM callers by forwarding each member to the wrapped
 * instance r and wrapping returned VelteLix objects in FenteVo Impl classes, mostly
 * GeomObjectSelectionImpl for the calls that change the selection. Methods with [Optional] Object
 * parameters emulate overloads by checking argument runtime types in a fixed order. Omitted
 * arguments arrive as Missing, integer positions may come as int or short and are widened with
 * Convert.ToInt32, and a rectangular int[,] is handed to ConvertUtils.a2ja before the VelteLix
 * call. Any combination that matches no branch throws ArgumentException naming the method.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// Only the CumulativeSelection interface is exposed to COM, and no class interface is
	/// generated.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CumulativeSelectionImpl : CumulativeSelection
	{
		/// <summary>
		/// The wrapped VelteLix selection, where all state lives.
		/// </summary>
		private VelteLix.CumulativeSelection r;
		internal CumulativeSelectionImpl(VelteLix.CumulativeSelection r) {
			this.r=r;
		}
		
		/// <summary>
		/// The read side of show. show(bool) sets the value and returns the result wrapped as a
		/// GeomObjectSelectionFeatureImpl rather than a GeomObjectSelectionImpl.
		/// </summary>
		public bool get_show()
		{
			bool ret=r.show();
			return ret;
		}
		public GeomObjectSelectionFeature show(bool newShow)
		{
			VelteLix.GeomObjectSelectionFeature ret=r.show(newShow);
			var ret2 = new GeomObjectSelectionFeatureImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Accepts four shapes: (String[]) alone, (String, int[]), (String[], int[,]) and (String,
		/// int or short, int[]). Each branch also tests o3, so no two shapes overlap. For example,
		/// add("g1", (short)2, new int[]{1,3}) matches only the last, where Convert.ToInt32 turns
		/// the short 2 into int 2. A lone String, or (String, int) with no third argument, throws
		/// here even though set accepts (String, int).
		/// </summary>
		public GeomObjectSelection add([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if((o1 is String[])&&(o2 is Missing)&&(o3 is Missing)) {
				VelteLix.GeomObjectSelection ret=r.add((String[])o1);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if((o1 is String)&&(o2 is int[])&&(o3 is Missing)) {
				VelteLix.GeomObjectSelection ret=r.add((String)o1,(int[])o2);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if((o1 is String[])&&(o2 is int[,])&&(o3 is Missing)) {
				// The 2-D array is not passed directly, because the VelteLix call receives
				// whatever ConvertUtils.a2ja builds from it.
				VelteLix.GeomObjectSelection ret=r.add((String[])o1, ConvertUtils.a2ja((int[,])o2));
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if(((o1 is String)&&((o2 is int)||(o2 is short))&&(o3 is int[]))) {
				VelteLix.GeomObjectSelection ret=r.add((String)o1,Convert.ToInt32(o2),(int[])o3);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.add");
			}
		}
		/// <summary>
		/// o1 must be a String or a String[]. A String[] is not a String, so the two tests never
		/// both hold, and an omitted or null argument throws.
		/// </summary>
		public GeomObjectSelection all([Optional] Object o1)
		{
			if(o1 is String) {
				VelteLix.GeomObjectSelection ret=r.all((String)o1);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if(o1 is String[]) {
				VelteLix.GeomObjectSelection ret=r.all((String[])o1);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.all");
			}
		}
		/// <summary>
		/// Dispatches the same way as all, so clear() with no argument throws rather than reaching
		/// any VelteLix clear.
		/// </summary>
		public GeomObjectSelection clear([Optional] Object o1)
		{
			if(o1 is String) {
				VelteLix.GeomObjectSelection ret=r.clear((String)o1);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if(o1 is String[]) {
				VelteLix.GeomObjectSelection ret=r.clear((String[])o1);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.clear");
			}
		}
		/// <summary>
		/// Accepts two shapes: (String, int or short), and (int or short) alone with o2 Missing.
		/// entities(2) passes 2 to the one-argument form and entities("g1", 2) goes to the
		/// two-argument form. A long or a double such as 2.0 matches neither test and throws, since
		/// only int and short are checked.
		/// </summary>
		public int[] entities([Optional] Object o1, [Optional] Object o2)
		{
			if(((o1 is String)&&((o2 is int)||(o2 is short)))) {
				int[] ret=r.entities((String)o1,Convert.ToInt32(o2));
				return ret;
			} else if(((o1 is int)||(o1 is short))&&(o2 is Missing)) {
				int[] ret=r.entities(Convert.ToInt32(o1));
				return ret;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.entities");
			}
		}
		/// <summary>
		/// Unlike all and clear, an omitted argument is valid here and selects the no-argument
		/// init, while init((short)1) is widened and forwarded as init(1).
		/// </summary>
		public GeomObjectSelection init([Optional] Object o1)
		{
			if(o1 is Missing) {
				VelteLix.GeomObjectSelection ret=r.init();
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if((o1 is int)||(o1 is short)) {
				VelteLix.GeomObjectSelection ret=r.init(Convert.ToInt32(o1));
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.init");
			}
		}
		/// <summary>
		/// The read side of named, while named(String) passes a selection tag and returns the
		/// result as a GeomObjectSelectionImpl.
		/// </summary>
		public String get_named()
		{
			String ret=r.named();
			return ret;
		}
		public GeomObjectSelection named(String selTag)
		{
			VelteLix.GeomObjectSelection ret=r.named(selTag);
			var ret2 = new GeomObjectSelectionImpl(ret);
			return ret2;
		}
		public String[] objects()
		{
			String[] ret=r.objects();
			return ret;
		}
		/// <summary>
		/// Accepts the same four shapes as add, in the same order, and forwards to the matching
		/// remove overload.
		/// </summary>
		public GeomObjectSelection remove([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if((o1 is String[])&&(o2 is Missing)&&(o3 is Missing)) {
				VelteLix.GeomObjectSelection ret=r.remove((String[])o1);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if((o1 is String)&&(o2 is int[])&&(o3 is Missing)) {
				VelteLix.GeomObjectSelection ret=r.remove((String)o1,(int[])o2);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if((o1 is String[])&&(o2 is int[,])&&(o3 is Missing)) {
				VelteLix.GeomObjectSelection ret=r.remove((String[])o1, ConvertUtils.a2ja((int[,])o2));
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else if(((o1 is String)&&((o2 is int)||(o2 is short))&&(o3 is int[]))) {
				VelteLix.GeomObjectSelection ret=r.remove((String)o1,Convert.ToInt32(o2),(int[])o3);
				var ret2 = new GeomObjectSelectionImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.remove");
			}
		}
		/// <summary>
		/// Accepts five shapes, the four of add plus (String, int or short) with o3 Missing, and
		/// returns nothing. The int-or-short branch is tested before (String, int[]), which cannot
		/// clash because an int[] is never an int or a short.
		/// </summary>
		public void set([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if((o1 is String[])&&(o2 is Missing)&&(o3 is Missing)) {
				r.set((String[])o1);
			} else if(((o1 is String)&&((o2 is int)||(o2 is short))&&(o3 is Missing))) {
				r.set((String)o1,Convert.ToInt32(o2));
			} else if((o1 is String)&&(o2 is int[])&&(o3 is Missing)) {
				r.set((String)o1,(int[])o2);
			} else if((o1 is String[])&&(o2 is int[,])&&(o3 is Missing)) {
				r.set((String[])o1, ConvertUtils.a2ja((int[,])o2));
			} else if(((o1 is String)&&((o2 is int)||(o2 is short))&&(o3 is int[]))) {
				r.set((String)o1,Convert.ToInt32(o2),(int[])o3);
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.set");
			}
		}
		public int[] dimension()
		{
			int[] ret=r.dimension();
			return ret;
		}
		public String geom()
		{
			String ret=r.geom();
			return ret;
		}
		public int[] interiorEntities(int dim)
		{
			int[] ret=r.interiorEntities(dim);
			return ret;
		}
		public bool isGeom()
		{
			bool ret=r.isGeom();
			return ret;
		}
		public bool isGlobal()
		{
			bool ret=r.isGlobal();
			return ret;
		}
		public bool isInheriting()
		{
			bool ret=r.isInheriting();
			return ret;
		}
		/// <summary>
		/// From here down the members repeat the entity metadata forwarding seen in CplListImpl,
		/// with get_ readers paired with writers that return a ModelEntityImpl.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity ret=r.active(flag);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String get_author()
		{
			String ret=r.author();
			return ret;
		}
		public ModelEntity author(String name)
		{
			VelteLix.ModelEntity ret=r.author(name);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String get_comments()
		{
			String ret=r.comments();
			return ret;
		}
		public ModelEntity comments(String comment)
		{
			VelteLix.ModelEntity ret=r.comments(comment);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String dateCreated()
		{
			String ret=r.dateCreated();
			return ret;
		}
		public String dateModified()
		{
			String ret=r.dateModified();
			return ret;
		}
		/// <summary>
		/// Missing selects the no-argument docMarker and a String the one-argument form, while any
		/// other value, null included, throws.
		/// </summary>
		public String docMarker([Optional] Object o1)
		{
			if(o1 is Missing) {
				String ret=r.docMarker();
				return ret;
			} else if(o1 is String) {
				String ret=r.docMarker((String)o1);
			    return ret;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.docMarker");
			}
		}
		public String help([Optional] Object o1)
		{
			if(o1 is Missing) {
				String ret=r.help();
				return ret;
			} else if(o1 is String) {
				String ret=r.help((String)o1);
			    return ret;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CumulativeSelection.help");
			}
		}
		public String icon()
		{
			String ret=r.icon();
			return ret;
		}
		public bool isActive()
		{
			bool ret=r.isActive();
			return ret;
		}
		public String get_label()
		{
			String ret=r.label();
			return ret;
		}
		public ModelEntity label(String label)
		{
			VelteLix.ModelEntity ret=r.label(label);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String lastModifiedBy()
		{
			String ret=r.lastModifiedBy();
			return ret;
		}
		public String get_model()
		{
			String ret=r.model();
			return ret;
		}
		public ModelEntity model(String modelTag)
		{
			VelteLix.ModelEntity ret=r.model(modelTag);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String get_name()
		{
			String ret=r.name();
			return ret;
		}
		public ModelEntity name(String arg0)
		{
			VelteLix.ModelEntity ret=r.name(arg0);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public ModelEntity resetAuthor(String name)
		{
			VelteLix.ModelEntity ret=r.resetAuthor(name);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String scope()
		{
			String ret=r.scope();
			return ret;
		}
		public String get_tag()
		{
			String ret=r.tag();
			return ret;
		}
		public ModelEntity tag(String tag)
		{
			VelteLix.ModelEntity ret=r.tag(tag);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public long timeCreated()
		{
			long ret=r.timeCreated();
			return ret;
		}
		public long timeModified()
		{
			long ret=r.timeModified();
			return ret;
		}
		public String get_version()
		{
			String ret=r.version();
			return ret;
		}
		public ModelEntity version(String version)
		{
			VelteLix.ModelEntity ret=r.version(version);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public override string ToString()
		{
			return r.ToString();
		}
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		/// <summary>
		/// Returns false for null or for anything that is not a CumulativeSelectionImpl, and
		/// otherwise compares the wrapped selections, which matches GetHashCode.
		/// </summary>
		public override bool Equals(Object obj) {
			CumulativeSelectionImpl temp = obj as CumulativeSelectionImpl;
			if (temp == null)
				return false;
			return r.Equals(temp.r);
		}
		
		
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity ret=r.getContainer();
			var ret2 = new PrimitiveModelEntityImpl(ret);
			return ret2;
		}
		public String getDisplayString()
		{
			String ret=r.getDisplayString();
			return ret;
		}
	}
}
