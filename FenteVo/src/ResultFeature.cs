/*
 * Declares a dual COM interface for a result feature that nests further features. It exposes
 * render data addressed by a renderIndex and groupIndex pair, the typed property accessors, the
 * shared entity block, and view-related members at the end. Render data comes back as float and
 * int arrays, some two-dimensional, which are marshalled as SAFEARRAYs.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Interface identity for COM clients. The member order below is the vtable layout.
    /// </summary>
    [Guid("666dc4ef-a616-425b-9e59-d8ee9a76cfbe")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ResultFeature {
            ResultFeature create(string tag, string type);
            ResultFeatureList feature();
            ResultFeature get_feature(string tag);
            string[] getAxisUnits();
            /// <summary>
            /// This renderIndex and groupIndex pair addresses data in every geometry getter that
            /// follows. getRenderGroups returns an int with no argument, and getGroups returns an
            /// int for one renderIndex.
            /// </summary>
            int[,] getBoundaryElements(int renderIndex, int groupIndex);
            /// <summary>
            /// dataType is a string. getDataTypes returns the strings available for a given
            /// renderIndex.
            /// </summary>
            float[] getData(int renderIndex, int groupIndex, string dataType);
            /// <summary>
            /// Takes the same three arguments as getData and returns a float array.
            /// </summary>
            float[] getDataMinMax(int renderIndex, int groupIndex, string dataType);
            string[] getDataTypes(int renderIndex);
            int[,] getElements(int renderIndex, int groupIndex);
            int getGroups(int renderIndex);
            float[,] getNormals(int renderIndex, int groupIndex);
            /// <summary>
            /// Returns a ResultFeature. isPlotGroup below reports a bool for this feature itself.
            /// </summary>
            ResultFeature getPlotGroup();
            int getRenderGroups();
            int getSDim();
            int[] getVertexElements(int renderIndex, int groupIndex);
            /// <summary>
            /// Vertices come back as a two-dimensional float array, and vertex elements as a
            /// one-dimensional int array.
            /// </summary>
            float[,] getVertices(int renderIndex, int groupIndex);
            bool isPlotGroup();
            /// <summary>
            /// prepareView takes a bool named create and returns a ViewFeature.
            /// </summary>
            ViewFeature prepareView(bool create);
            void run();
            LocalSelection selection();
            /// <summary>
            /// Here get_selection returns LocalSelection, whereas ResultBaseFeature returns
            /// AbstractSelection for the same member name.
            /// </summary>
            LocalSelection get_selection(string name);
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
            string getString([Optional]object o1, [Optional]object o2, [Optional]object o3);
            string[] getStringArray(string name);
            string[,] getStringMatrix(string name);
            string getType();
            string getValueType(string name);
            bool hasProperty(string name);
            bool hasSelection();
            PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
            string[] properties();
            PropFeature remove(string name, int index);
            void set([Optional]object o1, [Optional]object o2);
            PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3);
            PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
            ModelEntity active(bool flag);
            string get_author();
            ModelEntity author(string name);
            string get_comments();
            ModelEntity comments(string comment);
            string dateCreated();
            string dateModified();
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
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
            /// The view-related members sit after the shared block. hideEntities, hideMesh,
            /// hideObjects and light each pair with a get_ form that takes a tag and returns one
            /// item.
            /// </summary>
            ViewFeature axis();
            ViewFeature camera();
            HideGeomList hideEntities();
            HideGeom get_hideEntities(string tag);
            HideMeshList hideMesh();
            HideMesh get_hideMesh(string tag);
            HideDrawList hideObjects();
            HideDraw get_hideObjects(string tag);
            ViewFeatureList light();
            ViewFeature get_light(string tag);
    }
}
