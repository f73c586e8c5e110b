/*
 * Declares the dual COM interface for a feature whose named properties can be read and written as
 * scalars, arrays, matrices, indexed values and keyed entries, together with shared entity
 * metadata such as tag, label, author and version. Methods with Object parameters accept several
 * argument types and leave the choice of overload to the implementing class. Apart from set, the
 * mutating methods return a PropFeature or ModelEntity object rather than void.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// InterfaceIsDual exposes these members both through the vtable and through IDispatch, so
	/// early-bound and late-bound COM clients can call them; the Guid fixes the interface identity
	/// that clients bind to.
	/// </summary>
	[Guid("e1d4278c-95a6-4684-86e5-a8438d544dff"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface PropFeatureWithImpl
	{
		/// <summary>
		/// Optional Object parameters let COM callers omit trailing arguments or pass values of
		/// different types, which the implementation sorts out by runtime type checks.
		/// </summary>
		void set([Optional] Object o1, [Optional] Object o2);

		FenteVo.PropFeature setEntry([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);

		FenteVo.PropFeature setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4);

		System.Int32 getEntryKeyIndex(System.String name, System.String key);

		System.String[] getEntryKeys(System.String name);

		System.Int32[] getIntArray(System.String name);

		System.Int32[,] getIntMatrix(System.String name);

		System.Boolean getBoolean(System.String name);

		System.Boolean[] getBooleanArray(System.String name);

		System.Boolean[,] getBooleanMatrix(System.String name);

		System.Double getDouble(System.String name);

		System.String getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);

		System.Double[] getDoubleArray(System.String name);

		System.Double[,] getDoubleMatrix(System.String name);

		System.String[] getStringArray(System.String name);

		System.String[,] getStringMatrix(System.String name);

		System.Int32 getInt(System.String name);

		System.String getValueType(System.String name);

		System.String getType();

		System.String[] properties();

		FenteVo.LocalSelection selection();

		/// <summary>
		/// Takes a property name and returns that property's selection, unlike selection(), which
		/// takes no name and returns a LocalSelection.
		/// </summary>
		FenteVo.AbstractSelection get_selection(System.String name);

		System.Boolean hasSelection();

		System.Boolean hasProperty(System.String name);

		FenteVo.PropFeature remove(System.String name, System.Int32 index);

		FenteVo.PropFeature move(System.String name, System.Int32 firstIndex, System.Int32 lastIndex, System.Int32 newPosition);

		System.String[] getAllowedPropertyValues(System.String name);

		FenteVo.ModelEntity active(System.Boolean flag);

		System.Boolean isActive();

		System.String get_tag();

		FenteVo.ModelEntity tag(System.String tag);

		System.String get_label();

		FenteVo.ModelEntity label(System.String label);

		System.String get_comments();

		FenteVo.ModelEntity comments(System.String comment);

		System.String get_author();

		FenteVo.ModelEntity author(System.String name);

		System.String dateCreated();

		System.String get_version();

		FenteVo.ModelEntity version(System.String version);

		System.String get_model();

		FenteVo.ModelEntity model(System.String modelTag);

		System.String scope();

		System.String dateModified();

		System.String lastModifiedBy();

		System.String help([Optional] Object o1);

		System.String icon();

		FenteVo.ModelEntity resetAuthor(System.String name);

		System.String get_name();

		FenteVo.ModelEntity name(System.String name);

		System.String ToString();

		int GetHashCode();

		bool Equals(Object obj);

		System.String getDisplayString();

		FenteVo.PrimitiveModelEntity getContainer();

	}
}
