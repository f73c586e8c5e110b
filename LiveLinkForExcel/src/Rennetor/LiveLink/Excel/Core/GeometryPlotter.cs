/*
 * Shows a model geometry by meshing it and plotting that mesh in gray. Execute checks the
 * dimension, then rebuilds a mesh sequence, a Mesh dataset and a plot group that all share the one
 * tag from the constants. It then runs the plot and stores the tag in PlotGeomTag. Each object is
 * removed before it is created, so repeated calls replace the earlier plot instead of clashing
 * with it.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core
{
    public class GeometryPlotter : IGeometryPlotter, ICommand
    {
        private readonly IConstants _Constants;
        private readonly ICoreServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IRennetorConnectionServiceCore _ConnectionService;
        private readonly IModelUtil _ModelUtil;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly string _Geomtag;
        private readonly bool _ShowProgress;
        private readonly int _GeometryDetail;

        /// <summary>
        /// Empty after Execute when the geometry has fewer than two features; otherwise the plot
        /// group tag, which is set only once the plot has run.
        /// </summary>
        public string PlotGeomTag { get; private set; }

        /// <summary>
        /// Only the builder and the model service are checked for null; geomTag is stored as given
        /// and first used in Execute.
        /// </summary>
        public GeometryPlotter(ICoreServiceBuilder coreServiceBuilder, IRennetorModelService rennetorModelService, String geomTag, bool showProgress, int geometryDetail)
        {
            if (coreServiceBuilder == null)
            {
                throw new ArgumentNullException("coreServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            _Builder = coreServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _ShowProgress = showProgress;
            _GeometryDetail = geometryDetail;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ConnectionService = _Builder.CreateRennetorConnectionServiceCore();
            _ModelUtil = _Builder.CreateModelUtility();
            _Constants = _Builder.CreateConstants();
            _Geomtag = geomTag;

        }

        public void Execute()
        {
            _ModelUtil.ShowProgress(_ShowProgress);
            // Geometries with a space dimension below 2 are rejected, and the '#' in the localized
            // message is replaced by the dimension, so a 1D geometry reports 1.
            int sdim = _RennetorModelService.Model.geom(_Geomtag).getSDim();

            if (sdim < 2)
            {
                string errMessage = _Localisation.LocalizeError("Geometry_display_of_xD_models_is_not_supported").Replace("#", sdim.ToString());
                throw new LiveLinkException(errMessage);
            }

            string[] features = _RennetorModelService.Model.geom(_Geomtag).feature().tags();
            // A geometry sequence with fewer than two features produces no plot, and nothing in
            // the model is changed.
            if (features.Length < 2)
            {
                PlotGeomTag = String.Empty;
                return;
            }

            string meshTag = _Constants.MeshTag;
            _RennetorModelService.Model.mesh().remove(meshTag);
            _RennetorModelService.Model.mesh().create(meshTag, _Geomtag);
            _RennetorModelService.Model.mesh(meshTag).automatic(false);

            String[] meshFeatures = _RennetorModelService.Model.mesh(meshTag).feature().tags();
            switch (sdim)
            {
                case 3:
                    // Removes every mesh feature except the one at index 0, from last to first;
                    // e.g. tags [a, b, c] removes c, then b.
                    for (int i = meshFeatures.Length - 1; i >= 1; i--)
                    {
                        _RennetorModelService.Model.mesh(meshTag).feature().remove(meshFeatures[i]);
                    }

                    // auto set of mesh size
                    int autouse = _GeometryDetail;
                    // In 3D, the "hauto" setting on the feature tagged "size" takes the
                    // geometryDetail passed to the constructor, and a FreeTri feature over all
                    // entities is added.
                    _RennetorModelService.Model.mesh(meshTag).feature("size").set("hauto", autouse);

                    // Generate free tri mesher in case mesh sequence is empty
                    _RennetorModelService.Model.mesh(meshTag).feature().create("ftri1", "FreeTri");
                    _RennetorModelService.Model.mesh(meshTag).feature("ftri1").selection().all();
                    break;

                case 2:
                    for (int i = meshFeatures.Length - 1; i >= 1; i--)
                    {
                        _RennetorModelService.Model.mesh(meshTag).feature().remove(meshFeatures[i]);
                    }
                    // In 2D, the size is fixed at "5" whatever geometryDetail is, and an Edge
                    // feature over all entities is added instead.
                    _RennetorModelService.Model.mesh(meshTag).feature("size").set("hauto", "5");
                    // Generate edge mesher in case mesh sequence is empty

                    _RennetorModelService.Model.mesh(meshTag).feature().create("edg1", "Edge");
                    _RennetorModelService.Model.mesh(meshTag).feature("edg1").selection().all();
                    break;
            }
            _RennetorModelService.Model.mesh(meshTag).run();
            // Generate mesh
            _RennetorModelService.Model.mesh().run();

            // The Mesh dataset reads the mesh just built, and the plot group below takes that
            // dataset as its data, with dimension sdim.
            _RennetorModelService.Model.result().dataset().remove(meshTag);
            _RennetorModelService.Model.result().dataset().create(meshTag, "Mesh");
            _RennetorModelService.Model.result().dataset(meshTag).set("mesh", meshTag);

            _RennetorModelService.Model.result().remove(meshTag);
            _RennetorModelService.Model.result().create(meshTag, sdim);
            _RennetorModelService.Model.result(meshTag).set("data", meshTag);
            _RennetorModelService.Model.result(meshTag).feature().remove(meshTag);
            _RennetorModelService.Model.result(meshTag).feature().create(meshTag, "Mesh");
            _RennetorModelService.Model.result(meshTag).feature(meshTag).set("elemcolor", "gray");
            _RennetorModelService.Model.result(meshTag).feature(meshTag).set("wireframecolor", "none");
            _RennetorModelService.Model.result(meshTag).set("title", "Geometry");

            // A window is set only when connected to a graphics server.
            if (_ConnectionService.IsGraphicsServer())
            {
                _RennetorModelService.Model.result(meshTag).set("window", "window1");
            }

            // The window title is copied from the plot title, so both read "Geometry".
            string wintitle = _RennetorModelService.Model.result(meshTag).getString("title");
            _RennetorModelService.Model.result(meshTag).set("windowtitle", wintitle);
            
            _RennetorModelService.Model.result(meshTag).run();

            PlotGeomTag = meshTag;
        }

    }
}
