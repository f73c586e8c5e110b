/*
 * Declares a COM dual interface for a collection of FrameFeature objects addressed by string tag.
 * It covers creating, copying, duplicating, looking up, removing and counting entries, plus the
 * entity metadata members shared with FrameFeature.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("7e99c349-842f-4f86-b5a0-bfba9c4874d6")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface FrameFeatureList
	{
		/// <summary>
		/// Every member that picks an existing element takes its string tag. Position and count
		/// come back as int from index and size, and tags() returns the current tags as a string
		/// array.
		/// </summary>
		FrameFeature create(string tag, string type);
		void clear();
		/// <summary>
		/// copy takes up to three optional object arguments whose meaning is decided at call time.
		/// copyTo, duplicate and duplicateTo take their tags as explicit strings and return
		/// FrameFeature.
		/// </summary>
		FrameFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
		FrameFeature copyTo(string newTag, string tag, string insertAfter);
		FrameFeature duplicate(string newTag, string tag);
		FrameFeature duplicateTo(string newTag, string tag, string insertAfter);
		FrameFeature get(string tag);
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
