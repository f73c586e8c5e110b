/*
 * Exposes a list of saved-point views to COM clients by wrapping a VelteLix.SavePointViewList in r
 * and forwarding each call to it. Members cast r to the interface that declares the operation:
 * ViewList, ModelEntityList<View>, ModelEntity, PrimitiveModelEntity or IListMove. Items that come
 * back are wrapped as ViewImpl, not SavePointViewImpl, and entity setters return ModelEntityImpl,
 * each time as a new wrapper. Overloaded backend methods are merged into methods with [Optional]
 * object parameters and chosen by runtime argument type, with omitted arguments arriving as
 * Missing.
 */
namespace FenteVo
{
	using System;
	using System.Runtime.InteropServices;
	using System.Reflection;

	[ComVisible(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class SavePointViewListImpl : SavePointViewList
	{
		/// <summary>
		/// Set once by the internal constructor; every member, Equals and GetHashCode included,
		/// depends on it.
		/// </summary>
		private VelteLix.SavePointViewList r;

		internal SavePointViewListImpl(VelteLix.SavePointViewList r)
		{
			this.r = r;
		}

		public View copyToGeometry(string newTag, string tag, string geom)
		{
			return new ViewImpl(((VelteLix.ViewList)r).copyToGeometry(newTag, tag, geom));
		}

		public View copyToWorkPlane(string newTag, string tag, string geom, string workPlane)
		{
			return new ViewImpl(((VelteLix.ViewList)r).copyToWorkPlane(newTag, tag, geom, workPlane));
		}

		/// <summary>
		/// Accepts (string, string), (string, int or short) or (string, string, string), with the
		/// int test written inline rather than through a helper. Example: create("v1", (short)3)
		/// widens 3 with Convert.ToInt32 and calls list.create("v1", 3). A double second argument,
		/// a null, or two strings followed by a non-string third argument throw ArgumentException.
		/// </summary>
		public View create([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			VelteLix.ViewList list = (VelteLix.ViewList)r;
			if (o1 is string && o2 is string && o3 is Missing)
			{
				return new ViewImpl(list.create((string)o1, (string)o2));
			}
			if (o1 is string && (o2 is int || o2 is short) && o3 is Missing)
			{
				return new ViewImpl(list.create((string)o1, Convert.ToInt32(o2)));
			}
			if (o1 is string && o2 is string && o3 is string)
			{
				return new ViewImpl(list.create((string)o1, (string)o2, (string)o3));
			}
			throw new ArgumentException("Invalid argument type for function: SavePointViewList.create");
		}

		public void clear()
		{
			((VelteLix.ModelEntityList<VelteLix.View>)r).clear();
		}

		/// <summary>
		/// Takes two or three strings; the third must be either omitted or a string, otherwise
		/// ArgumentException is thrown.
		/// </summary>
		public View copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			VelteLix.ModelEntityList<VelteLix.View> list = (VelteLix.ModelEntityList<VelteLix.View>)r;
			if (o1 is string && o2 is string && o3 is Missing)
			{
				return new ViewImpl(list.copy((string)o1, (string)o2));
			}
			if (o1 is string && o2 is string && o3 is string)
			{
				return new ViewImpl(list.copy((string)o1, (string)o2, (string)o3));
			}
			throw new ArgumentException("Invalid argument type for function: SavePointViewList.copy");
		}

		public View copyTo(string newTag, string tag, string insertAfter)
		{
			return new ViewImpl(((VelteLix.ModelEntityList<VelteLix.View>)r).copyTo(newTag, tag, insertAfter));
		}

		public View duplicate(string newTag, string tag)
		{
			return new ViewImpl(((VelteLix.ModelEntityList<VelteLix.View>)r).duplicate(newTag, tag));
		}

		public View duplicateTo(string newTag, string tag, string insertAfter)
		{
			return new ViewImpl(((VelteLix.ModelEntityList<VelteLix.View>)r).duplicateTo(newTag, tag, insertAfter));
		}

		public View @get(string tag)
		{
			return new ViewImpl(((VelteLix.ModelEntityList<VelteLix.View>)r).@get(tag));
		}

		public int index(string tag)
		{
			return ((VelteLix.ModelEntityList<VelteLix.View>)r).index(tag);
		}

		public void @remove(string tag)
		{
			((VelteLix.ModelEntityList<VelteLix.View>)r).@remove(tag);
		}

		public int size()
		{
			return ((VelteLix.ModelEntityList<VelteLix.View>)r).size();
		}

		public string[] tags()
		{
			return ((VelteLix.ModelEntityList<VelteLix.View>)r).tags();
		}

		public string uniquetag(string tag)
		{
			return ((VelteLix.ModelEntityList<VelteLix.View>)r).uniquetag(tag);
		}

		/// <summary>
		/// ModelEntity members mirror those of SavePointViewImpl: reads that share a name with a
		/// setter use a get_ prefix, and setters return a new ModelEntityImpl rather than this list
		/// wrapper.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).active(flag));
		}

		public string get_author()
		{
			return ((VelteLix.ModelEntity)r).author();
		}

		public ModelEntity author(string name)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).author(name));
		}

		public string get_comments()
		{
			return ((VelteLix.ModelEntity)r).comments();
		}

		public ModelEntity comments(string comment)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).comments(comment));
		}

		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)r).dateCreated();
		}

		public string dateModified()
		{
			return ((VelteLix.ModelEntity)r).dateModified();
		}

		/// <summary>
		/// An omitted argument calls the parameterless backend form and a string calls the
		/// one-argument form; null or other types throw ArgumentException, and help below does the
		/// same.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return ((VelteLix.ModelEntity)r).docMarker();
			}
			if (o1 is string)
			{
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: SavePointViewList.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return ((VelteLix.ModelEntity)r).help();
			}
			if (o1 is string)
			{
				return ((VelteLix.ModelEntity)r).help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: SavePointViewList.help");
		}

		public string icon()
		{
			return ((VelteLix.ModelEntity)r).icon();
		}

		public bool isActive()
		{
			return ((VelteLix.ModelEntity)r).isActive();
		}

		public string get_label()
		{
			return ((VelteLix.ModelEntity)r).label();
		}

		public ModelEntity label(string label)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).label(label));
		}

		public string lastModifiedBy()
		{
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}

		public string get_model()
		{
			return ((VelteLix.ModelEntity)r).model();
		}

		public ModelEntity model(string modelTag)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).model(modelTag));
		}

		public string get_name()
		{
			return ((VelteLix.ModelEntity)r).name();
		}

		public ModelEntity name(string arg0)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).name(arg0));
		}

		public ModelEntity resetAuthor(string name)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).resetAuthor(name));
		}

		public string scope()
		{
			return ((VelteLix.ModelEntity)r).scope();
		}

		public string get_tag()
		{
			return ((VelteLix.ModelEntity)r).tag();
		}

		public ModelEntity tag(string tag)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).tag(tag));
		}

		public long timeCreated()
		{
			return ((VelteLix.ModelEntity)r).timeCreated();
		}

		public long timeModified()
		{
			return ((VelteLix.ModelEntity)r).timeModified();
		}

		public string get_version()
		{
			return ((VelteLix.ModelEntity)r).version();
		}

		public ModelEntity version(string version)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).version(version));
		}

		/// <summary>
		/// ToString, GetHashCode and Equals defer to the wrapped list, so two wrappers of one
		/// backend list are equal; Equals returns false for null and for any object that is not a
		/// SavePointViewListImpl.
		/// </summary>
		public override string ToString()
		{
			return ((object)r).ToString();
		}

		public override int GetHashCode()
		{
			return ((object)r).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			SavePointViewListImpl other = obj as SavePointViewListImpl;
			if (other == null)
			{
				return false;
			}
			return ((object)r).Equals((object)other.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			return new PrimitiveModelEntityImpl(((VelteLix.PrimitiveModelEntity)r).getContainer());
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}

		/// <summary>
		/// Reordering goes through IListMove, an interface separate from
		/// ModelEntityList&lt;View&gt;, and newPosition is passed on unchanged.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			((VelteLix.IListMove)r).move(tag, newPosition);
		}
	}
}
