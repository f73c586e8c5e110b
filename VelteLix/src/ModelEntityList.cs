/*
 * Declares list access to entities of type T: lookup by tag, index of a tag, tags, size, removal,
 * clearing, unique tag generation, and duplication or copying under a new tag. Being an
 * IEnumerable of T, a list can be walked with foreach.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The parent interface of all ModelEntityLists.
	public interface ModelEntityList<T> : ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
	{
		 T duplicate(string newTag, string tag);
		 T duplicateTo(string newTag, string tag, string insertAfter);
		 string[] tags();
		 int size();
		 void remove(string tag);
		 string uniquetag(string tag);
		 int index(string tag);
		 T get(string tag);
		 void clear();
		 T copy(string newTag, string tag);
		 T copy(string newTag, string tag, string model);
		 T copyTo(string newTag, string tag, string insertAfter);
	}
}
