/*
 * Drives the scripting object `x` through one of six recorded user sessions, chosen by the `Type`
 * given to the constructor. `setX` must be called before `runX`, because every script calls
 * methods on `x`. Each Poisson script first runs the matching mesh script and then continues in
 * the same session. It adds Poisson equation physics and a stationary study, sets a Dirichlet
 * boundary on chosen entities, and computes.
 */
using IxteTia.XFiles;

public class XDevAction : XRunnable
{
    /// <summary>
    /// Null until setX is called; any script run before that fails on its first call.
    /// </summary>
    private IxteTia.XFiles.X x;
    /// <summary>
    /// Set only by the constructor, so an instance always replays the same script.
    /// </summary>
    private Type type;

    /// <summary>
    /// Three geometries, each with a mesh-only script and a Poisson script that extends it.
    /// </summary>
    public enum Type
    {
        MESH1DSEGMENT,
        MESHRECTCIRCLE,
        MESHBLOCKCONE,
        POISSON1DSEGMENT,
        POISSONRECTCIRCLE,
        POISSONBLOCKCONE
    }

    public XDevAction(Type type)
    {
        this.type = type;
    }

    /// <summary>
    /// The capitalized methods only forward, so behavior lives in setX and runX.
    /// </summary>
    public void SetX(IxteTia.XFiles.X x)
    {
        setX(x);
    }

    public void setX(IxteTia.XFiles.X x)
    {
        this.x = x;
    }

    public void RunX()
    {
        runX();
    }

    public void runX()
    {
        // No default case: a Type value outside the six named ones runs nothing.
        switch (type)
        {
            case Type.MESH1DSEGMENT:
                meshSegment();
                break;
            case Type.MESHRECTCIRCLE:
                meshCircleRectangle();
                break;

            case Type.MESHBLOCKCONE:
                meshBlockCone();
                break;
            case Type.POISSON1DSEGMENT:
                poissonSegment();
                break;

            case Type.POISSONRECTCIRCLE:
                poissonCircleRectangle();
                break;

            case Type.POISSONBLOCKCONE:
                poissonBlockCone();
                break;
        }

    }

    public void meshSegment()
    {
        x.action("add_1d_model");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value"});
        x.action("geom_Interval");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value/@feature/@features[key='i1']/@value"});
        var _dlg = x.dialog("geom_Interval_1");
        _dlg.setCombo("intervals", "many");
        // The coordinates -1, -0.7, 0.1 and 1 go in as one space-separated string, after the combo
        // is set to "many".
        _dlg.setText("p", "-1 -0.7 0.1 1");
        // Geometry is built before the mesh node is selected and meshed.
        x.action("geom_build_all_objects");
        x.action("zoomextents");
        x.modelTree(new []{"//@mesh/@meshes[key='mesh1']/@value"});
        x.action("mesh_build_all");
    }

    private void poissonSegment()
    {
        meshSegment();
        // The component node is selected before the physics window is opened.
        x.modelTree(new []{"//@modelNode/@modelNodes[key='comp1']/@value"});
        x.action("add_physics_view");
        var _dlg = x.dialog("add_physics");
        // The tree name follows the model dimension (1D_tree, 2D_tree or 3D_tree) while the path
        // inside it is the same.
        _dlg.treeExpandPath("1D_tree", new []{"_root", "mathematical", "ClassicalPDEs"});
        _dlg.treeSelect("1D_tree", new []{"PoissonEquation"});
        x.windowAction("add_physics", "add_to_model");
        // Each add_*_view action is issued twice, once before and once after its dialog steps.
        x.action("add_physics_view");
        x.action("add_study_view");
        _dlg = x.dialog("add_study");
        _dlg.treeExpandPath("analysis_tree", new []{"_root", "supported_by_all"});
        _dlg.treeSelect("analysis_tree", new []{"Stationary"});
        x.windowAction("add_study", "add_study");
        x.action("add_study_view");
        x.modelTree(new []{"//@physics/@physints[key='poeq']/@value"});
        _dlg = x.dialog("settings");
        // The suffix _0, _1 or _2 matches the 1D, 2D or 3D script.
        x.action("applfeature_PoissonEquation_DirichletBoundary_0");
        x.modelTree(new []{"//@physics/@physints[key='poeq']/@value/@feature/@features[key='dir1']/@value"});
        _dlg = x.dialog("applfeature_poeq_dir1_1_0_1");
        // The first argument is 0 here, 1 in the 2D script and 2 in the 3D one; entities 1 and 4
        // are selected.
        x.select(0, new int[]{1, 4});
        x.modelTree(new []{"//@study/@objects[key='std1']/@value"});
        _dlg = x.dialog("study_view");
        x.action("study_compute");
    }

