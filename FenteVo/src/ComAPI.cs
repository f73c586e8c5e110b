/*
 * Thirteen COM-visible dual interfaces are declared here, with no implementation behind them. Each
 * has a fixed Guid, so a client can bind through the vtable or by name through IDispatch. The
 * order in which members are declared fixes their vtable slots and, with no DispId attributes,
 * their dispatch IDs as well. The interfaces connect only through return types: list interfaces
 * return single items by tag, items return lists and sub-features, and setter-shaped methods
 * return an entity that a caller can keep calling on. Every interface repeats a common block of
 * metadata and identity members, because .NET interface inheritance is not carried into a COM
 * vtable.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// The Guid is the identity a COM client asks for. Changing it, or inserting, removing or
    /// reordering the members below, breaks any client built against the current layout, because
    /// slot positions come from declaration order.
    /// </summary>
    [Guid("4bb4ec65-52dd-4837-8e03-359ba1e6d200"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SavePointSelection
    {
        /// <summary>
        /// get_model takes no argument and returns a string, while model takes a string and returns
        /// an entity. Here that entity is SelectionFeature rather than the ModelEntity used in the
        /// shared block, so a call made on the result still sees the selection members.
        /// </summary>
        string get_model();
        SelectionFeature model(string modelTag);
        /// <summary>
        /// A ref int[] crosses COM as a SAFEARRAY passed by reference. The callee may replace the
        /// array the caller handed in, so a caller should read the variable again after the call
        /// instead of trusting its old contents.
        /// </summary>
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        /// <summary>
        /// COM does not allow one name to carry overloads, so optional object parameters let a
        /// single slot accept several argument shapes. An omitted argument reaches the
        /// implementation as Type.Missing rather than null, and any test for "not given" has to
        /// check for that value.
        /// </summary>
        int[] entities([Optional] object o1, [Optional] object o2);
        string get_geom();
        /// <summary>
        /// Four untyped optional parameters give this method several call forms. The implementation
        /// has to tell them apart by how many arguments are present and by their runtime types.
        /// </summary>
        Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        int[] inputEntities();
        int[] interiorEntities([Optional] object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        /// <summary>
        /// This set takes two untyped optional arguments, unlike the ref int[] form on Selection.
        /// It can therefore carry values of any type, and the implementation has to inspect what
        /// actually arrived.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        int[] dimension();
        string[] objects();
        /// <summary>
        /// The shared block starts here and runs through getDisplayString. Its setter-shaped
        /// members return ModelEntity, so a call made on their result can reach only ModelEntity
        /// members unless the caller casts.
        /// </summary>
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        /// <summary>
        /// The dates come back as strings, while timeCreated and timeModified further down return
        /// 64-bit longs. A caller comparing creation or modification order can use the long forms
        /// without parsing a string.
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
        /// Declaring ToString, GetHashCode and Equals here places them in the COM vtable so that
        /// COM clients can call them. A .NET implementing class satisfies them with the members it
        /// inherits from object unless it overrides them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        /// <summary>
        /// getContainer returns PrimitiveModelEntity, which is neither this interface nor
        /// ModelEntity. A caller walking upward from this object gets a differently typed handle.
        /// </summary>
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        /// <summary>
        /// The property-access family looks values up by string name. Each scalar type has a
        /// single-value getter, a one-dimensional array getter and a two-dimensional matrix getter;
        /// getString alone takes optional arguments instead of a name.
        /// </summary>
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        /// <summary>
        /// Matrices are declared as rectangular [,] arrays, which cross COM as two-dimensional
        /// SAFEARRAYs. A jagged array would not keep that shape, so changing the declared type
        /// would change what COM clients receive.
        /// </summary>
        bool[,] getBooleanMatrix(string name);
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        int getEntryKeyIndex(string name, string key);
        string[] getEntryKeys(string name);
        int getInt(string name);
        int[] getIntArray(string name);
        int[,] getIntMatrix(string name);
        /// <summary>
        /// Unlike its siblings, which each take one name, getString takes three untyped optional
        /// arguments. It therefore covers more than one call form in a single slot.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        /// <summary>
        /// The argument-free selection returns LocalSelection, while get_selection with a name
        /// returns AbstractSelection. The two handles are typed differently even though their names
        /// match.
        /// </summary>
        LocalSelection selection();
        AbstractSelection get_selection(string name);
        /// <summary>
        /// setEntry and setIndex take three and four untyped optional arguments. Which combinations
        /// they accept is decided entirely by the implementation.
        /// </summary>
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
    }

    /// <summary>
    /// SavePointSelectionList declares the same members in the same order as SelectionList further
    /// down, so only the Guid differs. Its item methods return SelectionFeature, not
    /// SavePointSelection.
    /// </summary>
    [Guid("63c4d473-c77d-41b5-89a8-4fae5f329c50"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SavePointSelectionList
    {
        SelectionFeature create([Optional] object o1, [Optional] object o2);
        void clear();
        SelectionFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// copyTo and duplicateTo take an extra insertAfter tag alongside the new and source tags.
        /// copy and duplicate omit it.
        /// </summary>
        SelectionFeature copyTo(string newTag, string tag, string insertAfter);
        SelectionFeature duplicate(string newTag, string tag);
        SelectionFeature duplicateTo(string newTag, string tag, string insertAfter);
        SelectionFeature get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// uniquetag takes a tag and returns a string. A caller can use the result as the newTag
        /// argument of create, copy or duplicate.
        /// </summary>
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
        /// <summary>
        /// Here get_model and model sit inside the shared block. In SavePointSelection and
        /// SelectionFeature they come first, so members with the same signature occupy different
        /// slot numbers in different interfaces, and a client cannot reuse one interface's offsets
        /// for another.
        /// </summary>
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
        /// move takes a tag and a numeric position. index(tag), declared above, returns a value of
        /// the same int type.
        /// </summary>
        void move(string tag, int newPosition);
    }

    /// <summary>
    /// SavePointView combines the property-access family, the shared block and view accessors at
    /// the end. Unlike SavePointSelection, it also declares remove(name, index).
    /// </summary>
    [Guid("31f5ea4e-759c-4565-b753-53c79e635e5e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SavePointView
    {
        /// <summary>
        /// geom returns a GeomSequence, and getSDim and isCurrent return plain values. These three
        /// calls are the view's only way to reach the geometry and its state.
        /// </summary>
        GeomSequence geom();
        int getSDim();
        bool isCurrent();
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        bool[,] getBooleanMatrix(string name);
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        int getEntryKeyIndex(string name, string key);
        string[] getEntryKeys(string name);
        int getInt(string name);
        int[] getIntArray(string name);
        int[,] getIntMatrix(string name);
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        /// <summary>
        /// remove(string name, int index) is declared here and on ShapeFeature but not on
        /// SavePointSelection or SelectionFeature. Code that removes property entries works only
        /// through interfaces that declare it.
        /// </summary>
        PropFeature remove(string name, int index);
        LocalSelection selection();
        AbstractSelection get_selection(string name);
        /// <summary>
        /// This set takes two untyped optional arguments, just as on SelectionFeature and
        /// ShapeFeature.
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
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        /// <summary>
        /// axis and camera take no argument and each return a single ViewFeature, unlike the
        /// list-and-item pairs that follow.
        /// </summary>
        ViewFeature axis();
        ViewFeature camera();
        /// <summary>
        /// Each hide accessor comes in a pair: the argument-free form returns a list, and the get_
        /// form takes a tag and returns one item. The pairs always return a list type and its
        /// matching item type.
        /// </summary>
        HideGeomList hideEntities();
        HideGeom get_hideEntities(string tag);
        HideMeshList hideMesh();
        HideMesh get_hideMesh(string tag);
        HideDrawList hideObjects();
        HideDraw get_hideObjects(string tag);
        /// <summary>
        /// light returns a ViewFeatureList, while get_light returns a ViewFeature by tag. The list
        /// and item types here are shared view types rather than dedicated ones.
        /// </summary>
        ViewFeatureList light();
        ViewFeature get_light(string tag);
    }

    /// <summary>
    /// SavePointViewList returns View from its item methods, not SavePointView. A caller holding an
    /// item reaches the view-list members only through View's own declaration.
    /// </summary>
    [Guid("67c07ccd-fbe0-4369-a2e1-4dd5d7221e65"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SavePointViewList
    {
        /// <summary>
        /// copyToGeometry and copyToWorkPlane extend the usual copy signature with a geom argument
        /// and, for the work-plane form, a workPlane argument. Only this list declares them.
        /// </summary>
        View copyToGeometry(string newTag, string tag, string geom);
        View copyToWorkPlane(string newTag, string tag, string geom, string workPlane);
        /// <summary>
        /// create takes three untyped optional arguments, while the shape lists use fixed string
        /// parameters. The accepted forms are decided by the implementation.
        /// </summary>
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

    /// <summary>
    /// Selection declares no property-access members. Its contents are handled entirely as int
    /// arrays through add, remove, set and entities.
    /// </summary>
    [Guid("16458b56-00c6-4f08-93e5-73c62161b31d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Selection
    {
        /// <summary>
        /// add and remove both pass the array by reference and return Selection. Because the
        /// returned handle has the same interface, a caller can make further selection calls on it.
        /// </summary>
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        /// <summary>
        /// entities has two untyped optional parameters, so one slot serves several query forms. An
        /// omitted argument arrives as Type.Missing.
        /// </summary>
        int[] entities([Optional] object o1, [Optional] object o2);
        string get_geom();
        Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        Selection global();
        Selection inherit(bool flag);
        /// <summary>
        /// inputDimension returns a single int, while dimension further down returns an int[]. A
        /// caller must not treat the two as interchangeable.
        /// </summary>
        int inputDimension();
        int[] inputEntities();
        int[] interiorEntities([Optional] object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        /// <summary>
        /// Among the selection interfaces, remove(ref int[]) is declared only on Selection.
        /// </summary>
        Selection remove(ref int[] entities);
        /// <summary>
        /// set here takes a ref int[] and returns void, unlike add and remove. A caller cannot
        /// chain after it and should read the array again afterwards, since it is passed by
        /// reference.
        /// </summary>
        void set(ref int[] entities);
        int[] dimension();
        string[] objects();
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
        /// <summary>
        /// Here model returns ModelEntity from within the shared block. On SelectionFeature it
        /// returns SelectionFeature.
        /// </summary>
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
    /// SelectionEntity adds only an argument-free selection accessor to the shared block. It has no
    /// property-access or entity-array members.
    /// </summary>
    [Guid("2ee5cbb2-c3a8-40e5-b3a1-15f94de4bee9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SelectionEntity
    {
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

    /// <summary>
    /// SelectionFeature declares the same members in the same order as SavePointSelection, so the
    /// two differ only by Guid. It combines the entity-array members of a selection with the
    /// property-access family.
    /// </summary>
    [Guid("cfc5d427-7a99-481b-b019-59d385619941"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SelectionFeature
    {
        string get_model();
        /// <summary>
        /// Because model returns SelectionFeature, a caller keeps the full feature surface after
        /// setting the model tag.
        /// </summary>
        SelectionFeature model(string modelTag);
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        int[] entities([Optional] object o1, [Optional] object o2);
        string get_geom();
        Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        int[] inputEntities();
        int[] interiorEntities([Optional] object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        /// <summary>
        /// Unlike Selection.set, this set takes untyped optional arguments. SelectionFeature also
        /// declares no remove for entity arrays.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        int[] dimension();
        string[] objects();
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
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        bool[,] getBooleanMatrix(string name);
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        int getEntryKeyIndex(string name, string key);
        string[] getEntryKeys(string name);
        int getInt(string name);
        int[] getIntArray(string name);
        int[,] getIntMatrix(string name);
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        /// <summary>
        /// Both selection accessors are present here as well: the argument-free one returns
        /// LocalSelection, the named one AbstractSelection.
        /// </summary>
        LocalSelection selection();
        AbstractSelection get_selection(string name);
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
    }

    /// <summary>
    /// SelectionList is a tag-keyed collection of SelectionFeature items, with create, copy,
    /// duplicate, lookup by tag, index, remove, size, tags, uniquetag and move.
    /// </summary>
    [Guid("b8ff3760-2f12-4764-a812-4a77c356038a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SelectionList
    {
        SelectionFeature create([Optional] object o1, [Optional] object o2);
        void clear();
        SelectionFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        SelectionFeature copyTo(string newTag, string tag, string insertAfter);
        SelectionFeature duplicate(string newTag, string tag);
        SelectionFeature duplicateTo(string newTag, string tag, string insertAfter);
        /// <summary>
        /// get returns an item by tag. index returns its numeric position, and tags lists every
        /// key.
        /// </summary>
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
        /// <summary>
        /// move(tag, newPosition) appears on the selection and view lists. ShapeFeatureList and
        /// ShapeList do not declare it.
        /// </summary>
        void move(string tag, int newPosition);
    }

    /// <summary>
    /// Shape holds name-paired get_ and setter members that return Shape itself, together with a
    /// feature list and two selection accessors.
    /// </summary>
    [Guid("6330516f-02c4-4f2c-a1f2-f50b8ffd7b32"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Shape
    {
        /// <summary>
        /// Shape.create has the same signature and return type as ShapeFeatureList.create.
        /// </summary>
        ShapeFeature create(string tag, string sfname);
        /// <summary>
        /// domainFlux takes a two-dimensional string array by reference plus a frame tag. The array
        /// crosses COM as a two-dimensional SAFEARRAY and may be replaced by the callee.
        /// </summary>
        Shape domainFlux(ref string[,] domFlux, string frameTag);
        /// <summary>
        /// The get_/setter pairs here return Shape rather than ModelEntity, so a caller can set
        /// several values in sequence on the same interface without casting.
        /// </summary>
        string get_downFlux();
        Shape downFlux(string fluxName);
        string get_elementSet();
        Shape elementSet(string expr);
        /// <summary>
        /// feature returns the whole ShapeFeatureList, and get_feature returns one ShapeFeature by
        /// tag.
        /// </summary>
        ShapeFeatureList feature();
        ShapeFeature get_feature(string tag);
        string[] fieldVariable();
        string get_frame();
        Shape frame(string frameTag);
        /// <summary>
        /// selection returns XDLocalSelection, while slits returns LocalSelection. The two
        /// accessors hand back different types.
        /// </summary>
        XDLocalSelection selection();
        LocalSelection slits();
        /// <summary>
        /// get_smoothBoundaryFlux and smoothBoundaryFlux form a bool pair. It is the only
        /// non-string pair on Shape.
        /// </summary>
        bool get_smoothBoundaryFlux();
        Shape smoothBoundaryFlux(bool smooth);
        string get_upFlux();
        Shape upFlux(string fluxName);
        string get_valuetype();
        Shape valuetype(string type);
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
    /// ShapeFeature pairs the property-access family with set, shape, remove and the shared block.
    /// shape returns a string, not a Shape handle.
    /// </summary>
    [Guid("1e0c4cf9-fd10-48c7-9087-d6f515caff37"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ShapeFeature
    {
        void set([Optional] object o1, [Optional] object o2);
        string shape();
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        bool[,] getBooleanMatrix(string name);
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        int getEntryKeyIndex(string name, string key);
        string[] getEntryKeys(string name);
        int getInt(string name);
        int[] getIntArray(string name);
        int[,] getIntMatrix(string name);
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        /// <summary>
        /// remove(name, index) returns PropFeature, just as setEntry, setIndex and move do in this
        /// family.
        /// </summary>
        PropFeature remove(string name, int index);
        LocalSelection selection();
        AbstractSelection get_selection(string name);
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
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }

    /// <summary>
    /// ShapeFeatureList is a tag-keyed collection of ShapeFeature items. Unlike the selection and
    /// view lists, it declares no move.
    /// </summary>
    [Guid("f24e3def-50f1-40d8-8f7b-6060af7816f7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ShapeFeatureList
    {
        /// <summary>
        /// create takes two fixed strings, a tag and a second name, rather than optional objects.
        /// </summary>
        ShapeFeature create(string tag, string sfname);
        void clear();
        ShapeFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        ShapeFeature copyTo(string newTag, string tag, string insertAfter);
        ShapeFeature duplicate(string newTag, string tag);
        ShapeFeature duplicateTo(string newTag, string tag, string insertAfter);
        ShapeFeature get(string tag);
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

    /// <summary>
    /// ShapeList is a tag-keyed collection of Shape items and, like ShapeFeatureList, has no move
    /// member.
    /// </summary>
    [Guid("8813201f-c271-4e7f-9966-aaea435940ee"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ShapeList
    {
        /// <summary>
        /// Here the second create argument is a frame tag. The matching Shape.frame and get_frame
        /// read or replace the frame afterwards.
        /// </summary>
        Shape create(string tag, string frameTag);
        void clear();
        Shape copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        Shape copyTo(string newTag, string tag, string insertAfter);
        Shape duplicate(string newTag, string tag);
        Shape duplicateTo(string newTag, string tag, string insertAfter);
        Shape get(string tag);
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

    /// <summary>
    /// SolutionInfo declares queries that take a level number and a levels array and return
    /// indices, descriptions, numbers or value matrices. A map in each direction converts between
    /// level settings and solution numbers.
    /// </summary>
    [Guid("c38e6848-b448-45e1-aa8c-7c759978a788"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolutionInfo
    {
        /// <summary>
        /// levels is passed by reference, so the callee may replace the caller's array. A caller
        /// reusing it for the next query should read it again after this call.
        /// </summary>
        int[] getIndices(int level, ref int[] levels);
        /// <summary>
        /// getIndicies has the same parameter and return types as getIndices but its own name and
        /// slot. Removing either one shifts every later slot.
        /// </summary>
        int[] getIndicies(int arg0, ref int[] arg1);
        string getLevelDescription(int level);
        string[] getLevelNames();
        int getLevels();
        /// <summary>
        /// getMaxInner takes its int array by reference and returns a single int.
        /// </summary>
        int getMaxInner(ref int[] outersolnum);
        int getMaxLevels();
        string getName(int level);
        int[] getOuterSolnum();
        string[] getPNamesOuter();
        string[] getPUnitsOuter();
        string getSol(int outersolnum);
        /// <summary>
        /// getSolDescriptions adds two bool flags, paramInclusion and indexInclusion, to the level
        /// and levels arguments.
        /// </summary>
        string[] getSolDescriptions(int level, ref int[] levels, bool paramInclusion, bool indexInclusion);
        /// <summary>
        /// getSolnum returns an int array for one outer number, and the strict flag is passed
        /// straight through to the implementation.
        /// </summary>
        int[] getSolnum(int outersolnum, bool strict);
        /// <summary>
        /// The split getters return string arrays, either for all levels or for one level, as
        /// getSplitName and getSplitUnit do.
        /// </summary>
        string[] getSplitLevelDescriptions();
        string[] getSplitLevelNames();
        string[] getSplitLevelUnits();
        string[] getSplitName(int level);
        string[] getSplitUnit(int level);
        string getUnit(string name);
        /// <summary>
        /// getVals and getValsImag take the same level and levels arguments and both return
        /// double[,]. A caller needing both matrices makes two calls with identical arguments.
        /// </summary>
        double[,] getVals(int level, ref int[] levels);
        double[,] getValsImag(int level, ref int[] levels);
        bool isStructured();
        /// <summary>
        /// isValid has one optional untyped argument, so it can be called with nothing or with a
        /// value.
        /// </summary>
        bool isValid([Optional] object o1);
        /// <summary>
        /// mapToLevel takes up to four untyped optional arguments and returns a rectangular int
        /// matrix.
        /// </summary>
        int[,] mapToLevel([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        /// <summary>
        /// mapToSolnum takes its level matrix by reference as a two-dimensional SAFEARRAY. The
        /// expandInput flag goes to the implementation.
        /// </summary>
        int[,] mapToSolnum(ref int[,] levelSetting, bool expandInput);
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
        /// <summary>
        /// As in every interface here, timeCreated and timeModified return longs, while dateCreated
        /// and dateModified return strings.
        /// </summary>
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
