/*
 * Gives every entity proxy that derives from it the shared members (tag, label, comments, author,
 * version, activation, help and timestamps), each as one call to APIEngine.RunMethod with the
 * proxy itself as the target. A reader sends only the member name; the matching writer sends the
 * same name plus one argument pair and returns the reply cast to ModelEntity. The class declares
 * no fields, so every value is fetched again on each call.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy base of every named model object: each member forwards its name and its arguments to
	/// APIEngine.RunMethod and casts the reply.
	/// </summary>
	public class ModelEntityImpl : PrimitiveModelEntityImpl, ModelEntity
	{
		internal ModelEntityImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Sends flag after 3; the current state is read back through isActive, which has a
		/// different name, not through an overload.
		/// </summary>
		public ModelEntity active(bool flag) {
			return (ModelEntity) APIEngine.RunMethod(this, "active", 3, flag);
		}
		public bool isActive() {
			return (bool) APIEngine.RunMethod(this, "isActive");
		}
		public string tag() {
			return (string) APIEngine.RunMethod(this, "tag");
		}
		public ModelEntity tag(string tag) {
			return (ModelEntity) APIEngine.RunMethod(this, "tag", 0, tag);
		}
		public string label() {
			return (string) APIEngine.RunMethod(this, "label");
		}
		public ModelEntity label(string label) {
			return (ModelEntity) APIEngine.RunMethod(this, "label", 0, label);
		}
		public string comments() {
			return (string) APIEngine.RunMethod(this, "comments");
		}
		public ModelEntity comments(string comment) {
			return (ModelEntity) APIEngine.RunMethod(this, "comments", 0, comment);
		}
		public string author() {
			return (string) APIEngine.RunMethod(this, "author");
		}
		public ModelEntity author(string name) {
			return (ModelEntity) APIEngine.RunMethod(this, "author", 0, name);
		}
		public string dateCreated() {
			return (string) APIEngine.RunMethod(this, "dateCreated");
		}
		public string version() {
			return (string) APIEngine.RunMethod(this, "version");
		}
		public ModelEntity version(string version) {
			return (ModelEntity) APIEngine.RunMethod(this, "version", 0, version);
		}
		public string model() {
			return (string) APIEngine.RunMethod(this, "model");
		}
		public ModelEntity model(string modelTag) {
			return (ModelEntity) APIEngine.RunMethod(this, "model", 0, modelTag);
		}
		public string scope() {
			return (string) APIEngine.RunMethod(this, "scope");
		}
		public string dateModified() {
			return (string) APIEngine.RunMethod(this, "dateModified");
		}
		public string lastModifiedBy() {
			return (string) APIEngine.RunMethod(this, "lastModifiedBy");
		}
		public string help() {
			return (string) APIEngine.RunMethod(this, "help");
		}
		/// <summary>
		/// Unlike the other overloads here that take a name, this one returns the reply as a string
		/// rather than as the entity.
		/// </summary>
		public string help(string name) {
			return (string) APIEngine.RunMethod(this, "help", 0, name);
		}
		public string icon() {
			return (string) APIEngine.RunMethod(this, "icon");
		}
		/// <summary>
		/// A writer with no matching reader overload; it sends name after 0 and returns the reply
		/// as ModelEntity.
		/// </summary>
		public ModelEntity resetAuthor(string name) {
			return (ModelEntity) APIEngine.RunMethod(this, "resetAuthor", 0, name);
		}
		public string name() {
			return (string) APIEngine.RunMethod(this, "name");
		}
		public ModelEntity name(string name) {
			return (ModelEntity) APIEngine.RunMethod(this, "name", 0, name);
		}
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
		}
		public string docMarker(string arg1) {
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
		}
		/// <summary>
		/// Unboxing to long needs the exact type: a null reply throws NullReferenceException, and a
		/// boxed int reply throws InvalidCastException. timeModified behaves the same way.
		/// </summary>
		public long timeCreated() {
			return (long) APIEngine.RunMethod(this, "timeCreated");
		}
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
		}
	}
}
