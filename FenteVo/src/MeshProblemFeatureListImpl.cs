using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// The list of mesh problem features.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class MeshProblemFeatureListImpl : MeshProblemFeatureList
	{
		/// <summary>
		/// The wrapped list. Every member casts it to the API type that declares the member being
		/// called.
		/// </summary>
		private VelteLix.MeshProblemFeatureList r;
		/// <summary>
		/// Internal, so lists reach COM clients only as the return value of members such as
		/// problem().
		/// </summary>
		internal MeshProblemFeatureListImpl(VelteLix.MeshProblemFeatureList r)
		{
			this.r = r;
		}
		/// <summary>
		/// Adds the type defined by the tag to the sequence.
		/// </summary>
		public MeshFeature create(string tag, string oper)
		{
			// This goes to MeshFeatureList.create, and the result is wrapped as MeshFeatureImpl
			// rather than as a mesh problem feature wrapper.
			VelteLix.MeshFeature a1 = ((VelteLix.MeshFeatureList)this.r).create(tag, oper);
			MeshFeature a2 = new MeshFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Removes all the objects in the list.
		/// </summary>
		public void clear()
		{
			((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).clear();
		}
		/// <summary>
		/// If two arguments are given, newTag and tag (which exists in the list),
		/// the list inserts the object tag as newTag at the position immediately
		/// following the object defined by the tag tag. If three arguments are
		/// given, newTag, tag, and insertAfter, the object newTag is created as a
		/// copy of tag, and inserted into the list after the object insertAfter.
		/// </summary>
		public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// Two strings with the third argument omitted select the two-tag copy. Three strings
			// select the form that also takes a position after which to insert.
			if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).copy((string)o1, (string)o2);
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.PropFeature a1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).copy((string)o1, (string)o2, (string)o3);
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			// This is thrown for a non-string or null argument, or when only one argument is
			// given.
			throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeatureList.copy");
		}
		/// <summary>
		/// Inserts a copy of the object tag into the position just after
		/// insertAfter. The new object has the name newTag.
		/// </summary>
		public PropFeature copyTo(string newTag, string tag, string insertAfter)
		{
			// The arguments go through in the order newTag, tag, insertAfter, and a name mix-up
			// here is not detected locally.
			VelteLix.PropFeature a1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).copyTo(newTag, tag, insertAfter);
			PropFeature a2 = new PropFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Inserts a copy of the object named tag directly after the object with the
		/// tag tag. The inserted object is automatically tagged newTag.
		/// </summary>
		public PropFeature duplicate(string newTag, string tag)
		{
			VelteLix.PropFeature a1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).duplicate(newTag, tag);
			PropFeature a2 = new PropFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Inserts a copy of the object named tag at the end of the list, appends it
		/// with the name newTag, and then moves the object to the position
		/// immediately following the object with the tag insertAfter (if the
		/// insertion point is at the end of the list—the insertAfter tag is the last
		/// tag in the list—then returns the new object).
		/// </summary>
		public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature a1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).duplicateTo(newTag, tag, insertAfter);
			PropFeature a2 = new PropFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the object named tag in the list.
		/// </summary>
		public PropFeature get(string tag)
		{
			// A lookup by tag is wrapped without checking for a null result. Any failure for an
			// unknown tag comes from the model API.
			VelteLix.PropFeature a1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).get(tag);
			PropFeature a2 = new PropFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the index (position) of the object with the tag tag in the list.
		/// </summary>
		public int index(string tag)
		{
			// The position is returned exactly as the model API reports it, including any value it
			// uses for a tag that is absent.
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).index(tag);
		}
		/// <summary>
		/// Removes the object named tag from the list.
		/// </summary>
		public void remove(string tag)
		{
			((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).remove(tag);
		}
		/// <summary>
		/// Returns the size (number of objects in the list).
		/// </summary>
		public int size()
		{
			// This count covers the same items that tags() lists, since both query the same
			// wrapped list.
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).size();
		}
		/// <summary>
		/// Returns the tags of the objects in the list.
		/// </summary>
		public string[] tags()
		{
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).tags();
		}
		/// <summary>
		/// Returns a new unique tag for an object based on the tag string.
		/// </summary>
		public string uniquetag(string tag)
		{
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).uniquetag(tag);
		}
		/// <summary>
		/// Sets the active property of the object.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			// The list itself is a ModelEntity, so these members act on the list node and not on
			// the features it holds.
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).active(flag);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Author name.
		/// </summary>
		public string get_author()
		{
			return ((VelteLix.ModelEntity)this.r).author();
		}
		/// <summary>
		/// Resets the author property and writes the name to the author node of the
		/// model history.
		/// </summary>
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).author(name);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the comments for the entity represented by this object.
		/// </summary>
		public string get_comments()
		{
			return ((VelteLix.ModelEntity)this.r).comments();
		}
		/// <summary>
		/// Sets the comments for the entity represented by this object.
		/// </summary>
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).comments(comment);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns a date string with the date when the node was created.
		/// </summary>
		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)this.r).dateCreated();
		}
		/// <summary>
		/// Returns a date string with the date when the node was last modified.
		/// </summary>
		public string dateModified()
		{
			return ((VelteLix.ModelEntity)this.r).dateModified();
		}
		/// <summary>
		/// Documentation ID for documentation window.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return ((VelteLix.ModelEntity)this.r).docMarker();
			}
			else if (o1 is string)
			{
				return ((VelteLix.ModelEntity)this.r).docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeatureList.docMarker");
		}
		/// <summary>
		/// Gives determines context-sensitive help information for an object.: If
		/// called with no arguments it will display help that is relevant to the
		/// context it is used in.: If called with a tag, it will display help for
		/// the corresponding object.
		/// </summary>
		public string help([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return ((VelteLix.ModelEntity)this.r).help();
			}
			else if (o1 is string)
			{
				return ((VelteLix.ModelEntity)this.r).help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeatureList.help");
		}
		/// <summary>
		/// Returns the icon for this object.
		/// </summary>
		public string icon()
		{
			return ((VelteLix.ModelEntity)this.r).icon();
		}
		/// <summary>
		/// Returns true if this object is active.
		/// </summary>
		public bool isActive()
		{
			return ((VelteLix.ModelEntity)this.r).isActive();
		}
		/// <summary>
		/// Label.
		/// </summary>
		public string get_label()
		{
			return ((VelteLix.ModelEntity)this.r).label();
		}
		/// <summary>
		/// Sets the label property and also writes to the history.
		/// </summary>
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).label(label);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the user name of the last user that has modified the entity.
		/// </summary>
		public string lastModifiedBy()
		{
			return ((VelteLix.ModelEntity)this.r).lastModifiedBy();
		}
		/// <summary>
		/// Tag of the model the entity belongs to.
		/// </summary>
		public string get_model()
		{
			return ((VelteLix.ModelEntity)this.r).model();
		}
		/// <summary>
		/// Moves the entity from one model to another.
		/// </summary>
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).model(modelTag);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Unique name within container.
		/// </summary>
		public string get_name()
		{
			return ((VelteLix.ModelEntity)this.r).name();
		}
		/// <summary>
		/// Sets a name.
		/// </summary>
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).name(arg0);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Resets the author property and writes the name to the author node of the
		/// model history.
		/// </summary>
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).resetAuthor(name);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the scope of this object. The scope is generally the node on
		/// which this object has influence. This object is then safe to delete.
		/// </summary>
		public string scope()
		{
			return ((VelteLix.ModelEntity)this.r).scope();
		}
		/// <summary>
		/// The object tag.
		/// </summary>
		public string get_tag()
		{
			return ((VelteLix.ModelEntity)this.r).tag();
		}
		/// <summary>
		/// Sets the object's tag.
		/// </summary>
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).tag(tag);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the time of creation.
		/// </summary>
		public long timeCreated()
		{
			return ((VelteLix.ModelEntity)this.r).timeCreated();
		}
		/// <summary>
		/// Returns the time the last modification was stored.
		/// </summary>
		public long timeModified()
		{
			return ((VelteLix.ModelEntity)this.r).timeModified();
		}
		/// <summary>
		/// Version.
		/// </summary>
		public string get_version()
		{
			return ((VelteLix.ModelEntity)this.r).version();
		}
		/// <summary>
		/// Sets the Version by adding the version string.
		/// </summary>
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).version(version);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// As in the feature wrapper, identity, hashing and text all come from the wrapped list.
		/// </summary>
		public override string ToString()
		{
			return r.ToString();
		}
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// Only another MeshProblemFeatureListImpl can be equal, even when a different wrapper
			// class holds the same list.
			MeshProblemFeatureListImpl other = obj as MeshProblemFeatureListImpl;
			if (other == null)
				return false;
			return r.Equals(other.r);
		}
		/// <summary>
		/// Returns the primitive model entity that contains this model entity. For
		/// example, a mesh problem feature has a mesh as container.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			// The list's container is wrapped generically, like the feature's container.
			VelteLix.PrimitiveModelEntity a1 = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
			PrimitiveModelEntity a2 = new PrimitiveModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns a string representing the tag with the scope appended in square
		/// brackets. For example, area1[geomOne].
		/// </summary>
		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
		}
		/// <summary>
		/// Moves the object tag directly above the position (index) newPosition in
		/// the list (if newPosition is smaller than tag's position), or directly
		/// below the position newPosition + 1 in the list (if newPosition is larger
		/// than tag's position). If newPosition equals the tag's position, any call
		/// to this method has no effect.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			((VelteLix.IListMove)this.r).move(tag, newPosition);
		}
	}
}
