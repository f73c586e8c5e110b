/*
 * Declares a COM dual interface for a function feature. It holds child features (feature() returns
 * a FunctionFeatureList, get_feature returns one child by tag) and can import, export or discard
 * data. Named properties are read through type-specific getters keyed by property name, and
 * hasProperty and getAllowedPropertyValues take the same name. The editing calls move, remove,
 * setEntry and setIndex return PropFeature, while set returns nothing.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("8ea759e3-c9d9-4c59-ad09-fdba0c75988c")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface FunctionFeature
	{
		FunctionFeature create(string tag, string oper);
		void discardData();
		void exportData(string filename);
		FunctionFeatureList feature();
		FunctionFeature get_feature(string tag);
		string[] functionNames();
		void importData();
		string get_model();
		/// <summary>
		/// model here returns FunctionFeature rather than the ModelEntity that model returns in the
		/// other interfaces shown. A chained call after it therefore sees FunctionFeature members.
		/// </summary>
		FunctionFeature model(string model);
		string[] getAllowedPropertyValues(string name);
		/// <summary>
		/// Each typed getter comes as a scalar, a one-dimensional array and a rectangular
		/// two-dimensional array form, for example getDouble, getDoubleArray and getDoubleMatrix.
		/// The caller must pick the form that matches how the value is stored.
		/// </summary>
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
		/// getString alone takes three optional object arguments instead of a name string, so its
		/// arguments are interpreted at call time.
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
		LocalSelection selection();
		AbstractSelection get_selection(string name);
		/// <summary>
		/// set returns void while setEntry and setIndex return PropFeature, so only the latter two
		/// can be chained.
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
