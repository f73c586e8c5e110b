/*
 * Declares a COM-exposed dual interface for a frame feature. Its get_ members take no argument and
 * return coordinate, reference-frame, order and type values. Their same-named counterparts take
 * arguments and return FrameFeature, so settings can be chained in one expression. The shared
 * entity metadata members return ModelEntity.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// The GUID fixes this interface's COM identity. Adding, removing or reordering members while
	/// keeping it changes the vtable layout that early-bound clients compiled against it rely on.
	/// </summary>
	[Guid("e41a4eb4-73ca-4d68-b9a2-c4222edf93f1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface FrameFeature
	{
		string[] get_coorddof();
		/// <summary>
		/// The two [Optional] object parameters can be omitted by late-bound COM callers, and their
		/// types are only resolved when the call is made.
		/// </summary>
		FrameFeature coorddof([Optional] object o1, [Optional] object o2);
		string[] get_coordexpr();
		FrameFeature coordexpr([Optional] object o1, [Optional] object o2);
		string get_refframe();
		FrameFeature refframe(string frameTag);
		int get_sorder();
		FrameFeature sorder(int order);
		string get_type();
		FrameFeature type(string type);
		LocalSelection selection();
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
