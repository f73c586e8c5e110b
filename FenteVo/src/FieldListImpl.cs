/*
 * Exposes a VelteLix field list to COM clients by forwarding each call to the wrapped list held in
 * r. Every call that returns a VelteLix object gets a fresh FenteVo wrapper around the result:
 * list operations return FieldImpl, shared entity setters return ModelEntityImpl, and getContainer
 * returns PrimitiveModelEntityImpl. Methods with optional object parameters pick an inner overload
 * from the runtime types of the arguments, and System.Reflection.Missing marks an omitted
 * argument. Property-style members come in pairs: a get_ method reads the value, and the
 * same-named method takes a new value and returns the entity so calls can be chained.
 */
using System;
using VelteLix;

namespace FenteVo
{
	#region Wrapper

	/// <summary>
	/// ClassInterfaceType.None makes COM see only the interfaces the class implements, here
	/// FieldList, rather than a generated class interface.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FieldListImpl : FieldList
	{
		/// <summary>
		/// Every method reads this wrapped list. The constructor sets it once and nothing replaces
		/// it, so a wrapper stays bound to one inner list.
		/// </summary>
		private VelteLix.FieldList r = null;

		/// <summary>
		/// Internal, so only code in this assembly can wrap a VelteLix list. A null argument is
		/// stored as is, and any later call then throws NullReferenceException.
		/// </summary>
		internal FieldListImpl(VelteLix.FieldList r)
		{
			this.r = r;
		}

		#region Methods

		public Field create(string tag, string fieldname)
		{
			VelteLix.Field modelEnt_0 = r.create(tag, fieldname);
			// A new wrapper is made on every call, so two calls for the same field return distinct
			// wrapper objects. Comparing them by reference does not tell whether they wrap the
			// same field.
			Field modelEnt = new FieldImpl(modelEnt_0);
			return modelEnt;
		}

		public void clear()
		{
			r.clear();
		}

		/// <summary>
		/// COM callers may pass two or three arguments, and omitted ones arrive as
		/// System.Reflection.Missing.
		/// </summary>
		public Field copy([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2, [System.Runtime.InteropServices.Optional]object o3)
		{
			// Two strings with the third omitted select the two-argument inner copy, and three
			// strings select the three-argument one.
			if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				VelteLix.Field modelEnt_0 = r.copy((string)o1, (string)o2);
				Field modelEnt = new FieldImpl(modelEnt_0);
				return modelEnt;
			}
			else if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.Field modelEnt_1 = r.copy((string)o1, (string)o2, (string)o3);
				Field modelEnt_2 = new FieldImpl(modelEnt_1);
				return modelEnt_2;
			}
			// Any other mix ends here, such as a null, a number or a missing first argument,
			// because null and Missing both fail the is string tests.
			throw new System.ArgumentException("Invalid argument type for function: FieldList.copy");
		}

		public Field copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.Field modelEnt_0 = r.copyTo(newTag, tag, insertAfter);
			Field modelEnt = new FieldImpl(modelEnt_0);
			return modelEnt;
		}

		public Field duplicate(string newTag, string tag)
		{
			VelteLix.Field modelEnt_0 = r.duplicate(newTag, tag);
			Field modelEnt = new FieldImpl(modelEnt_0);
			return modelEnt;
		}

		public Field duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.Field modelEnt_0 = r.duplicateTo(newTag, tag, insertAfter);
			Field modelEnt = new FieldImpl(modelEnt_0);
			return modelEnt;
		}

		public Field get(string tag)
		{
			VelteLix.Field modelEnt_0 = r.get(tag);
			Field modelEnt = new FieldImpl(modelEnt_0);
			return modelEnt;
		}

		public int index(string tag)
		{
			return r.index(tag);
		}

		public void remove(string tag)
		{
			r.remove(tag);
		}

		public int size()
		{
			return r.size();
		}

		public string[] tags()
		{
			return r.tags();
		}

		public string uniquetag(string tag)
		{
			return r.uniquetag(tag);
		}

		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity modelEnt_0 = r.active(flag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity modelEnt_0 = r.author(name);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity modelEnt_0 = r.comments(comment);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		/// <summary>
		/// An omitted argument reads the marker through the parameterless overload and a string
		/// goes to the one-argument overload. Anything else, null included, throws.
		/// </summary>
		public string docMarker([System.Runtime.InteropServices.Optional]object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}
			else if (o1 is string)
			{
				return r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: FieldList.docMarker");
		}

		public string help([System.Runtime.InteropServices.Optional]object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}
			else if (o1 is string)
			{
				return r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: FieldList.help");
		}

		public string icon()
		{
			return r.icon();
		}

		public bool isActive()
		{
			return r.isActive();
		}

		public string get_label()
		{
			return r.label();
		}

		/// <summary>
		/// The setter returns a ModelEntityImpl, not a FieldListImpl, so a chained call after it
		/// reaches only the shared entity members.
		/// </summary>
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity modelEnt_0 = r.label(label);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string lastModifiedBy()
		{
			return r.lastModifiedBy();
		}

		public string get_model()
		{
			return r.model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity modelEnt_0 = r.model(modelTag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity modelEnt_0 = r.name(arg0);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity modelEnt_0 = r.resetAuthor(name);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string scope()
		{
			return r.scope();
		}

		public string get_tag()
		{
			return r.tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity modelEnt_0 = r.tag(tag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public long timeCreated()
		{
			return r.timeCreated();
		}

		public long timeModified()
		{
			return r.timeModified();
		}

		public string get_version()
		{
			return r.version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity modelEnt_0 = r.version(version);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
		/// Two wrappers are equal when their inner lists are equal by r.Equals. Any other type, or
		/// null, fails the as cast and gives false. GetHashCode above also uses r, so equal
		/// wrappers get equal hash codes.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as FieldListImpl;

			if (other == null)
				return false;

			return r.Equals(other.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity primitiveModelEnt_0 = r.getContainer();
			PrimitiveModelEntity primitiveModelEnt = new PrimitiveModelEntityImpl(primitiveModelEnt_0);
			return primitiveModelEnt;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}
		#endregion
	}
	#endregion
}
