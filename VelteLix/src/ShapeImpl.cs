/*
 * Proxies a shape entity. Paired overloads read a setting with no arguments, returning a string or
 * bool, and when given a value they forward it and return the Shape from the engine, which allows
 * chaining. Each member is one APIEngine.RunMethod call on this proxy followed by a cast.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of Shape: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ShapeImpl : SelectionEntityImpl, Shape
	{
		internal ShapeImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public ShapeFeatureList feature() {
			return (ShapeFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public string frame() {
			return (string) APIEngine.RunMethod(this, "frame");
		}
		public Shape frame(string frameTag) {
			// frame, valuetype, elementSet, upFlux and downFlux share this pattern: frame() sends
			// no argument and returns a string, while frame("f") sends 0 "f" and returns a Shape.
			return (Shape) APIEngine.RunMethod(this, "frame", 0, frameTag);
		}
		public string valuetype() {
			return (string) APIEngine.RunMethod(this, "valuetype");
		}
		public Shape valuetype(string type) {
			return (Shape) APIEngine.RunMethod(this, "valuetype", 0, type);
		}
		public ShapeFeature feature(string tag) {
			return (ShapeFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public string[] fieldVariable() {
			return (string[]) APIEngine.RunMethod(this, "fieldVariable");
		}
		public string elementSet() {
			return (string) APIEngine.RunMethod(this, "elementSet");
		}
		public Shape elementSet(string expr) {
			return (Shape) APIEngine.RunMethod(this, "elementSet", 0, expr);
		}
		public LocalSelection slits() {
			return (LocalSelection) APIEngine.RunMethod(this, "slits");
		}
		public string upFlux() {
			return (string) APIEngine.RunMethod(this, "upFlux");
		}
		public Shape upFlux(string fluxName) {
			return (Shape) APIEngine.RunMethod(this, "upFlux", 0, fluxName);
		}
		public string downFlux() {
			return (string) APIEngine.RunMethod(this, "downFlux");
		}
		public Shape downFlux(string fluxName) {
			return (Shape) APIEngine.RunMethod(this, "downFlux", 0, fluxName);
		}
		public Shape domainFlux(string[][] domFlux, string frameTag) {
			// domFlux is a jagged string matrix sent whole with code 2, followed by frameTag with
			// code 0.
			return (Shape) APIEngine.RunMethod(this, "domainFlux", 2, domFlux, 0, frameTag);
		}
		public bool smoothBoundaryFlux() {
			return (bool) APIEngine.RunMethod(this, "smoothBoundaryFlux");
		}
		public Shape smoothBoundaryFlux(bool smooth) {
			// smooth goes with code 3; the no-argument form unboxes a bool, so a null result
			// throws NullReferenceException.
			return (Shape) APIEngine.RunMethod(this, "smoothBoundaryFlux", 3, smooth);
		}
		public XDLocalSelection selection() {
			// This selection() returns XDLocalSelection and, with the same signature as the
			// inherited LocalSelection selection(), hides it; the static type of the reference
			// used to call it decides which runs.
			return (XDLocalSelection) APIEngine.RunMethod(this, "selection");
		}
		public ShapeFeature create(string tag, string sfname) {
			return (ShapeFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, sfname);
		}
	}
}
