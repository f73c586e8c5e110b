/*
 * Exposes a VelteLix selection to COM clients as a FenteVo.Selection by forwarding each call to
 * the wrapped object held in r. Results that are VelteLix Selection, ModelEntity or
 * PrimitiveModelEntity objects are wrapped in new SelectionImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl instances, so callers only ever receive FenteVo types. Members that
 * take [Optional] object parameters pick a VelteLix overload from the runtime types of the
 * arguments, with System.Reflection.Missing standing for an omitted argument. An argument
 * combination that matches no branch throws ArgumentException. The wrapper keeps no state besides
 * r, and equality and hashing come from that inner object.
 */
using System;
using VelteLix;
using System.Runtime.InteropServices;


namespace FenteVo
{
	/// <summary>
	/// ClassInterfaceType.None gives COM clients no generated class interface, so they reach these
	/// members only through the implemented FenteVo interface.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class SelectionImpl : Selection
	{
		/// <summary>
		/// The wrapped selection; set once by the constructor and read by every member.
		/// </summary>
		private VelteLix.Selection r;

		/// <summary>
		/// Internal, so only this assembly creates wrappers; r is stored without a null check, so a
		/// null would surface as a NullReferenceException on the first forwarded call.
		/// </summary>
		internal SelectionImpl(VelteLix.Selection r)
		{
			this.r = r;
		}

#pragma warning disable 1591
		/// <summary>
		/// Passes the array to r.add and wraps the returned selection in a new SelectionImpl; each
		/// call yields a new wrapper, so compare results with Equals rather than by reference.
		/// </summary>
		public global::FenteVo.Selection add(ref int[] entities)
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.add(entities);
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.Selection all()
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.all();
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.Selection allGeom()
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.allGeom();
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.Selection allVoids()
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.allVoids();
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}

