/*
 * Represents a result feature that also serves as a view, and forwards every member to
 * APIEngine.RunMethod with an operation name and a flat list of code-value pairs. The rendering
 * queries take a render index, and most also take a group index. These indices pass through as
 * ints after code 5 with no range check here, so an out-of-range index is left for the engine to
 * handle. The view members at the end return hide lists, axis, camera and light objects in the
 * same tagless or tagged form.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class ResultFeatureImpl : ResultBaseFeatureImpl, ResultFeature, ResultBaseFeature, ViewBase, ViewFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        internal ResultFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public void run()
        {
            // Discards the reply; exceptions from RunMethod propagate unchanged.
            APIEngine.RunMethod(this, "run", new object[0]);
        }

        public ResultFeatureList feature()
        {
            return (ResultFeatureList) APIEngine.RunMethod(this, "feature", new object[0]);
        }

        public ResultFeature feature(string tag)
        {
            return (ResultFeature) APIEngine.RunMethod(this, "feature", new object[] { 0, tag });
        }

        public ResultFeature getPlotGroup()
        {
            return (ResultFeature) APIEngine.RunMethod(this, "getPlotGroup", new object[0]);
        }

        public bool isPlotGroup()
        {
            // Unboxing with (bool) throws NullReferenceException on a null reply and
            // InvalidCastException on any reply that is not a boxed bool.
            return (bool) APIEngine.RunMethod(this, "isPlotGroup", new object[0]);
        }

        public LocalSelection selection(string name)
        {
            return (LocalSelection) APIEngine.RunMethod(this, "selection", new object[] { 0, name });
        }

        public int[] getVertexElements(int renderIndex, int groupIndex)
        {
            // Both indices go in the order given, render first, each after code 5; the int[] cast
            // fails on any other array type.
            return (int[]) APIEngine.RunMethod(this, "getVertexElements", new object[] { 5, renderIndex, 5, groupIndex });
        }

        public float[][] getVertices(int renderIndex, int groupIndex)
        {
            return (float[][]) APIEngine.RunMethod(this, "getVertices", new object[] { 5, renderIndex, 5, groupIndex });
        }

        public int[][] getBoundaryElements(int renderIndex, int groupIndex)
        {
            return (int[][]) APIEngine.RunMethod(this, "getBoundaryElements", new object[] { 5, renderIndex, 5, groupIndex });
        }

        public int[][] getElements(int renderIndex, int groupIndex)
        {
            return (int[][]) APIEngine.RunMethod(this, "getElements", new object[] { 5, renderIndex, 5, groupIndex });
        }

        public float[] getData(int renderIndex, int groupIndex, string dataType)
        {
            // dataType goes after code 0 as the third pair; getDataMinMax below sends the same
            // three pairs under a different operation name.
            return (float[]) APIEngine.RunMethod(this, "getData", new object[] { 5, renderIndex, 5, groupIndex, 0, dataType });
        }

        public float[] getDataMinMax(int renderIndex, int groupIndex, string dataType)
        {
            return (float[]) APIEngine.RunMethod(this, "getDataMinMax", new object[] { 5, renderIndex, 5, groupIndex, 0, dataType });
        }

        public string[] getDataTypes(int renderIndex)
        {
            // Sends only the render index, with no group index.
            return (string[]) APIEngine.RunMethod(this, "getDataTypes", new object[] { 5, renderIndex });
        }

        public int getRenderGroups()
        {
            // The (int) unboxing needs a boxed int exactly, so a null or a boxed long reply would
            // throw.
            return (int) APIEngine.RunMethod(this, "getRenderGroups", new object[0]);
        }

        public int getGroups(int renderIndex)
        {
            return (int) APIEngine.RunMethod(this, "getGroups", new object[] { 5, renderIndex });
        }

        public int getSDim()
        {
            return (int) APIEngine.RunMethod(this, "getSDim", new object[0]);
        }

        public ResultFeature create(string tag, string type)
        {
            return (ResultFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, type });
        }

        public float[][] getNormals(int renderIndex, int groupIndex)
        {
            return (float[][]) APIEngine.RunMethod(this, "getNormals", new object[] { 5, renderIndex, 5, groupIndex });
        }

        public HideDrawList hideObjects()
        {
            // hideObjects, hideEntities and hideMesh each follow one pattern: no arguments returns
            // the list type, and a tag after code 0 returns a single entry cast to the item type.
            return (HideDrawList) APIEngine.RunMethod(this, "hideObjects", new object[0]);
        }

        public HideDraw hideObjects(string tag)
        {
            return (HideDraw) APIEngine.RunMethod(this, "hideObjects", new object[] { 0, tag });
        }

        public HideGeomList hideEntities()
        {
            return (HideGeomList) APIEngine.RunMethod(this, "hideEntities", new object[0]);
        }

        public HideGeom hideEntities(string tag)
        {
            return (HideGeom) APIEngine.RunMethod(this, "hideEntities", new object[] { 0, tag });
        }

        public HideMeshList hideMesh()
        {
            return (HideMeshList) APIEngine.RunMethod(this, "hideMesh", new object[0]);
        }

        public HideMesh hideMesh(string tag)
        {
            return (HideMesh) APIEngine.RunMethod(this, "hideMesh", new object[] { 0, tag });
        }

        public ViewFeature axis()
        {
            // axis and camera take no arguments and both return ViewFeature, so the type alone
            // does not tell their results apart.
            return (ViewFeature) APIEngine.RunMethod(this, "axis", new object[0]);
        }

        public ViewFeature camera()
        {
            return (ViewFeature) APIEngine.RunMethod(this, "camera", new object[0]);
        }

        public ViewFeatureList light()
        {
            return (ViewFeatureList) APIEngine.RunMethod(this, "light", new object[0]);
        }

        public ViewFeature light(string tag)
        {
            return (ViewFeature) APIEngine.RunMethod(this, "light", new object[] { 0, tag });
        }
		/// <summary>
		/// Calls RunMethod with no argument array at all, unlike the members above that pass new
		/// object[0].
		/// </summary>
		public string[] getAxisUnits() {
			return (string[]) APIEngine.RunMethod(this, "getAxisUnits");
    }
		/// <summary>
		/// Passes the bool as separate trailing arguments, code 3 and then the value, instead of
		/// inside an explicit array.
		/// </summary>
		public ViewFeature prepareView(bool create) {
			return (ViewFeature) APIEngine.RunMethod(this, "prepareView", 3, create);
    }
    }
}
