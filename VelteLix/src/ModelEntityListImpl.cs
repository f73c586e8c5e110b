/*
 * Supplies model list proxies with tag-based operations (lookup, index, copy, duplicate, remove,
 * clear and size), each as one APIEngine.RunMethod call whose item results are cast to the item
 * type T. It also makes the lists usable in foreach by fetching items one index at a time.
 */
namespace VelteLix
{
	using System.Collections;
	using System.Collections.Generic;
	using VelteLix.Engine;

	/// <summary>
	/// Proxy base of the model lists. Enumeration asks the server for one item at a time with the
	/// size first read, so that the server can tell when the list changed meanwhile.
	/// </summary>
	public class ModelEntityListImpl<T> : ModelEntityImpl, ModelEntityList<T>
	{
		internal ModelEntityListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public T duplicate(string newTag, string tag) {
			return (T) APIEngine.RunMethod(this, "duplicate", 0, newTag, 0, tag);
		}
		public T duplicateTo(string newTag, string tag, string insertAfter) {
			return (T) APIEngine.RunMethod(this, "duplicateTo", 0, newTag, 0, tag, 0, insertAfter);
		}
		public string[] tags() {
			return (string[]) APIEngine.RunMethod(this, "tags");
		}
		public int size() {
			return (int) APIEngine.RunMethod(this, "size");
		}
		public void remove(string tag) {
			APIEngine.RunMethod(this, "remove", 0, tag);
		}
		public string uniquetag(string tag) {
			return (string) APIEngine.RunMethod(this, "uniquetag", 0, tag);
		}
		public int index(string tag) {
			return (int) APIEngine.RunMethod(this, "index", 0, tag);
		}
		/// <summary>
		/// The (T) cast is checked at run time: a reply that is not a T throws
		/// InvalidCastException, and a null reply passes as null when T is a reference type.
		/// </summary>
		public T get(string tag) {
			return (T) APIEngine.RunMethod(this, "get", 0, tag);
		}
		public void clear() {
			APIEngine.RunMethod(this, "clear");
		}
		public T copy(string newTag, string tag) {
			return (T) APIEngine.RunMethod(this, "copy", 0, newTag, 0, tag);
		}
		public T copy(string newTag, string tag, string model) {
			return (T) APIEngine.RunMethod(this, "copy", 0, newTag, 0, tag, 0, model);
		}
		public T copyTo(string newTag, string tag, string insertAfter) {
			return (T) APIEngine.RunMethod(this, "copyTo", 0, newTag, 0, tag, 0, insertAfter);
		}
		/// <summary>
		/// As an iterator block, this body first runs at the first MoveNext rather than at this
		/// call, and it reads size() once per enumeration. With a size of 3 it asks RunListIterator
		/// for indices 0, 1 and 2, each time passing 3 as origSize; with a size of 0 it makes no
		/// item calls. The loop count stays at that first size even if the list changes during
		/// enumeration.
		/// </summary>
		public IEnumerator<T> GetEnumerator() {
			int origSize = size();
			for (int i = 0; i < origSize; i++)
			{
				yield return APIEngine.RunListIterator(this, origSize, i);
			}
		}
		/// <summary>
		/// Lets non-generic callers enumerate through the same iterator, so they read size() the
		/// same way.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}

	/// <summary>
	/// A list whose create takes only a tag.
	/// </summary>
	public class GenericModelEntityListImpl<T> : ModelEntityListImpl<T>, GenericModelEntityList<T>
	{
		internal GenericModelEntityListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Sends only the tag after 0 and casts the reply to T.
		/// </summary>
		public T create(string tag) {
			return (T) APIEngine.RunMethod(this, "create", 0, tag);
		}
	}
}