		/// <summary>
		/// Picks an overload from the argument types: entities(2) calls r.entities(2), a short is
		/// widened through Convert.ToInt32, and entities("geom1", 1) takes the two-argument form.
		/// That form is reached through a cast to AbstractSelection, which throws
		/// InvalidCastException if r does not implement it.
		/// </summary>
		public int[] entities([Optional] object o1, [Optional] object o2) {
			if (o1 is int || o1 is short && o2 is System.Reflection.Missing) {
				int[] result = r.entities( System.Convert.ToInt32(o1) );
				return result;
			} else if (o1 is string && o2 is int || o2 is short ) {
				int[] result = ((VelteLix.AbstractSelection)r).entities( (string) o1, System.Convert.ToInt32(o2) );
				return result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Selection.entities");
			}
		}
		/// <summary>
		/// The get_ prefix keeps this parameterless getter, which returns a string, apart from the
		/// geom overloads, which return a Selection; it relies on the same AbstractSelection cast.
		/// </summary>
		public string get_geom()
		{
			string tmp1;	
			tmp1 = ((VelteLix.AbstractSelection)r).geom();
			
			return tmp1;
		}
		/// <summary>
		/// Accepts four shapes: (string), (int or short), (string, int) and (string, int, int,
		/// string[]), with every unused trailing argument required to be Missing. For example,
		/// geom("geom1", 2, 3) with no fourth argument matches nothing, because o4 is Missing
		/// rather than string[], so it throws.
		/// </summary>
		public global::FenteVo.Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
			if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) {
				global::VelteLix.Selection tmp1;	
				tmp1 = r.geom( (string) o1 );
				global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
				
				return tmp2;
			} else if (o1 is int || o1 is short && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) {
				global::VelteLix.Selection tmp1;	
				tmp1 = r.geom( System.Convert.ToInt32(o1) );
				global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
				
				return tmp2;
			} else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) {
				global::VelteLix.Selection tmp1;	
				tmp1 = r.geom( (string) o1, System.Convert.ToInt32(o2) );
				global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
				
				return tmp2;
			} else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is string[]) {
				global::VelteLix.Selection tmp1;	
				tmp1 = r.geom( (string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string[]) o4 );
				global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
				
				return tmp2;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Selection.geom");
			}
		}

		public global::FenteVo.Selection global()
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.global();
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.Selection inherit(bool flag)
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.inherit(flag);
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}
		public int inputDimension()
		{
			int tmp1;	
			tmp1 = r.inputDimension();
			
			return tmp1;
		}
		public int[] inputEntities()
		{
			int[] tmp1;	
			tmp1 = r.inputEntities();
			
			return tmp1;
		}

		/// <summary>
		/// The argument is marked optional, but an omitted one arrives as Missing and throws; only
		/// int or short values are forwarded.
		/// </summary>
		public int[] interiorEntities([Optional] object o1) {
			if (o1 is int || o1 is short ) {
				int[] result = r.interiorEntities( System.Convert.ToInt32(o1) );
				return result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Selection.interiorEntities");
			}
		}
		public bool isGeom()
		{
			bool tmp1;	
			tmp1 = r.isGeom();
			
			return tmp1;
		}
		public bool isGlobal()
		{
			bool tmp1;	
			tmp1 = r.isGlobal();
			
			return tmp1;
		}
		public bool isInheriting()
		{
			bool tmp1;	
			tmp1 = r.isInheriting();
			
			return tmp1;
		}
		/// <summary>
		/// Mirrors add: it forwards the array and wraps the resulting selection in a new
		/// SelectionImpl.
		/// </summary>
		public global::FenteVo.Selection remove(ref int[] entities)
		{
			global::VelteLix.Selection tmp1;	
			tmp1 = r.remove(entities);
			global::FenteVo.Selection tmp2 = ((global::FenteVo.Selection)(new SelectionImpl(tmp1)));
			
			return tmp2;
		}
		/// <summary>
		/// Unlike add and remove, this returns nothing, so no wrapper is created.
		/// </summary>
		public void set(ref int[] entities)
		{
			r.set(entities);
			
		}
		/// <summary>
		/// Reached through the AbstractSelection cast, like get_geom and objects.
		/// </summary>
		public int[] dimension()
		{
			int[] tmp1;	
			tmp1 = ((VelteLix.AbstractSelection)r).dimension();
			
			return tmp1;
		}
		public string[] objects()
		{
			string[] tmp1;	
			tmp1 = ((VelteLix.AbstractSelection)r).objects();
			
			return tmp1;
		}
		/// <summary>
		/// Setter-style members such as this one, author, label and tag return the ModelEntity that
		/// r returns, wrapped in a ModelEntityImpl rather than a SelectionImpl.
		/// </summary>
		public global::FenteVo.ModelEntity active(bool flag)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.active(flag);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		/// <summary>
		/// Each get_ method reads the value that the same-named one-argument method sets.
		/// </summary>
		public string get_author()
		{
			string tmp1;	
			tmp1 = r.author();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity author(string name)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.author(name);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public string get_comments()
		{
			string tmp1;	
			tmp1 = r.comments();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity comments(string comment)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.comments(comment);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public string dateCreated()
		{
			string tmp1;	
			tmp1 = r.dateCreated();
			
			return tmp1;
		}
		public string dateModified()
		{
			string tmp1;	
			tmp1 = r.dateModified();
			
			return tmp1;
		}

		/// <summary>
		/// A missing argument selects r.docMarker() and a string selects the one-argument overload;
		/// a null argument is neither Missing nor string, so it throws ArgumentException.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				string result = r.docMarker();
				return result;
			} else if (o1 is string) {
				string result = r.docMarker( (string) o1 );
				return result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Selection.docMarker");
			}
		}

		public string help([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				string result = r.help();
				return result;
			} else if (o1 is string) {
				string result = r.help( (string) o1 );
				return result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Selection.help");
			}
		}
		public string icon()
		{
			string tmp1;	
			tmp1 = r.icon();
			
			return tmp1;
		}
		public bool isActive()
		{
			bool tmp1;	
			tmp1 = r.isActive();
			
			return tmp1;
		}
		public string get_label()
		{
			string tmp1;	
			tmp1 = r.label();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity label(string label)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.label(label);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public string lastModifiedBy()
		{
			string tmp1;	
			tmp1 = r.lastModifiedBy();
			
			return tmp1;
		}
		public string get_model()
		{
			string tmp1;	
			tmp1 = r.model();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity model(string modelTag)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.model(modelTag);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public string get_name()
		{
			string tmp1;	
			tmp1 = r.name();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity name(string arg0)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.name(arg0);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.ModelEntity resetAuthor(string name)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.resetAuthor(name);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public string scope()
		{
			string tmp1;	
			tmp1 = r.scope();
			
			return tmp1;
		}
		public string get_tag()
		{
			string tmp1;	
			tmp1 = r.tag();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity tag(string tag)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.tag(tag);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
		public long timeCreated()
		{
			long tmp1;	
			tmp1 = r.timeCreated();
			
			return tmp1;
		}
		public long timeModified()
		{
			long tmp1;	
			tmp1 = r.timeModified();
			
			return tmp1;
		}
		public string get_version()
		{
			string tmp1;	
			tmp1 = r.version();
			
			return tmp1;
		}
		public global::FenteVo.ModelEntity version(string version)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.version(version);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
#pragma warning restore 1591
		/// <summary>
		/// Delegates to the wrapped object so that the text matches the inner selection.
		/// </summary>
		public override string ToString()
		{
			return ((Object)r).ToString();
		}

		/// <summary>
		/// Hashes the wrapped object, which keeps the hash consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return ((Object)r).GetHashCode();
		}

		/// <summary>
		/// Two wrappers are equal when their inner objects are equal; null or any object that is
		/// not a SelectionImpl, including a SelectionListImpl over the same inner object, gives
		/// false.
		/// </summary>
		public override bool Equals(Object obj)
		{
			SelectionImpl objImpl = obj as SelectionImpl;

			if (objImpl == null)
				return false;

			return ((Object)r).Equals(objImpl.r);
		}
		/// <summary>
		/// Casts r to VelteLix.PrimitiveModelEntity, which throws InvalidCastException if it does
		/// not implement that type, then wraps the container in a PrimitiveModelEntityImpl.
		/// </summary>
		public global::FenteVo.PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity tmp1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			global::FenteVo.PrimitiveModelEntity tmp2 = ((global::FenteVo.PrimitiveModelEntity)(new PrimitiveModelEntityImpl(tmp1)));
			
			return tmp2;
		}

		/// <summary>
		/// Uses the same PrimitiveModelEntity cast as getContainer.
		/// </summary>
		public string getDisplayString()
		{
			string tmp1;
			tmp1 = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();

			return tmp1;
		}
	}
}
