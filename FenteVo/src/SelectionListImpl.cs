/*
 * Exposes a VelteLix selection list to COM clients as a FenteVo.SelectionList by forwarding each
 * call to the wrapped list held in r. Feature-producing calls such as create, copy, duplicate and
 * get wrap the returned VelteLix feature in a new SelectionFeatureImpl, and entity-setting calls
 * wrap results in ModelEntityImpl. create, copy, docMarker and help take [Optional] object
 * arguments and dispatch on their runtime types, treating System.Reflection.Missing as omitted;
 * any other combination throws ArgumentException. Equality and hashing come from the inner list,
 * and move reaches the inner list through a separate interface cast.
 */
using System;
using VelteLix;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class SelectionListImpl : SelectionList
	{
		/// <summary>
		/// The wrapped list; assigned once by the constructor and read by every member.
		/// </summary>
		private global::VelteLix.SelectionList r;

		/// <summary>
		/// Stores r without a null check, so a null would fail with a NullReferenceException at the
		/// first forwarded call.
		/// </summary>
		internal SelectionListImpl(global::VelteLix.SelectionList r)
		{
			this.r = r;
		}

#pragma warning disable 1591
		/// <summary>
		/// create("sel1") has o2 as Missing and takes the one-argument overload, while two strings
		/// take the two-argument one. create(null) matches neither branch because null is not a
		/// string, so it throws ArgumentException.
		/// </summary>
		public global::FenteVo.SelectionFeature create([Optional] object o1, [Optional] object o2) {
			if (o1 is string && o2 is System.Reflection.Missing) {
				global::VelteLix.SelectionFeature tmp1;	
				tmp1 = r.create( (string) o1 );
				global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
				
				return tmp2;
			} else if (o1 is string && o2 is string) {
				global::VelteLix.SelectionFeature tmp1;	
				tmp1 = r.create( (string) o1, (string) o2 );
				global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
				
				return tmp2;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: SelectionList.create");
			}
		}
		/// <summary>
		/// Forwards to the inner list; no wrapper state needs resetting because only r is held.
		/// </summary>
		public void clear()
		{
			r.clear();
			
		}

		/// <summary>
		/// Requires two or three strings; a single string, or a non-string in any used position,
		/// throws ArgumentException.
		/// </summary>
		public global::FenteVo.SelectionFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
				global::VelteLix.SelectionFeature tmp1;	
				tmp1 = r.copy( (string) o1, (string) o2 );
				global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
				
				return tmp2;
			} else if (o1 is string && o2 is string && o3 is string) {
				global::VelteLix.SelectionFeature tmp1;	
				tmp1 = r.copy( (string) o1, (string) o2, (string) o3 );
				global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
				
				return tmp2;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: SelectionList.copy");
			}
		}

		/// <summary>
		/// Has a fixed three-string signature, so there is no runtime dispatch; the returned
		/// feature is wrapped like the results of copy.
		/// </summary>
		public global::FenteVo.SelectionFeature copyTo(string newTag, string tag, string insertAfter)
		{
			global::VelteLix.SelectionFeature tmp1;	
			tmp1 = r.copyTo(newTag, tag, insertAfter);
			global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.SelectionFeature duplicate(string newTag, string tag)
		{
			global::VelteLix.SelectionFeature tmp1;	
			tmp1 = r.duplicate(newTag, tag);
			global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
			
			return tmp2;
		}
		public global::FenteVo.SelectionFeature duplicateTo(string newTag, string tag, string insertAfter)
		{
			global::VelteLix.SelectionFeature tmp1;	
			tmp1 = r.duplicateTo(newTag, tag, insertAfter);
			global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
			
			return tmp2;
		}
		/// <summary>
		/// Each call wraps the found feature in a new SelectionFeatureImpl, so two get calls with
		/// the same tag give distinct wrappers that compare through that type's own Equals.
		/// </summary>
		public global::FenteVo.SelectionFeature get(string tag)
		{
			global::VelteLix.SelectionFeature tmp1;	
			tmp1 = r.get(tag);
			global::FenteVo.SelectionFeature tmp2 = ((global::FenteVo.SelectionFeature)(new SelectionFeatureImpl(tmp1)));
			
			return tmp2;
		}
		/// <summary>
		/// Returns whatever position r reports for the tag, with no conversion.
		/// </summary>
		public int index(string tag)
		{
			int tmp1;	
			tmp1 = r.index(tag);
			
			return tmp1;
		}
		public void remove(string tag)
		{
			r.remove(tag);
			
		}
		public int size()
		{
			int tmp1;	
			tmp1 = r.size();
			
			return tmp1;
		}
		public string[] tags()
		{
			string[] tmp1;	
			tmp1 = r.tags();
			
			return tmp1;
		}
		/// <summary>
		/// Passes the tag through and returns r's result unchanged.
		/// </summary>
		public string uniquetag(string tag)
		{
			string tmp1;	
			tmp1 = r.uniquetag(tag);
			
			return tmp1;
		}
		/// <summary>
		/// Setter-style members such as this one, author and label return the inner list's
		/// ModelEntity result wrapped in a ModelEntityImpl.
		/// </summary>
		public global::FenteVo.ModelEntity active(bool flag)
		{
			global::VelteLix.ModelEntity tmp1;	
			tmp1 = r.active(flag);
			global::FenteVo.ModelEntity tmp2 = ((global::FenteVo.ModelEntity)(new ModelEntityImpl(tmp1)));
			
			return tmp2;
		}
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
		/// A missing argument selects r.docMarker() and a string selects the one-argument form; a
		/// null or non-string argument throws ArgumentException.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				string result = r.docMarker();
				return result;
			} else if (o1 is string) {
				string result = r.docMarker( (string) o1 );
				return result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: SelectionList.docMarker");
			}
		}

		/// <summary>
		/// Dispatches like docMarker: Missing calls r.help(), a string calls r.help(string), and
		/// anything else throws.
		/// </summary>
		public string help([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				string result = r.help();
				return result;
			} else if (o1 is string) {
				string result = r.help( (string) o1 );
				return result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: SelectionList.help");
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
		public override string ToString()
		{
			return ((Object)r).ToString();
		}

		public override int GetHashCode()
		{
			return ((Object)r).GetHashCode();
		}

		/// <summary>
		/// Equal only to another SelectionListImpl whose inner list equals r; null and other
		/// wrapper types give false.
		/// </summary>
		public override bool Equals(Object obj)
		{
			SelectionListImpl objImpl = obj as SelectionListImpl;

			if (objImpl == null)
				return false;

			return ((Object)r).Equals(objImpl.r);
		}
		/// <summary>
		/// Casts r to VelteLix.PrimitiveModelEntity, which throws InvalidCastException if r does
		/// not implement it, and wraps the container.
		/// </summary>
		public global::FenteVo.PrimitiveModelEntity getContainer()
		{
			global::VelteLix.PrimitiveModelEntity tmp1 = ((global::VelteLix.PrimitiveModelEntity)r).getContainer();
			global::FenteVo.PrimitiveModelEntity tmp2 = ((global::FenteVo.PrimitiveModelEntity)(new PrimitiveModelEntityImpl(tmp1)));
			
			return tmp2;
		}

		public string getDisplayString()
		{
			string tmp1;	
			tmp1 = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
			
			return tmp1;
		}
		/// <summary>
		/// Reaches move through a cast to VelteLix.IListMove, which throws InvalidCastException if
		/// the inner list does not implement it; newPosition is passed through unchecked.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			((VelteLix.IListMove)r).move(tag, newPosition);
			
		}
	}
}
