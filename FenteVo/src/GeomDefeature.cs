/*
 * Declares a COM dual interface for a geometry feature with child features and problem features
 * reached through list accessors. It edits vertices and edges by index and reports build state
 * through errors, warnings, problems, status and isBuilt. Named properties are read and written
 * the same way as in FunctionFeature. Its members match GeomFeature apart from delete and
 * deleteAll at the start, which take a tag and return GeomFeature.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("4b814a3e-915f-4994-94cb-5af3b8db73e6")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GeomDefeature
	{
		/// <summary>
		/// Because delete and deleteAll come first, every following member sits in a different
		/// vtable slot than its same-named counterpart in GeomFeature. Early-bound callers cannot
		/// use one interface's layout for the other.
		/// </summary>
		GeomFeature delete(string tag);
		GeomFeature deleteAll(string tag);
		GeomFeature create(string featureTag, string featureType);
		GeomObjectGroupSelection detail();
		/// <summary>
		/// edgeNew and vertexNew return an int, while the delete, disconnect and snap members take
		/// an int index and return void.
		/// </summary>
		void edgeDelete(int edge);
		int edgeNew();
		void endVertexDisconnect(int edge);
		GeomFeatureList feature();
		/// <summary>
		/// get_feature and get_problem each take a tag and return one entry, whereas feature() and
		/// problem() return the whole list types.
		/// </summary>
		GeomFeature get_feature(string tag);
		GeomFeature find();
		GeomSequence geom();
		void importData();
		void importToTable();
		string[] objectNames();
		string[] outputSelection();
		GeomProblemFeatureList problem();
		GeomProblemFeature get_problem(string fTag);
		LocalSelection selection();
		GeomObjectSelection get_selection(string name);
		void startVertexDisconnect(int edge);
		/// <summary>
		/// updateCadParamTable takes two bool flags and returns nothing, so any outcome has to be
		/// read back through other members.
		/// </summary>
		void updateCadParamTable(bool addParameters, bool overwriteValues);
		void vertexDelete(int vertex);
		int vertexNew();
		void vertexSnap(int vertex);
		string[] errors();
		/// <summary>
		/// hasError, hasWarning and hasProblem return bool, while errors, warnings and problems
		/// return string arrays. A caller can test first and fetch the array only when needed.
		/// </summary>
		bool hasError();
		bool hasProblem();
		bool hasWarning();
		bool isBuilt();
		string message();
		string[] problems();
		string status();
		string[] warnings();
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
		/// <summary>
		/// getString takes three optional object arguments, unlike the other getters, which take a
		/// single name string.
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
		PropFeature remove(string name, int index);
		/// <summary>
		/// set returns void, but setEntry and setIndex return PropFeature; setIndex takes up to
		/// four optional object arguments.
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
	}
}
