/*
 * Declares the root model contract. It gives access to child nodes such as studies, geometry,
 * meshes, physics, materials, selections, results and solvers, and it also covers saving,
 * computation time, file path, fonts, thumbnails and update control. Most child kinds come as an
 * overload pair: the no-argument form returns the list type for that kind, and the string-tag form
 * returns one entry. Settings such as modelPath, fontFamily and fontSize are read by a no-argument
 * overload and written by a one-argument overload.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface Model : ModelEntity, PrimitiveModelEntity
	{
		 string getRennetorVersion();
		 ApplicationPkg.AppFeatureList appFeature();
		 ApplicationPkg.AppFeature appFeature(string tag);
		 ApplicationPkg.AppFeature modelData();
		 /// <summary>
		 /// Computation time has two read forms. This one takes a format string and returns text,
		 /// while the no-argument overload returns a long. setLastComputationTime takes a long
		 /// named timeInMs.
		 /// </summary>
		 string getLastComputationTime(string format);
		 ApplicationPkg.AppModel app();
		 long getLastComputationTime();
		 void setExpectedComputationTime(string time);
		 string getExpectedComputationTime();
		 void setLastComputationTime(long timeInMs);
		 Study study(string tag);
		 StudyList study();
		 void save(string filename);
		 void save();
		 void save(string filename, string type);
		 IntRuleList intRule();
		 IntRule intRule(string tag);
		 Frame frame(string tag);
		 FrameList frame();
		 GeomSequence geom(string tag);
		 GeomList geom();
		 Shape shape(string tag);
		 ShapeList shape();
		 Weak weak(string tag);
		 WeakList weak();
		 PhysicsList physics();
		 PhysicsPkg.Physics physics(string tag);
		 BatchFeature batch(string tag);
		 BatchList batch();
		 Field field(string tag);
		 FieldList field();
		 OdeList ode();
		 Ode ode(string tag);
		 Constr constr(string tag);
		 ConstrList constr();
		 Coeff coeff(string tag);
		 CoeffList coeff();
		 CplList cpl();
		 Cpl cpl(string tag);
		 InitList init();
		 Init init(string tag);
		 ExprList variable();
		 Expr variable(string tag);
		 MaterialList material();
		 Material material(string tag);
		 SelectionList selection();
		 SelectionFeature selection(string tag);
		 ViewList view();
		 View view(string tag);
		 MeshSequence mesh(string tag);
		 MeshList mesh();
		 ModelNode modelNode(string tag);
		 ModelNodeList modelNode();
		 OptSequence opt();
		 ModelParam param();
		 ResultFeature result(string tag);
		 Results result();
		 ElemList elem();
		 Element elem(string tag);
		 SolverSequence sol(string tag);
		 SolverSequenceList sol();
		 History hist();
		 UnitSystemList unitSystem();
		 UnitSystem unitSystem(string tag);
		 ElementSetList elementSet();
		 ElementSet elementSet(string tag);
		 Coordsys coordSystem(string tag);
		 CoordsysList coordSystem();
		 FunctionFeatureList func();
		 FunctionFeature func(string tag);
		 SavePointDataList savePoint();
		 void resetHist();
		 PairList pair();
		 Pair pair(string tag);
		 CapeOpen capeopen();
		 ProbeFeatureList probe();
		 ProbeFeature probe(string tag);
		 FileResourceList file();
		 FileResource file(string name);
		 UnitSystem baseSystem();
		 /// <summary>
		 /// baseSystem() returns a UnitSystem. The string overload returns a Model instead, so
		 /// further model calls can follow on the result.
		 /// </summary>
		 Model baseSystem(string name);
		 SavePointData savePoint(string tag);
		 string modelPath();
		 void modelPath(string path);
		 string getFilePath();
		 string fontFamily();
		 void fontFamily(string family);
		 int fontSize();
		 void fontSize(int size);
		 /// <summary>
		 /// disableUpdates has a bool overload that itself returns a bool, next to a no-argument
		 /// read form.
		 /// </summary>
		 bool disableUpdates(bool state);
		 bool disableUpdates();
		 string[] getUsedProducts();
		 Event solverEvent(string tag);
		 EventList solverEvent();
		 Group group(string tag);
		 GroupList group();
		 ExtraDimList extraDim();
		 ExtraDimFeature extraDim(string tag);
		 PhysicsPkg.MultiphysicsCouplingList multiphysics();
		 BEMFeatureList bem();
		 BEMFeature bem(string tag);
		 PhysicsPkg.MultiphysicsCoupling multiphysics(string tag);
		 /// <summary>
		 /// massProp reuses the probe types. Its list is a ProbeFeatureList and its single entries
		 /// are ProbeFeature, the same types that probe uses.
		 /// </summary>
		 ProbeFeatureList massProp();
		 ProbeFeature massProp(string tag);
		 /// <summary>
		 /// component returns the same ModelNodeList and ModelNode types as modelNode.
		 /// </summary>
		 ModelNodeList component();
		 ModelNode component(string tag);
		 string getThumbnail();
		 bool isReadOnly();
		 ReducedModelList reduced();
		 ReducedModel reduced(string tag);
		 void setThumbnail(string thumbnailPath);
		 /// <summary>
		 /// shortcutTarget returns object, so callers must cast the result to the type they expect.
		 /// </summary>
		 object shortcutTarget(string shortcut);
	}
}
