/*
 * Wraps a VelteLix.MultigridLevelList held in the field r so COM callers can use it. Every member
 * forwards to r. When r hands back a VelteLix entity, the member wraps it in the matching FenteVo
 * Impl class before returning it; strings, numbers and string arrays pass through as r returns
 * them. Members with [Optional] object parameters pick a VelteLix overload by the runtime types of
 * their arguments. They read System.Reflection.Missing as an omitted argument and throw
 * ArgumentException for any other combination. Overloaded getter/setter pairs on r are split: the
 * get_ members read, and the setters return the wrapped ModelEntity that r gives back.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
	/// <summary>
	/// ClassInterfaceType.None means COM sees this class only through the interfaces it implements,
	/// here MultigridLevelList, and gets no generated class interface.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class MultigridLevelListImpl : MultigridLevelList
	{
		/// <summary>
		/// The wrapped list that every member below delegates to. Only the constructor assigns it,
		/// so Equals and GetHashCode always act on the same object the other members use.
		/// </summary>
		VelteLix.MultigridLevelList r;

		/// <summary>
		/// r is stored without a null check. A null r only shows up as a NullReferenceException
		/// when a member is first called.
		/// </summary>
		internal MultigridLevelListImpl(VelteLix.MultigridLevelList r)
		{
			this.r = r;
		}

		public MultigridLevel create(string tag)
		{
			// Each call builds a new MultigridLevelImpl around whatever r.create returns, so two
			// calls never share a wrapper object.
			VelteLix.MultigridLevel apiEntity = r.create(tag);
			MultigridLevel comEntity = new MultigridLevelImpl(apiEntity);

			return comEntity;
		}

		public void clear()
		{
			r.clear();
		}

		/// <summary>
		/// When a COM caller omits a trailing argument, it arrives as System.Reflection.Missing.
		/// That is how the two-argument form is told apart from the three-argument form.
		/// </summary>
		public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// Two strings with o3 omitted map to r.copy(string, string). A null or non-string
			// argument matches neither branch and falls through to the ArgumentException below.
			if(o1 is System.String && o2 is System.String && o3 is System.Reflection.Missing)
			{
				VelteLix.PropFeature apiEntity = r.copy((string) o1, (string) o2);
				PropFeature comEntity = new PropFeatureImpl(apiEntity);

				return comEntity;
			}
			else if(o1 is System.String && o2 is System.String && o3 is System.String)
			{
				// Three strings map to the three-string overload. If o3 is a number, neither
				// branch matches.
				VelteLix.PropFeature apiEntity = r.copy((string) o1, (string) o2, (string) o3);
				PropFeature comEntity = new PropFeatureImpl(apiEntity);

				return comEntity;
			}
		
			throw new System.ArgumentException("Invalid argument type for function: MultigridLevelList.copy");
		}

		public PropFeature copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature apiEntity = r.copyTo(newTag, tag, insertAfter);
			PropFeature comEntity = new PropFeatureImpl(apiEntity);

			return comEntity;
		}

		public PropFeature duplicate(string newTag, string tag)
		{
			VelteLix.PropFeature apiEntity = r.duplicate(newTag, tag);
			PropFeature comEntity = new PropFeatureImpl(apiEntity);

			return comEntity;
		}

		public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature apiEntity = r.duplicateTo(newTag, tag, insertAfter);
			PropFeature comEntity = new PropFeatureImpl(apiEntity);

			return comEntity;
		}

		/// <summary>
		/// Returns the looked-up entry as a PropFeature wrapper, built new on each call;
		/// comparisons between results should use Equals rather than reference identity.
		/// </summary>
		public PropFeature get(string tag)
		{
			VelteLix.PropFeature apiEntity = r.get(tag);
			PropFeature comEntity = new PropFeatureImpl(apiEntity);

			return comEntity;
		}

		public int index(string tag)
		{
			int result = r.index(tag);

			return result;
		}

		public void remove(string tag)
		{
			r.remove(tag);
		}

		public int size()
		{
			int result = r.size();

			return result;
		}

		public string[] tags()
		{
			string[] result = r.tags();

			return result;
		}

		public string uniquetag(string tag)
		{
			string result = r.uniquetag(tag);

			return result;
		}

		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity apiEntity = r.active(flag);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		/// <summary>
		/// Read half of r's author overloads. author(string) below is the write half and returns
		/// r's ModelEntity result wrapped.
		/// </summary>
		public string get_author()
		{
			string result = r.author();

			return result;
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity apiEntity = r.author(name);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string get_comments()
		{
			string result = r.comments();

			return result;
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity apiEntity = r.comments(comment);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string dateCreated()
		{
			string result = r.dateCreated();

			return result;
		}

		public string dateModified()
		{
			string result = r.dateModified();

			return result;
		}

		public string docMarker([Optional] object o1)
		{
			// With no argument, r.docMarker() is called; with a string, the one-string overload is
			// called. A null argument is neither Missing nor String, so it throws.
			if(o1 is System.Reflection.Missing)
			{
				string result = r.docMarker();

				return result;
			}
			else if(o1 is System.String)
			{
				string result = r.docMarker((string) o1);

				return result;
			}
		
			throw new System.ArgumentException("Invalid argument type for function: MultigridLevelList.docMarker");
		}

		public string help([Optional] object o1)
		{
			// Same dispatch as docMarker: omitted uses the no-argument overload, a string uses the
			// one-string overload, and anything else throws.
			if(o1 is System.Reflection.Missing)
			{
				string result = r.help();

				return result;
			}
			else if(o1 is System.String)
			{
				string result = r.help((string) o1);

				return result;
			}
		
			throw new System.ArgumentException("Invalid argument type for function: MultigridLevelList.help");
		}

		public string icon()
		{
			string result = r.icon();

			return result;
		}

		public bool isActive()
		{
			bool result = r.isActive();

			return result;
		}

		public string get_label()
		{
			string result = r.label();

			return result;
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity apiEntity = r.label(label);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string lastModifiedBy()
		{
			string result = r.lastModifiedBy();

			return result;
		}

		public string get_model()
		{
			string result = r.model();

			return result;
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity apiEntity = r.model(modelTag);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string get_name()
		{
			string result = r.name();

			return result;
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity apiEntity = r.name(arg0);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity apiEntity = r.resetAuthor(name);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string scope()
		{
			string result = r.scope();

			return result;
		}

		public string get_tag()
		{
			string result = r.tag();

			return result;
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity apiEntity = r.tag(tag);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public long timeCreated()
		{
			long result = r.timeCreated();

			return result;
		}

		public long timeModified()
		{
			long result = r.timeModified();

			return result;
		}

		public string get_version()
		{
			string result = r.version();

			return result;
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity apiEntity = r.version(version);
			ModelEntity comEntity = new ModelEntityImpl(apiEntity);

			return comEntity;
		}

		public override string ToString()
		{
			string result = r.ToString();

			return result;
		}

		/// <summary>
		/// Hash and equality both come from r. Two wrappers around equal VelteLix objects therefore
		/// hash alike and compare equal, even though each create or get call makes a fresh wrapper.
		/// </summary>
		public override int GetHashCode()
		{
			int result = r.GetHashCode();

			return result;
		}

		public override bool Equals(object obj)
		{
			// A null obj, or one of any other type, returns false here before the cast, so the
			// cast below cannot fail.
			if(!(obj is MultigridLevelListImpl))
			{
				return false;
			}
			MultigridLevelListImpl other = (MultigridLevelListImpl) obj;
			bool equal = r.Equals(other.r);

			return equal;
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity apiEntity = r.getContainer();
			PrimitiveModelEntity comEntity = new PrimitiveModelEntityImpl(apiEntity);

			return comEntity;
		}

		public string getDisplayString()
		{
			string result = r.getDisplayString();

			return result;
		}

		/// <summary>
		/// Tag and position go to r.move unchanged. This wrapper does no range or existence check
		/// of its own.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			r.move(tag, newPosition);
		}
	}
}
