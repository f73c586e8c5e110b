/*
 * Mesh data contract that reads and writes vertices, elements and element entities, with elements
 * keyed by a type string. createMesh, transferMesh and clearData act on the data as a whole, and
 * getTypes, getNumElem and getNumVertex report what is present.
 */
namespace VelteLix
{
    public interface MeshData : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.MeshData methods
        //

        double[][] getVertex();
        /// <summary>
        /// Overloads taking position and number sit beside the full-array getters for vertices,
        /// elements and element entities alike.
        /// </summary>
        double[][] getVertex(int position, int number);
        int[][] getElem(string type);
        int[][] getElem(string type, int position, int number);
        int[] getElemEntity(string type);
        int[] getElemEntity(string type, int position, int number);
        MeshData setVertex(double[][] vtx);
        MeshData setElem(string type,  int [][] elem);
        MeshData setElem(string type, int position, int[][] elem);
        MeshData setElemEntity(string type, int[] elem);
        MeshData setElemEntity(string type, int position, int[] elem);
        /// <summary>
        /// Every set method returns MeshData, so writes can be chained before createMesh is called.
        /// </summary>
        MeshData setVertex(int position, double[][] vtx);
        void createMesh();
        void clearData();
        int getNumElem(string type);
        string[] getTypes();
        int getNumVertex();
        void transferMesh();
        void transferMesh(string tag);
    };
};
