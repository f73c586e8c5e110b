using System;
using System.Runtime.InteropServices;
using VelteLix;
using Util;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around one engine BEM feature. With ClassInterfaceType.None, COM clients
	/// reach it only through the BEMFeature interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class BEMFeatureImpl : BEMFeature {
		/// <summary>
		/// This is the wrapped engine object. Every call forwards to it, and ToString, GetHashCode
		/// and Equals all come from it.
		/// </summary>
		private VelteLix.BEMFeature r;
		internal BEMFeatureImpl (VelteLix.BEMFeature r) { this.r = r; }
		public BEMFeature create(string tag, string type) {
			VelteLix.BEMFeature result = r.create(tag, type);
			BEMFeature result_0 = new BEMFeatureImpl(result);
			return result_0;
		}
		/// <summary>
		/// Each call builds a new wrapper, so two results for the same engine object are different
		/// references. Compare them with Equals.
		/// </summary>
		public BEMFeature feature() {
			VelteLix.BEMFeature result = r.feature();
			BEMFeature result_0 = new BEMFeatureImpl(result);
			return result_0;
		}
		public BEMFeatureList featureList() {
			VelteLix.BEMFeatureList result = r.featureList();
			BEMFeatureList result_0 = new BEMFeatureListImpl(result);
			return result_0;
		}
		public ModelEntity active(bool flag) {
			// Inherited entity members are reached by casting the engine object to its base type.
			// Each wrapper returned holds whatever entity the engine hands back.
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		/// <summary>
		/// The get_ form is the no-argument read. The plain name with an argument is the setter and
		/// returns a wrapped entity.
		/// </summary>
		public string get_author() {
			return ((VelteLix.ModelEntity)r).author();
		}
		public ModelEntity author(string name) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string get_comments() {
			return ((VelteLix.ModelEntity)r).comments();
		}
		public ModelEntity comments(string comment) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string dateCreated() {
			return ((VelteLix.ModelEntity)r).dateCreated();
		}
		public string dateModified() {
			return ((VelteLix.ModelEntity)r).dateModified();
		}
		/// <summary>
		/// A COM client that omits the optional argument passes System.Reflection.Missing, which
		/// selects the no-argument engine overload. A string selects the other overload. Anything
		/// else throws ArgumentException, including null, because null fails both type tests.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)r).docMarker();
			} else if (o1 is string) {
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			} else {
				throw new System.ArgumentException("Invalid argument type for function: BEMFeature.docMarker");
			}
		}
		public string help([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)r).help();
			} else if (o1 is string) {
				return ((VelteLix.ModelEntity)r).help((string)o1);
			} else {
				throw new System.ArgumentException("Invalid argument type for function: BEMFeature.help");
			}
		}
		public string icon() {
			return ((VelteLix.ModelEntity)r).icon();
		}
		public bool isActive() {
			return ((VelteLix.ModelEntity)r).isActive();
		}
		public string get_label() {
			return ((VelteLix.ModelEntity)r).label();
		}
		public ModelEntity label(string label) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string lastModifiedBy() {
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}
		public string get_model() {
			return ((VelteLix.ModelEntity)r).model();
		}
		public ModelEntity model(string modelTag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string get_name() {
			return ((VelteLix.ModelEntity)r).name();
		}
		/// <summary>
		/// Unlike the list wrapper, name here also accepts an omitted argument. Both accepted paths
		/// wrap what the engine returns.
		/// </summary>
		public ModelEntity name([Optional] object arg0) {
			if(arg0 is System.Reflection.Missing ){
				VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).name();
				ModelEntity result_0 = new ModelEntityImpl(result);
				return result_0;
			}
			if (arg0 is string) {
				VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).name((string)arg0);
				ModelEntity result_0 = new ModelEntityImpl(result);
				return result_0;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: BEMFeature.name");
			}
		}
		public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string scope() {
			return ((VelteLix.ModelEntity)r).scope();
		}
		public string get_tag() {
			return ((VelteLix.ModelEntity)r).tag();
		}
		public ModelEntity tag(string tag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public long timeCreated() {
			return ((VelteLix.ModelEntity)r).timeCreated();
		}
		public long timeModified() {
			return ((VelteLix.ModelEntity)r).timeModified();
		}
		public string get_version() {
			return ((VelteLix.ModelEntity)r).version();
		}
		public ModelEntity version(string version) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public override string ToString() {
			return ((object)r).ToString();
		}
		public override int GetHashCode() {
			return ((object)r).GetHashCode();
		}
		/// <summary>
		/// Wrappers are equal when they wrap equal engine objects, which keeps Equals consistent
		/// with GetHashCode. A wrapper of a different class never equals this one, even around the
		/// same engine object.
		/// </summary>
		public override bool Equals(object obj) {
			BEMFeatureImpl that = obj as BEMFeatureImpl;
			if (that == null)
				return false;
			return ((object)r).Equals((object)that.r);
		}
		public PrimitiveModelEntity getContainer() {
			VelteLix.PrimitiveModelEntity result = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity result_0 = new PrimitiveModelEntityImpl(result);
			return result_0;
		}
		public string getDisplayString() {
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
