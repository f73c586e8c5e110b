/*
 * Declares the COM-visible contracts through which a client reaches a model's component-level
 * lists and the constraint and coordinate-system objects they hold. There is no behavior here,
 * only member shapes. Every interface is dual, so a client can bind early through the vtable or
 * late by name through IDispatch, and each carries a fixed Guid as its interface identity. The
 * list interfaces share one shape: a typed create, lookup and copying by tag, counting and
 * ordering, and then a common block of entity metadata members, which each interface repeats
 * because none of them derives from another. Constr and Coordsys reach their child features
 * through feature and get_feature, and read and write values keyed by a property name.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
	/// <summary>
	/// Because the interface is dual, the order of the members below fixes the vtable slots that
	/// early-bound clients call. Inserting, removing or reordering members breaks those clients
	/// even when every name stays the same, while late-bound callers resolve by name. The Guid is
	/// the identifier clients query for, so changing it hides the interface from them even if all
	/// members match.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("3f7d9c1c-1cee-4a1f-b6db-197ea9e396b3")]
	public interface ComponentFunctionFeatureList {
		/// <summary>
		/// Only create hands back the FunctionFeature type. get and the copy members are typed as
		/// PropFeature, so code that needs FunctionFeature members on an item it looked up by tag
		/// must cast the result.
		/// </summary>
		FunctionFeature create(string tag, string oper);
		void clear();
		/// <summary>
		/// COM interfaces cannot carry overloads, so the argument variants of copy are folded into
		/// one method with three object parameters marked Optional. A caller may omit trailing
		/// arguments, and each omitted one reaches the implementation as Type.Missing rather than
		/// null.
		/// </summary>
		PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
		PropFeature copyTo(string newTag, string tag, string insertAfter);
		PropFeature duplicate(string newTag, string tag);
		PropFeature duplicateTo(string newTag, string tag, string insertAfter);
		PropFeature get(string tag);
		/// <summary>
		/// index, size and tags expose the list order that move rearranges. The string array from
		/// tags crosses COM as a SAFEARRAY of strings, so an empty list yields an empty array and
		/// not a missing one only if the implementation returns it that way.
		/// </summary>
		int index(string tag);
		void remove(string tag);
		int size();

		string[] tags();

		string uniquetag(string tag);

		/// <summary>
		/// The setters in this block take the new value and return ModelEntity, so a caller can
		/// chain further calls on the result. Each has a matching reader that is a separate method,
		/// such as isActive for active, or get_author and get_label for author and label.
		/// </summary>
		ModelEntity active(bool flag);

		/// <summary>
		/// The get_ prefix keeps each reader's name apart from the one-argument setter that shares
		/// its base name. Overloads in a dual interface would receive decorated names under
		/// IDispatch, so one name per member keeps late-bound names predictable.
		/// </summary>
		string get_author();

		ModelEntity author(string name);

		string get_comments();

		ModelEntity comments(string comment);

		/// <summary>
		/// Creation and modification moments come in two forms: strings from dateCreated and
		/// dateModified, and longs from timeCreated and timeModified. The declarations fix only the
		/// types, not the string format or the unit of the long.
		/// </summary>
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

		/// <summary>
		/// ToString, GetHashCode and Equals are declared again here so they become interface
		/// members with their own slots. Members inherited from System.Object are otherwise not
		/// reachable through a COM interface.
		/// </summary>
		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		PrimitiveModelEntity getContainer();

		string getDisplayString();

		/// <summary>
		/// move reorders an item named by tag to a numeric position. The declarations do not say
		/// whether positions count from zero, so a caller should compare against what index reports
		/// for the same list.
		/// </summary>
		void move(string tag, int newPosition);
	}

	/// <summary>
	/// This is the same list shape again, for GeomSequence items, with link, load and run declared
	/// ahead of the shared members.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("95bd495d-d471-4302-b458-4c41e5f26479")]
	public interface ComponentGeomList {
		GeomSequence create([Optional] object o1, [Optional] object o2, [Optional] object o3);

		/// <summary>
		/// Both array parameters are passed by reference, so the implementation may replace either
		/// array, and the caller holds the replacement after the call returns.
		/// </summary>
		void link(ref string[] arg0, string arg1, ref string[] arg2);

		/// <summary>
		/// load has the same shape as link: the tags and partTagsInFile arrays travel by reference
		/// around a plain file-name string, so a caller must not assume either array is unchanged
		/// afterward.
		/// </summary>
		void load(ref string[] tags, string filename, ref string[] partTagsInFile);

		void run();

		void clear();

		GeomSequence copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		GeomSequence copyTo(string newTag, string tag, string insertAfter);

		GeomSequence duplicate(string newTag, string tag);

		GeomSequence duplicateTo(string newTag, string tag, string insertAfter);

		GeomSequence get(string tag);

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

		void move(string tag, int newPosition);
	}

	/// <summary>
	/// Listing the Guid before InterfaceType yields the same metadata as the reverse order, so the
	/// order of the attributes carries no meaning.
	/// </summary>
	[Guid("93db9e48-8912-4f63-9b2f-99d3070d9fea")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ComponentMaterialList {
		Material create([Optional] object o1, [Optional] object o2, [Optional] object o3);

		void clear();

		Material copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		Material copyTo(string newTag, string tag, string insertAfter);

		Material duplicate(string newTag, string tag);

		Material duplicateTo(string newTag, string tag, string insertAfter);

		Material get(string tag);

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

		void move(string tag, int newPosition);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("65de14c4-4fb2-409f-bdbb-2b6d77b61720")]
	public interface ComponentMeshList {
		/// <summary>
		/// Here create accepts at most two optional arguments, not three. An early-bound C# caller
		/// passing a third fails to compile.
		/// </summary>
		MeshSequence create([Optional] object o1, [Optional] object o2);

		void clearMeshes();

		void run();

		void clear();

		MeshSequence copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		MeshSequence copyTo(string newTag, string tag, string insertAfter);

		MeshSequence duplicate(string newTag, string tag);

		MeshSequence duplicateTo(string newTag, string tag, string insertAfter);

		MeshSequence get(string tag);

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

		void move(string tag, int newPosition);
	}

	[Guid("a54174f3-f896-41de-85a5-95dfe3b984ff")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ComponentMultiphysicsCouplingList {
		/// <summary>
		/// create here takes up to four optional arguments, as in the pair and physics lists. The
		/// declaration does not fix which combinations of supplied arguments the implementation
		/// accepts.
		/// </summary>
		MultiphysicsCoupling create([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

		void clear();

		MultiphysicsCoupling copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		MultiphysicsCoupling copyTo(string newTag, string tag, string insertAfter);

		MultiphysicsCoupling duplicate(string newTag, string tag);

		MultiphysicsCoupling duplicateTo(string newTag, string tag, string insertAfter);

		MultiphysicsCoupling get(string tag);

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

		void move(string tag, int newPosition);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("3a135bfb-9379-41c0-a40e-2fe2e25d54a5")]
	public interface ComponentPairList {
		/// <summary>
		/// The four optional object parameters carry no types, so the compiler accepts any values,
		/// and a wrong kind of argument can only surface when the call runs.
		/// </summary>
		Pair create([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

		void clear();

		Pair copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		Pair copyTo(string newTag, string tag, string insertAfter);

		Pair duplicate(string newTag, string tag);

		Pair duplicateTo(string newTag, string tag, string insertAfter);

		Pair get(string tag);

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

		void move(string tag, int newPosition);
	}

	[Guid("f232c9ea-2c1b-4269-8071-44df1b01b7d9")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ComponentPhysicsList {
		/// <summary>
		/// Physics items are created through four optional arguments, while the copy variants take
		/// three, matching the other lists.
		/// </summary>
		Physics create([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

		void clear();

		Physics copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		Physics copyTo(string newTag, string tag, string insertAfter);

		Physics duplicate(string newTag, string tag);

		Physics duplicateTo(string newTag, string tag, string insertAfter);

		Physics get(string tag);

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

		void move(string tag, int newPosition);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("1001f4b5-52b0-48db-a6e1-261188e7d355")]
	public interface ComponentProbeFeatureList {
		/// <summary>
		/// create returns ProbeFeature, while get, copy, copyTo, duplicate and duplicateTo are
		/// typed as PropFeature, so ProbeFeature members on a looked-up item need a cast.
		/// </summary>
		ProbeFeature create(string tag, string oper);

		void clear();

		PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		PropFeature copyTo(string newTag, string tag, string insertAfter);

		PropFeature duplicate(string newTag, string tag);

		PropFeature duplicateTo(string newTag, string tag, string insertAfter);

		PropFeature get(string tag);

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

		void move(string tag, int newPosition);
	}

	[Guid("01bbbd85-d0dd-4af0-904b-2717b454211b")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ComponentPropFeatureList {
		/// <summary>
		/// In this list create and get share the PropFeature type, so a created item and one
		/// fetched later by its tag are used through the same interface.
		/// </summary>
		PropFeature create(string tag, string oper);

		void clear();

		PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		PropFeature copyTo(string newTag, string tag, string insertAfter);

		PropFeature duplicate(string newTag, string tag);

		PropFeature duplicateTo(string newTag, string tag, string insertAfter);

		PropFeature get(string tag);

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

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("bd6fb1d8-0cee-46ba-b7dc-bc9e307e1092")]
	public interface ComponentSelectionList {
		/// <summary>
		/// Selection features are created through up to two optional arguments. The remaining
		/// members follow the common list shape.
		/// </summary>
		SelectionFeature create([Optional] object o1, [Optional] object o2);

		void clear();

		SelectionFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		SelectionFeature copyTo(string newTag, string tag, string insertAfter);

		SelectionFeature duplicate(string newTag, string tag);

		SelectionFeature duplicateTo(string newTag, string tag, string insertAfter);

		SelectionFeature get(string tag);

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

		void move(string tag, int newPosition);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("eb9a8a19-629b-414a-bfb8-76081a0b2622")]
	public interface ComponentViewList {
		/// <summary>
		/// Beyond the shared list members, a view can be copied with a geometry tag as its target.
		/// copyToWorkPlane also takes a work-plane tag, and both take newTag first, as copyTo does.
		/// </summary>
		View copyToGeometry(string newTag, string tag, string geom);

		View copyToWorkPlane(string newTag, string tag, string geom, string workPlane);

		View create([Optional] object o1, [Optional] object o2, [Optional] object o3);

		void clear();

		View copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		View copyTo(string newTag, string tag, string insertAfter);

		View duplicate(string newTag, string tag);

		View duplicateTo(string newTag, string tag, string insertAfter);

		View get(string tag);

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

		void move(string tag, int newPosition);
	}

	[Guid("d2b41985-ffab-49d7-a55c-015154fa197a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface Constr {
		/// <summary>
		/// create takes only a tag and returns a ConstrFeature, the same type that get_feature
		/// returns for a tag and that the ConstrFeatureList from feature holds.
		/// </summary>
		ConstrFeature create(string tag);

		ConstrFeatureList feature();

		ConstrFeature get_feature(string tag);

		int get_global();
		/// <summary>
		/// The @ prefix lets the contextual keyword global serve as a method name. In metadata the
		/// member is named global, which is the name late-bound callers use. It pairs with
		/// get_global, and both work in int.
		/// </summary>
		Constr @global(int nglobal);

		string[] get_shape();
		/// <summary>
		/// shape takes its tag array by reference, so the callee may replace the caller's array,
		/// while get_shape returns the current tags. The method returns Constr, so calls can be
		/// chained on the result.
		/// </summary>
		Constr shape(ref string[] shtags);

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

	/// <summary>
	/// Properties are read by name through typed getters, and the caller picks the getter that
	/// matches the stored value. getValueType returns a string for a named property, hasProperty
	/// tests whether a name exists, and properties lists the names.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("caff61ba-f3e3-4626-a265-4398a05f6d3a")]
	public interface ConstrFeature {
		XDLocalSelection selection();

		XDLocalSelection get_selection(string name);

		string[] getAllowedPropertyValues(string name);

		bool getBoolean(string name);

		/// <summary>
		/// The [,] results are rectangular two-dimensional arrays that cross COM as two-dimensional
		/// SAFEARRAYs. getDblStringArray returns string[,] despite its name, so callers index it
		/// with two subscripts.
		/// </summary>
		string[,] getDblStringArray(string name);

		double[] getDoubleArray(string name);

		double[,] getDoubleMatrix(string name);

		string getString(string name);

		string[] getStringArray(string name);

		string[,] getStringMatrix(string name);

		string getValueType(string name);

		bool hasProperty(string name);

		string[] properties();

		/// <summary>
		/// set folds every kind of value into up to four object parameters, so one member covers
		/// strings, numbers, arrays and matrices. The compiler accepts any value, so a mismatch
		/// shows up only when the call runs.
		/// </summary>
		void set([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

		/// <summary>
		/// setIndex returns ParameterEntity here, while Coordsys.setIndex returns PropFeature, so
		/// chained calls after it see different members on the two types.
		/// </summary>
		ParameterEntity setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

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
		/// hasParam and param query by name and list names the same way hasProperty and properties
		/// do, but they form a separate namespace reached through pname.
		/// </summary>
		bool hasParam(string pname);

		string[] param();
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("68662628-6cdc-4869-a7ca-4275d558273c")]
	public interface ConstrFeatureList {
		/// <summary>
		/// create on this list takes a single tag and no type argument, unlike the
		/// optional-argument creates of the component lists.
		/// </summary>
		ConstrFeature create(string tag);

		void clear();

		ConstrFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		ConstrFeature copyTo(string newTag, string tag, string insertAfter);

		ConstrFeature duplicate(string newTag, string tag);

		ConstrFeature duplicateTo(string newTag, string tag, string insertAfter);

		ConstrFeature get(string tag);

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

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("b682a898-64de-44de-8a2f-80760fd5a953")]
	public interface ConstrList {
		/// <summary>
		/// Constraint groups are created through up to two optional arguments. The returned Constr
		/// then owns its own ConstrFeatureList.
		/// </summary>
		Constr create([Optional] object o1, [Optional] object o2);

		void clear();

		Constr copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

		Constr copyTo(string newTag, string tag, string insertAfter);

		Constr duplicate(string newTag, string tag);

		Constr duplicateTo(string newTag, string tag, string insertAfter);

		Constr get(string tag);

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

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("fd9cfa44-6905-4608-b61f-1beaa9f561ae")]
	public interface Coordsys {
		string[] coord();

		/// <summary>
		/// Coordsys also acts as the factory for nested items: create takes a tag and a type string
		/// and returns another Coordsys, and feature returns the CoordsysList that get_feature
		/// reads by tag.
		/// </summary>
		Coordsys create(string tag, string type);

		CoordsysList feature();

		Coordsys get_feature(string tag);

		/// <summary>
		/// featureInfo returns the whole FeatureInfoList, and get_featureInfo picks one FeatureInfo
		/// by tag, in the same pairing used for feature and get_feature.
		/// </summary>
		FeatureInfoList featureInfo();

		FeatureInfo get_featureInfo(string tag);

		bool isLinear();

		bool isOrthonormal();

		string[] getAllowedPropertyValues(string name);

		bool getBoolean(string name);

		bool[] getBooleanArray(string name);

		/// <summary>
		/// Boolean, double and int values each come as a scalar, a one-dimensional array or a
		/// rectangular matrix, so a caller must choose among three getters per element type to
		/// match the stored shape.
		/// </summary>
		bool[,] getBooleanMatrix(string name);

		double getDouble(string name);

		double[] getDoubleArray(string name);

		double[,] getDoubleMatrix(string name);

		/// <summary>
		/// Entries are keyed values inside a named property. getEntryKeys lists the keys for a
		/// name, getEntryKeyIndex maps one key to an int position, and setEntry writes one through
		/// optional arguments.
		/// </summary>
		int getEntryKeyIndex(string name, string key);

		string[] getEntryKeys(string name);

		int getInt(string name);

		int[] getIntArray(string name);

		int[,] getIntMatrix(string name);

		/// <summary>
		/// Unlike the other getters, getString takes up to three optional arguments instead of a
		/// single name. This lets one COM member stand in for several overloads.
		/// </summary>
		string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

		string[] getStringArray(string name);

		string[,] getStringMatrix(string name);

		string getType();

		string getValueType(string name);

		bool hasProperty(string name);

		bool hasSelection();

		/// <summary>
		/// move and remove act on index positions within a named property and return PropFeature,
		/// so calls can be chained on the result. The declarations do not settle whether lastIndex
		/// is inclusive.
		/// </summary>
		PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

		string[] properties();

		PropFeature remove(string name, int index);

		/// <summary>
		/// The unnamed selection is typed LocalSelection, while a named one comes back as
		/// AbstractSelection, so a caller needing LocalSelection members from a named selection
		/// must cast.
		/// </summary>
		LocalSelection selection();

		AbstractSelection get_selection(string name);

		/// <summary>
		/// set here accepts at most two optional arguments, fewer than ConstrFeature.set allows, so
		/// a call that passes a third does not compile.
		/// </summary>
		void set([Optional] object o1, [Optional] object o2);

		PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);

		PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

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

		/// <summary>
		/// getContainer returns PrimitiveModelEntity rather than ModelEntity, so a caller walking
		/// up from a coordinate system sees only the members that type declares.
		/// </summary>
		PrimitiveModelEntity getContainer();

		string getDisplayString();
	}
}
