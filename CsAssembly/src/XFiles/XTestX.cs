/*
 * Scripted desktop run that builds a model step by step: block and cone geometry, a geometry build
 * and a mesh build, then a Poisson equation with a stationary study chosen in the model wizard, a
 * Dirichlet feature with a selection, and finally a study computation. Each step relies on the
 * nodes and dialogs left by the previous one, so the order of calls matters.
 */
namespace IxteTia.XFiles
{
	public class XTestX : XRunnable
	{
		/// <summary>
		/// Assigned through SetX, which XPlayer calls before RunX; RunX uses it without a null
		/// check.
		/// </summary>
		private X x;
		
		public void RunX() {
		    XDialog dlg;

		    dlg = x.dialog("selector");
            dlg.widgetAction("selector", "finish");

            // Tree paths address nodes by key, so keys such as geom1, blk1, cone1, mesh1, comp1,
            // poeq, dir1 and std1 must match the nodes that earlier actions created.
            x.modelTree(new [] {"//@geom/@geoms[key='geom1']/@value"});
		    dlg = x.dialog("settings");
            
            x.action("geom_Block");

		    x.modelTree(new [] {"//@geom/@geoms[key='geom1']/@value/@feature/@features[key='blk1']/@value"});
		    dlg = x.dialog("settings");
            
            x.modelTree(new [] {"//@geom/@geoms[key='geom1']/@value"});
            dlg = x.dialog("settings");
  
            x.action("geom_Cone");
            
            x.modelTree(new [] {"//@geom/@geoms[key='geom1']/@value/@feature/@features[key='cone1']/@value"});
            dlg = x.dialog("settings");
           
            x.action("geom_build_all_objects");
            x.action("zoomextents");
            
            x.modelTree(new [] {"//@mesh/@meshes[key='mesh1']/@value"});
            dlg = x.dialog("settings");
            
            x.action("mesh_build_all");
            
            x.modelTree(new [] {"//@modelNode/@modelNodes[key='comp1']/@value"});
            dlg = x.dialog("settings");
           
            x.action("modnav_physics");

            // The wizard dialog is reached through the preceding modnav_physics action; tree paths
            // below are expanded from its root before a leaf is selected.
            dlg = x.dialog("modelwizard");

            string[] path = new string[] {"_root", "mathematical", "ClassicalPDEs"};
            dlg.treeExpandPath("3D_tree", path);

		    path = new string[] {"PoissonEquation"};
            dlg.treeSelect("3D_tree", path);

		    dlg.widgetAction("selector", "next");

		    dlg.treeExpandPath("analysis_tree", new string[] {"_root", "supported_by_all"});

		    path = new string[] {"Stationary"};
		    dlg.treeSelect("analysis_tree", path);

		    dlg.widgetAction("selector", "finish");
		    
            x.modelTree(new [] {"//@physics/@physints[key='poeq']/@value"});
            dlg = x.dialog("settings");
           
            x.action("applfeature_PoissonEquation_DirichletBoundary_2");
            
            x.modelTree(new [] {"//@physics/@physints[key='poeq']/@value/@feature/@features[key='dir1']/@value"});
            dlg = x.dialog("settings");
            
            // Acts on the dir1 feature selected just above.
            x.select(2, new int[] {1, 2, 3, 4, 5, 8, 9, 10, 12, 13, 14, 15, 16});
            
            x.modelTree(new [] {"//@study/@objects[key='std1']/@value"});
            dlg = x.dialog("settings");
           
            x.action("study_compute");
		}

		/// <summary>
		/// Called by the player before RunX so every step has an X instance to drive.
		/// </summary>
		public void SetX(X x)
		{
			this.x = x;
		}
	}
}
