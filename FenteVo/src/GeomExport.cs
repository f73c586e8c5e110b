/*
 * Declares a COM dual interface for geometry export settings. It pairs get and set string members
 * for AcisVersion, Compat, LengthUnit and STLFormat, and adds a selection() accessor returning
 * GeomObjectSelection alongside the shared entity metadata members.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("e999b541-1989-445e-807e-b24b467c40a2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GeomExport
	{
		string getAcisVersion();
		string getCompat();
		string getLengthUnit();
		string getSTLFormat();
		GeomObjectSelection selection();
		/// <summary>
		/// Unlike the chaining setters in the other interfaces, these setters return void, so each
		/// setting is applied in its own statement.
		/// </summary>
		void setAcisVersion(string version);
		void setCompat(string value);
		void setLengthUnit(string value);
		void setSTLFormat(string value);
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
