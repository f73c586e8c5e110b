namespace mgdeventapi
{
    /// <summary>MgdEventGeomOverlayPhysicsLines: This event can be used to modify the behavior of the physics lines overlay.</summary>
    public class MgdEventGeomOverlayPhysicsLines : MgdRendererEvent
    {
        // Properties

        /// <summary>Indicates the path to the icon to show when dragging.</summary>
        public string IconFilePath { get { return _propIconFilePath; } }

        /// <summary>Indicates the dimensions of the geoms that are shown. Possible values: kEdgeDim or kSurfaceDim</summary>
        public int[] Edims{ get { return _propEdims; } }

        /// <summary>Indicates list of geoms Ids. There can be multiple edge dims or surface dims items. The size of this matrix is Edims.Length-by-2</summary>
        public int[,] GeomIds{ get { return _propGeomIds; } }

        /// <summary>Indicates Colors associated with physics lines, edges, surfaces. The size of Colors matrix is [Edims.Length+2, 3]. Per index, the colors correspond to arrays' index. That is, index 0 corresponds to Vertex...etc. Each row can have 3 float numbers ( RGB ).</summary>
        public float[,] Colors{ get { return _propColors; } }

        /// <summary>Position provided by the MDF.</summary>
        public double[] Position{ get { return _propPos; } }

        /// <summary>The group id corresponding to position (MGDPositionEventGroupIds).</summary>
        public int[] PositionGroupIds{ get { return _propPosIds; } }

        /// <summary>The DIM where the attach is occurring</summary>
        public int PositionEdim { get { return _propPosEdim; } }

        /// <summary>The attach geometry (DIM specified in attach_edim)</summary>
        public int[] PositionGeomIds { get { return _propPosGeomIds; } }


        // Fields

        internal string _propIconFilePath;
        /// <summary>
        /// The properties return these arrays directly rather than copies, so a handler that edits
        /// an element changes the event's own data.
        /// </summary>
        internal int[] _propEdims;
        /// <summary>
        /// Each row pairs with the Edims entry at the same index, giving Edims.Length rows of two
        /// ids.
        /// </summary>
        internal int[,] _propGeomIds;
        /// <summary>
        /// Holds Edims.Length + 2 rows of three RGB floats, indexed in the order the Colors summary
        /// describes.
        /// </summary>
        internal float[,] _propColors;
        internal double[] _propPos;
        internal int _propPosEdim;
        internal int[] _propPosIds;
        internal int[] _propPosGeomIds;

    }
}