    public void meshCircleRectangle()
    {
        x.action("add_2d_model");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value"});
        // Circle and rectangle are added with no dialog edits, so they keep their initial
        // settings.
        x.action("geom_Circle");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value"});
        x.action("geom_Rectangle");
        x.action("geom_build_all_objects");
        x.action("zoomextents");
        x.modelTree(new []{"//@mesh/@meshes[key='mesh1']/@value"});
        x.action("mesh_build_all");
    }

    private void poissonCircleRectangle()
    {
        meshCircleRectangle();
        x.modelTree(new []{"//@modelNode/@modelNodes[key='comp1']/@value"});
        x.action("add_physics_view");
        var _dlg = x.dialog("add_physics");
        _dlg.treeExpandPath("2D_tree", new []{"_root", "mathematical", "ClassicalPDEs"});
        _dlg.treeSelect("2D_tree", new []{"PoissonEquation"});
        x.windowAction("add_physics", "add_to_model");
        x.action("add_physics_view");
        x.action("add_study_view");
        _dlg = x.dialog("add_study");
        _dlg.treeExpandPath("analysis_tree", new []{"_root", "supported_by_all"});
        _dlg.treeSelect("analysis_tree", new []{"Stationary"});
        x.windowAction("add_study", "add_study");
        x.action("add_study_view");
        x.modelTree(new []{"//@physics/@physints[key='poeq']/@value"});
        _dlg = x.dialog("settings");
        x.action("applfeature_PoissonEquation_DirichletBoundary_1");
        x.modelTree(new []{"//@physics/@physints[key='poeq']/@value/@feature/@features[key='dir1']/@value"});
        _dlg = x.dialog("applfeature_poeq_dir1_2_1_1");
        // The selection set is switched to "all" before the five entities 3 to 7 are selected.
        _dlg.setCombo("appldomains_selectionset", "all");
        x.select(1, new int[]{3, 4, 5, 6, 7});
        x.modelTree(new []{"//@study/@objects[key='std1']/@value"});
        _dlg = x.dialog("study_view");
        x.action("study_compute");
    }

    public void meshBlockCone()
    {
        x.action("add_3d_model");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value"});
        x.action("geom_Block");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value/@feature/@features[key='blk1']/@value"});
        x.action("geom_Cone");
        x.modelTree(new []{"//@geom/@geoms[key='geom1']/@value/@feature/@features[key='cone1']/@value"});
        x.action("geom_build_all_objects");
        x.action("zoomextents");
        // The 3D mesh is built from the mesh toolbar context, and the mesh node is selected only
        // afterwards.
        x.setToolbarContext("mesh_tab");
        x.action("mesh_desktop_build_mesh");
        x.modelTree(new []{"//@mesh/@meshes[key='mesh1']/@value"});
    }

    private void poissonBlockCone()
    {
        meshBlockCone();
        // meshBlockCone leaves mesh_tab as the toolbar context, so home_tab is restored before
        // physics is added.
        x.setToolbarContext("home_tab");
        x.action("add_physics_view");
        var _dlg = x.dialog("add_physics");
        _dlg.treeExpandPath("3D_tree", new []{"_root", "mathematical", "ClassicalPDEs"});
        _dlg.treeSelect("3D_tree", new []{"PoissonEquation"});
        x.windowAction("add_physics", "add_to_model");
        x.action("add_physics_view");
        x.action("add_study_view");
        _dlg = x.dialog("add_study");
        _dlg.treeExpandPath("analysis_tree", new []{"_root", "supported_by_all"});
        _dlg.treeSelect("analysis_tree", new []{"Stationary"});
        x.windowAction("add_study", "add_study");
        x.action("add_study_view");
        x.modelTree(new []{"//@physics/@physints[key='poeq']/@value"});
        _dlg = x.dialog("settings");
        x.action("applfeature_PoissonEquation_DirichletBoundary_2");
        x.modelTree(new []{"//@physics/@physints[key='poeq']/@value/@feature/@features[key='dir1']/@value"});
        _dlg = x.dialog("settings");
        // Unlike the 1D and 2D scripts, this uses confirm, with thirteen entities.
        x.confirm(2, new int[]{1, 2, 3, 4, 5, 8, 9, 10, 12, 13, 14, 15, 16});
        x.action("study_compute");
    }
}
