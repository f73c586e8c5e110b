/*
 * Adds a show flag to geometry-object selections and reads or writes it through
 * APIEngine.RunMethod.
 */
using VelteLix.Engine;
using VelteLix.PhysicsPkg;
using System;

namespace VelteLix
{
	public class GeomObjectSelectionFeatureImpl : GeomObjectSelectionImpl, GeomObjectSelectionFeature
	{
		internal GeomObjectSelectionFeatureImpl(int modelId, int objectId, int[] objectLocation) : base(modelId, objectId, objectLocation) { }

		/// <summary>
		/// The Boolean is tagged 3, so show(true) sends {3, true}; the getter below unboxes the
		/// reply and throws if it is null or not a Boolean.
		/// </summary>
		public GeomObjectSelectionFeature show(Boolean newShow)
			=> (GeomObjectSelectionFeature)APIEngine.RunMethod(this, "show", new object[] { 3, newShow });

		public Boolean show()
			=> (Boolean)APIEngine.RunMethod(this, "show", new object[] { });
	}
}
