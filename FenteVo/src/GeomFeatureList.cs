/*
 * Declares a COM dual interface for a tag-keyed list of geometry features. create and createAfter
 * return GeomFeature, while copy, duplicate and get are typed as PropFeature. Like
 * FunctionFeatureList, it ends with a move member.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("05816ba4-242c-406d-bd9d-b2f3798d801d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GeomFeatureList
	{
		GeomFeature create(string featureTag, string featureType);
		/// <summary>
		/// createAfter adds a positionTag string to create's arguments; both return GeomFeature.
		/// </summary>
		GeomFeature createAfter(string featureTag, string featureType, string positionTag);
		void clear();
		/// <summary>
		/// These members return PropFeature rather than GeomFeature, so using GeomFeature members
		/// on the result needs a cast. On a COM object that cast succeeds only if the object also
		/// implements GeomFeature.
		/// </summary>
		PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
		PropFeature copyTo(string newTag, string tag, string insertAfter);
		PropFeature duplicate(string newTag, string tag);
		PropFeature duplicateTo(string newTag, string tag, string insertAfter);
		PropFeature get(string tag);
		int index(string tag);
		/// <summary>
		/// remove and clear return void, so the list's new contents have to be read back through
		/// tags() or size().
		/// </summary>
		void remove(string tag);
		int size();
		string[] tags();
		string uniquetag(string tag);
		ModelEntity active(bool flag);
		string get_author();
		ModelEntity author(string name);
		string get_comments();
		ModelEntity comments(string comment);
		string dateCreated();
		string dateModified();
		string docMarker([Optional] object o1);
		string help([Optional] object o1);
		string icon();
		bool isActive();
		string get_label();
		ModelEntity label(string label);
		string lastModifiedBy();
		string get_model();
		ModelEntity model(string modelTag);
		string get_name();
		ModelEntity name(string arg0);
		ModelEntity resetAuthor(string name);
		string scope();
		string get_tag();
		ModelEntity tag(string tag);
		long timeCreated();
		long timeModified();
		string get_version();
		ModelEntity version(string version);
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
		PrimitiveModelEntity getContainer();
		string getDisplayString();
		/// <summary>
		/// move is the last declared member and so occupies the final vtable slot. Adding members
		/// above it moves that slot for early-bound callers.
		/// </summary>
		void move(string tag, int newPosition);
	}
}
