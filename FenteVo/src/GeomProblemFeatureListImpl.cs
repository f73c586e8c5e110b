/*
 * Exposes a VelteLix.GeomProblemFeatureList to COM by keeping it in the field r and forwarding
 * each call. Created features come back as GeomFeatureImpl, copies and lookups as PropFeatureImpl,
 * and entity edits as ModelEntityImpl, each a new wrapper per call. copy picks its overload from
 * the runtime types of its [Optional] object arguments, and docMarker and help do the same with
 * one argument; all three throw ArgumentException when nothing fits. Equality and hashing follow
 * the wrapped list.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around a VelteLix.GeomProblemFeatureList. Calls pass straight through,
	/// and API objects that come back are wrapped.
	/// </summary>
	[ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomProblemFeatureListImpl : GeomProblemFeatureList
	{
		/// <summary>
		/// The wrapped list, set by the constructor and the target of every forwarded call.
		/// </summary>
		private VelteLix.GeomProblemFeatureList r;

		internal GeomProblemFeatureListImpl(VelteLix.GeomProblemFeatureList r)
		{
			this.r = r;
		}

          public GeomFeature create( string featureTag,  string featureType)
		{
			VelteLix.GeomFeature o = r.create(featureTag, featureType);
			GeomFeature obj = new GeomFeatureImpl(o);
			return obj;
		}

          /// <summary>
          /// Forwards positionTag as the third argument of r.createAfter, whereas create above
          /// passes only the tag and the type.
          /// </summary>
          public GeomFeature createAfter( string featureTag,  string featureType,  string positionTag)
		{
			VelteLix.GeomFeature o = r.createAfter(featureTag, featureType, positionTag);
			GeomFeature obj = new GeomFeatureImpl(o);
			return obj;
		}

          public void clear()
		{
			r.clear();
		}

          /// <summary>
          /// Two strings with o3 Missing call the two-argument r.copy, and three strings call the
          /// three-argument overload. Any other mix throws ArgumentException. A null o3 counts as
          /// neither Missing nor a string, so it throws too.
          /// </summary>
          public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is string && o3 is Missing) {
				VelteLix.PropFeature o = r.copy((string) o1, (string) o2);
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is string && o3 is string) {
				VelteLix.PropFeature o = r.copy((string) o1, (string) o2, (string) o3);
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			}
			throw new ArgumentException("Invalid argument type for function: GeomProblemFeatureList.copy");
		}

          public PropFeature copyTo( string newTag,  string tag,  string insertAfter)
		{
			VelteLix.PropFeature o = r.copyTo(newTag, tag, insertAfter);
			PropFeature obj = new PropFeatureImpl(o);
			return obj;
		}

          public PropFeature duplicate( string newTag,  string tag)
		{
			VelteLix.PropFeature o = r.duplicate(newTag, tag);
			PropFeature obj = new PropFeatureImpl(o);
			return obj;
		}

          public PropFeature duplicateTo( string newTag,  string tag,  string insertAfter)
		{
			VelteLix.PropFeature o = r.duplicateTo(newTag, tag, insertAfter);
			PropFeature obj = new PropFeatureImpl(o);
			return obj;
		}

          /// <summary>
          /// Wraps the PropFeature that r returns for tag in a new PropFeatureImpl on each call.
          /// </summary>
          public PropFeature get( string tag)
		{
			VelteLix.PropFeature o = r.get(tag);
			PropFeature obj = new PropFeatureImpl(o);
			return obj;
		}

          public int index( string tag)
		{
			return r.index(tag);
		}

          public void remove( string tag)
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

          public string uniquetag( string tag)
		{
			return r.uniquetag(tag);
		}

          public ModelEntity active( bool flag)
		{
			VelteLix.ModelEntity o = r.active(flag);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string get_author()
		{
			return r.author();
		}

          public ModelEntity author( string name)
		{
			VelteLix.ModelEntity o = r.author(name);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string get_comments()
		{
			return r.comments();
		}

          public ModelEntity comments( string comment)
		{
			VelteLix.ModelEntity o = r.comments(comment);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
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
          /// Missing selects the no-argument overload and a string selects the one-argument
          /// overload. Anything else throws. help below follows the same rules.
          /// </summary>
          public string docMarker([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.docMarker();
			} else if (o1 is string) {
				return r.docMarker((string) o1);
			}
			throw new ArgumentException("Invalid argument type for function: GeomProblemFeatureList.docMarker");
		}

          public string help([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.help();
			} else if (o1 is string) {
				return r.help((string) o1);
			}
			throw new ArgumentException("Invalid argument type for function: GeomProblemFeatureList.help");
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

          public ModelEntity label( string label)
		{
			VelteLix.ModelEntity o = r.label(label);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string lastModifiedBy()
		{
			return r.lastModifiedBy();
		}

          public string get_model()
		{
			return r.model();
		}

          public ModelEntity model( string modelTag)
		{
			VelteLix.ModelEntity o = r.model(modelTag);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string get_name()
		{
			return r.name();
		}

          public ModelEntity name( string arg0)
		{
			// get_name reads the name through r.name(), while this overload passes arg0 on and
			// wraps the ModelEntity that comes back.
			VelteLix.ModelEntity o = r.name(arg0);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public ModelEntity resetAuthor( string name)
		{
			VelteLix.ModelEntity o = r.resetAuthor(name);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string scope()
		{
			return r.scope();
		}

          public string get_tag()
		{
			return r.tag();
		}

          public ModelEntity tag( string tag)
		{
			VelteLix.ModelEntity o = r.tag(tag);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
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

          public ModelEntity version( string version)
		{
			VelteLix.ModelEntity o = r.version(version);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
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
		/// Equal only when obj is also a GeomProblemFeatureListImpl and the two wrapped lists
		/// satisfy r.Equals. GetHashCode above also delegates to r, which keeps the pair
		/// consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			GeomProblemFeatureListImpl other = obj as GeomProblemFeatureListImpl;
			if (other == null) {
				return false;
			}
			return r.Equals(other.r);
		}

          public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity o = r.getContainer();
			PrimitiveModelEntity obj = new PrimitiveModelEntityImpl(o);
			return obj;
		}

          public string getDisplayString()
		{
			return r.getDisplayString();
		}

          /// <summary>
          /// Passes tag and newPosition straight to r.move and returns nothing, like clear and
          /// remove.
          /// </summary>
          public void move( string tag,  int newPosition)
		{
			r.move(tag, newPosition);
		}

         	}
}
