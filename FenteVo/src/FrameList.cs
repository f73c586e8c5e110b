/*
 * Declares a COM dual interface for a tag-keyed collection of Frame objects with the same create,
 * copy, duplicate, get, index, remove, size and tags shape as FrameFeatureList.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// The GUID keeps this a separate COM interface from FrameFeatureList even though the member
	/// shapes nearly match. An object supports this one only if it implements it.
	/// </summary>
	[Guid("ac67908f-ea43-401d-95e2-775260c60f39")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface FrameList
	{
		/// <summary>
		/// The element type here is Frame, and create's second string argument is named geom rather
		/// than type.
		/// </summary>
		Frame create(string tag, string geom);
		void clear();
		/// <summary>
		/// As in the other lists, copy's three [Optional] object parameters may be left out by
		/// late-bound callers.
		/// </summary>
		Frame copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
		Frame copyTo(string newTag, string tag, string insertAfter);
		Frame duplicate(string newTag, string tag);
		Frame duplicateTo(string newTag, string tag, string insertAfter);
		Frame get(string tag);
		int index(string tag);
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
	}
}
